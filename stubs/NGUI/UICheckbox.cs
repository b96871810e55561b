// Stand-in for NGUI 2.x's UICheckbox: a checked flag, kept as given.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public bool isChecked;
}
