// Stand-in for NGUI 2.x's UISlider: keeps its value within 0..1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	[System.NonSerialized]
	float mValue = 1f;

	// Writes above 1 (XPManager) or below 0 are clamped, as NGUI does.
	public float sliderValue
	{
		get
		{
			return mValue;
		}
		set
		{
			if (value > 1f)
			{
				mValue = 1f;
			}
			else if (value > 0f)
			{
				mValue = value;
			}
			else
			{
				mValue = 0f;
			}
		}
	}
}
