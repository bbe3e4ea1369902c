using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Inactive copies of each prefab; Spawn reuses the last one recycled before it instantiates.
/// </summary>
public static class ObjectPool
{
	static Dictionary<Component, List<Component>> pooled = new Dictionary<Component, List<Component>>();
	static Dictionary<Component, Component> spawned = new Dictionary<Component, Component>();
	
	public static void CreatePool<T>(T prefab) where T : Component
	{
		if (!pooled.ContainsKey(prefab))
		{
			pooled.Add(prefab, new List<Component>());
		}
	}
	
	public static T Spawn<T>(T prefab, Vector3 position, Quaternion rotation) where T : Component
	{
		List<Component> list;
		T obj;
		if (pooled.TryGetValue(prefab, out list) && list.Count > 0)
		{
			obj = (T)list[list.Count - 1];
			list.RemoveAt(list.Count - 1);
		}
		else
		{
			obj = (T)Object.Instantiate(prefab, position, rotation);
		}
		obj.transform.position = position;
		obj.transform.rotation = rotation;
		obj.gameObject.SetActive(true);
		if (list != null)
		{
			spawned.Add(obj, prefab);
		}
		return obj;
	}
	
	/// <summary>
	/// Puts a spawned object back in its prefab's pool; one that no pool spawned is destroyed.
	/// </summary>
	public static void Recycle<T>(T obj) where T : Component
	{
		Component prefab;
		if (spawned.TryGetValue(obj, out prefab))
		{
			spawned.Remove(obj);
			obj.gameObject.SetActive(false);
			pooled[prefab].Add(obj);
		}
		else
		{
			Object.Destroy(obj.gameObject);
		}
	}
	
	public static int Count<T>(T prefab) where T : Component
	{
		List<Component> list;
		return pooled.TryGetValue(prefab, out list) ? list.Count : 0;
	}
}
