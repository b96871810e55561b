using UnityEngine;

/// <summary>
/// The sound effects, played through the AudioSource on this object with PlayOneShot.
/// </summary>
public class AudioSound : MonoBehaviour
{
	public static AudioSound instance;

	public AudioClip coinsBattle;
	public AudioClip coinsMenu;
	public AudioClip enemyBlock;
	public AudioClip enemyHit;
	public AudioClip equipSound;
	public AudioClip gemPowerup;
	public AudioClip levelUp;
	public AudioClip lionessFall;
	public AudioClip nimbotsAttack;
	public AudioClip nimusEnough;
	public AudioClip nimusHit1;
	public AudioClip nimusHit2;
	public AudioClip nimusIgnite;
	public AudioClip nimusNo;
	public AudioClip nimus_BreatheHeavy;
	public AudioClip nimus_Fool;
	public AudioClip nimus_Punt;
	public AudioClip nimus_ShadowsComing;
	public AudioClip nimus_SpeedGrave;
	public AudioClip nimus_StopMe;
	public AudioClip nimus_TheEnd;
	public AudioClip playerFall;
	public AudioClip powerCollect;
	public AudioClip powerUpFull;
	public AudioClip weaponSelect;
	public AudioClip weaponSwoosh;
	public AudioClip youGotLucky;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		LoadSound();
	}

	/// <summary>
	/// Readies the sounds for the level TrackPool has just set up. Every clip serves all levels
	/// (SoundTrigger picks the level 6 lines itself), so what is left to apply is the volume that
	/// Button_BackOptions saved.
	/// </summary>
	public void LoadSound()
	{
		if(PlayerPrefs.HasKey("SoundVolume"))
		{
			GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SoundVolume");
		}
		else
		{
			GetComponent<AudioSource>().volume = 1f;
		}
	}
}
