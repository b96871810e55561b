/*
 * When the player's collider enters a trigger tagged Rage, adds rage through RageManager and
 * animates the orb. The trigger's first child flies to orbEndPos while shrinking to zero over half
 * a second. It is then put back at its start position and size, and its animation restarts. In the
 * tutorial, the first such pickup also shows tutorial panel 4 and nearly stops time.
 */
using UnityEngine;
using System.Collections;

public class Player_RageManager : MonoBehaviour 
{
	public static Player_RageManager instance; 
	public GameObject[] armorMaterial;
	public GameObject[] hairMaterial;
	[System.NonSerialized]
	public bool tutorial;
	public Transform orbEndPos;
	/// <summary>
	/// The scale the orb is restored to; it is fixed at 1,1,1 rather than read from the orb.
	/// </summary>
	Vector3 orbStartSize;

	void Awake (){
		instance = this;
	}

	void Start () 
	{
		tutorial = GameManager.instance.tutorial;
		orbStartSize = new Vector3(1,1,1);
	}

	IEnumerator OnTriggerEnter(Collider collider)
	{
		if(collider.tag == "Rage")
		{

			if(tutorial)
			{
				UIManager.instance.EnableTutorialUI();
				foreach(GameObject g in UIManager.instance.tutorialObjects)
				{
					if(!ReferenceEquals(g,UIManager.instance.tutorialObjects[4]))
					{
						g.SetActive(false);
					}
				}
				UIManager.instance.tutorialObjects[4].SetActive(true);
				// At a timeScale of 0.0001, Time.deltaTime is almost zero, so the half-second
				// flight below barely advances while the scale stays this low. Clearing tutorial
				// limits this to the first orb.
				Time.timeScale = 0.0001f;
				tutorial=false;
			}

			RageManager.instance.AddRage();
			collider.transform.GetChild(0).GetComponent<Animation>().Stop();
			// Each orb's flight keeps its own start, as another orb may be collected before it ends.
			Vector3 orbStartPos = collider.transform.GetChild(0).position;
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.powerCollect);
			for(float t = 0; t < .5f; t += Time.deltaTime)
			{
				collider.transform.GetChild(0).position = Vector3.Lerp(orbStartPos, orbEndPos.position, t/.5f);
				collider.transform.GetChild(0).localScale = Vector3.Lerp(orbStartSize, Vector3.zero, t/.5f);
				yield return 0;
			}

			// Resetting the child keeps the same orb object unchanged if it is shown again.
			collider.transform.GetChild(0).position = orbStartPos;
			collider.transform.GetChild(0).localScale = orbStartSize;
			collider.transform.GetChild(0).GetComponent<Animation>().Play();
		} 
	}

}
