using UnityEngine;
using System.Collections;

/// <summary>
/// The music, one track per TrackPool level, played on the AudioSource of this object at the
/// volume Button_BackOptions saved.
/// </summary>
public class AudioMusic : MonoBehaviour
{
	public static AudioMusic instance;
	public AudioClip[] levelMusic;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		GetComponent<AudioSource>().volume = SavedVolume();
	}

	float SavedVolume()
	{
		if(PlayerPrefs.HasKey("MusicVolume"))
		{
			return PlayerPrefs.GetFloat("MusicVolume");
		}
		return 1f;
	}

	IEnumerator SwitchMusic()
	{
		AudioSource music = GetComponent<AudioSource>();
		music.clip = levelMusic[TrackPool.instance.CurrentLevel];
		// A FadeMusic at the last game over left the volume at 0.
		music.volume = SavedVolume();
		music.Play();
		yield break;
	}

	IEnumerator FadeMusic()
	{
		AudioSource music = GetComponent<AudioSource>();
		float startVolume = music.volume;
		for(float t = 0; t < 1f; t += Time.deltaTime)
		{
			music.volume = Mathf.Lerp(startVolume, 0f, t);
			yield return null;
		}
		music.volume = 0f;
		music.Stop();
	}
}
