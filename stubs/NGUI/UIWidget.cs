// Stand-in for NGUI's UIWidget: the base of the drawn widgets; only its tint colour is kept.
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
}
