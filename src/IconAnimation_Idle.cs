using UnityEngine;
using System.Collections;

/// <summary>
/// A hero icon on the armor and character screens: it idles, taunts when its hero is picked or
/// dressed, and says its line.
/// </summary>
public class IconAnimation_Idle : MonoBehaviour
{
	public AudioClip voice;

	IEnumerator Taunt()
	{
		Animation icon = GetComponent<Animation>();
		icon.CrossFade("Taunt");
		yield return new WaitForSeconds(icon["Taunt"].length);
		icon.CrossFade("Idle");
	}

	IEnumerator PlayerAudio()
	{
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(voice);
		yield break;
	}
}
