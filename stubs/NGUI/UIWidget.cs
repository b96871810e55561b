// Stand-in for NGUI's UIWidget: the base of the drawn widgets; keeps its tint colour and prints changes of what its subclasses show.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[System.NonSerialized]
	Color mColor = Color.white;

	// Reading gives back what was set, alpha included (fades read .r/.g/.b back).
	public Color color
	{
		get
		{
			return mColor;
		}
		set
		{
			mColor = value;
		}
	}

	// UILabel.text and UISprite.spriteName: keeps value (null as "") and prints "KIND NAME: VALUE" when it changed.
	protected void SetPrinted(ref string field, string value, string kind)
	{
		string newValue = value ?? "";
		if (field != newValue)
		{
			field = newValue;
			Engine.Emit(kind + " " + gameObject.name + ": " + newValue);
		}
	}
}
