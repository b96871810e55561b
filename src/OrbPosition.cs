using UnityEngine;

public class OrbPosition : MonoBehaviour
{

	void Start()
	{
		// Only the 1136x640 layout moves the orb; other sizes keep the position set in the editor.
		if (UIManager.instance.is1136x640)
		{
			// I use 5f because the orb parent state is x=0.14
			this.transform.localPosition = new Vector3(-5f, 4f, this.transform.localPosition.z);
		}
	}
}
