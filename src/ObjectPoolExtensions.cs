/*
 * Lets a component call pool operations on itself by forwarding each one to ObjectPool. The
 * shorter Spawn overloads fill in identity rotation, and the shortest also uses the origin.
 */
using UnityEngine;
public static class ObjectPoolExtensions
{
	public static void CreatePool<T>(this T prefab) where T : Component
	{
		ObjectPool.CreatePool<T>(prefab);
	}
	
	public static T Spawn<T>(this T prefab, Vector3 position, Quaternion rotation) where T : Component
	{
		return ObjectPool.Spawn<T>(prefab, position, rotation);
	}
	
	public static T Spawn<T>(this T prefab, Vector3 position) where T : Component
	{
		return ObjectPool.Spawn<T>(prefab, position, Quaternion.identity);
	}
	
	public static T Spawn<T>(this T prefab) where T : Component
	{
		return ObjectPool.Spawn<T>(prefab, Vector3.zero, Quaternion.identity);
	}
	
	
	
	
	
	public static void Recycle<T>(this T obj) where T : Component
	{
		ObjectPool.Recycle<T>(obj);
	}
	
	
	
	/// <summary>
	/// Count has no this modifier, so it is called as ObjectPoolExtensions.Count(prefab) rather
	/// than on the prefab.
	/// </summary>
	public static int Count<T>(T prefab) where T : Component
	{
		return ObjectPool.Count<T>(prefab);
	}
}
