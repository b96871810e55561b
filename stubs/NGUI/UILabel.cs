// Stand-in for NGUI's UILabel: keeps the text and prints each change of it.
using UnityEngine;

public class UILabel : UIWidget
{
	[System.NonSerialized]
	string mText = "";

	// Unlike NGUI 2.x (which ignores null), null clears the label: the scripts' comments rely on that.
	public string text
	{
		get
		{
			return mText;
		}
		set
		{
			SetPrinted(ref mText, value, "label");
		}
	}
}
