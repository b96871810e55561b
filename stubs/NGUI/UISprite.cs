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
			string newName = value ?? "";
			if (mSpriteName != newName)
			{
				mSpriteName = newName;
				Engine.Emit("sprite " + gameObject.name + ": " + newName);
			}
		}
	}
}
