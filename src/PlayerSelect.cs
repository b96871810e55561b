using UnityEngine;
using System.Collections;

/// <summary>
/// The new-game hero choice (UIManager.choosePlayer): child 0 is the Lioness model, child 1 the
/// Sting model.
/// </summary>
public class PlayerSelect : MonoBehaviour
{
	public AudioClip stingVoice;
	public AudioClip lionessVoice;

	// Set once Button_YesCharacter confirms the hero.
	[System.NonSerialized]
	public bool canAttack;

	/// <summary>
	/// Walks both heroes in while the camera arrives along CharSelect (2 seconds,
	/// UIManager.ChooseCharacter).
	/// </summary>
	IEnumerator Move1()
	{
		Transform lioness = transform.GetChild(0);
		Transform sting = transform.GetChild(1);
		lioness.gameObject.SetActive(true);
		sting.gameObject.SetActive(true);
		lioness.GetComponent<Animation>().CrossFade("L_Walk");
		sting.GetComponent<Animation>().CrossFade("Walk");
		for(float t = 0; t < 2f; t += Time.deltaTime)
		{
			lioness.localPosition += Vector3.forward * Time.deltaTime;
			sting.localPosition += Vector3.forward * Time.deltaTime;
			yield return null;
		}
		lioness.GetComponent<Animation>().CrossFade("L_BattleIdle");
		sting.GetComponent<Animation>().CrossFade("Idle");
	}

	/// <summary>
	/// After its select clip the chosen hero runs off at speed while the camera leaves along
	/// CharOut (6 seconds for Sting, 7 for Lioness); then the run begins.
	/// </summary>
	IEnumerator Move2(float speed)
	{
		Animation hero;
		string selectClip;
		string runClip;
		float time;
		if(GameManager.instance.activePlayer == "Lioness")
		{
			hero = transform.GetChild(0).GetComponent<Animation>();
			selectClip = "L_CharSelect";
			runClip = "L_Run";
			time = 7f;
		}
		else
		{
			hero = transform.GetChild(1).GetComponent<Animation>();
			selectClip = "CharSelect";
			runClip = "Run";
			time = 6f;
		}

		float t = hero[selectClip].length;
		yield return new WaitForSeconds(t);
		hero.CrossFade(runClip);
		for(; t < time; t += Time.deltaTime)
		{
			hero.transform.localPosition += Vector3.forward * speed * Time.deltaTime;
			yield return null;
		}

		// activePlayer is set now, so this starts the run instead of the choice.
		GameManager.instance.ResetGame();
		gameObject.SetActive(false);
	}

	IEnumerator PlayerAudio()
	{
		if(GameManager.instance.activePlayer == "Lioness")
		{
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(lionessVoice);
		}
		else if(GameManager.instance.activePlayer == "Sting")
		{
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(stingVoice);
		}
		yield break;
	}
}
