// A plain stand-in for 2D Toolkit's sprite and text mesh (a renderer, not rebuilt): each keeps what
// it would draw, for the start's screen print.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public string sprite;

	public void SetSprite(string name)
	{
		sprite = name;
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
}
