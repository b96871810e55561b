// Stand-in for NGUI's UISprite: keeps the sprite name and prints each change of it.
using UnityEngine;

public class UISprite : UIWidget
{
	[System.NonSerialized]
	string mSpriteName = "";

	public string spriteName
	{
		get
		{
			return mSpriteName;
		}
		set
		{
			SetPrinted(ref mSpriteName, value, "sprite");
		}
	}
}
