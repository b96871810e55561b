// Stand-in for NGUI's UITexture: a widget showing one texture, kept as given.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture;
}
