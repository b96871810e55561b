using UnityEngine;
using System.Collections;

public class SoundTrigger : MonoBehaviour
{
	public Collider nimus;
	
	#region Play Trigger Sound on join
	/// <summary>
	/// Declared as a coroutine so the level 6 lines can be spaced by a delay.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider collider)
	{
		// Sound is played when you reach a certain point.
		if(collider == nimus)
		{
			// General attack sound on every level but 6
			if (TrackPool.instance.CurrentLevel != 6)
			{
				AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.nimbotsAttack);
			}
			// Sound at level 6 to differentiate
			else
			{
				AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.nimus_Fool);
				// The second line plays one second after the first.
				yield return new WaitForSeconds(1);// slight pause before next phrase
				AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.nimus_SpeedGrave);
			}
		}
	}
	#endregion
}
