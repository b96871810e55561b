/*
 * When the player enters this trigger, it freezes the track, sets the player Dead, plays the
 * active hero's fall sound and starts Player_Life's OnDeath coroutine.
 */
using UnityEngine;

public class DeathSafetyNet : MonoBehaviour
{
	void OnTriggerEnter(Collider collider)
	{
		// The fall_off_cliff check makes this fire only once per fall.
		if(!Player_Controller.instance.fall_off_cliff && collider.tag == "Player")
		{
			TrackPool.instance.Frozen = true;
			Player_Controller.instance.fall_off_cliff = true;
			Player_Controller.instance.state = "Dead";
			if (GameManager.instance.activePlayer == "Sting")
			{
				AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.playerFall);
			}
			else if (GameManager.instance.activePlayer == "Lioness")
			{
				AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.lionessFall);
			}
			Player_Life.instance.StartCoroutine("OnDeath");
		}
	}
}
