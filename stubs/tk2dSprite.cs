// Stand-in for 2D Toolkit's sprite: it keeps which sprite it shows and draws nothing. Each sprite name
// gets one id, the first time it is asked for.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	static List<string> names = new List<string>();

	public int spriteId;

	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }

	public void SetSprite(string spriteName)
	{
		if (!names.Contains(spriteName)) names.Add(spriteName);
		spriteId = names.IndexOf(spriteName);
	}
}
