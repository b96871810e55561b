/*
 * Tracks the active character's remaining life and shows it on labelHP after a localized prefix.
 * The count is stored per character under "Life_" plus the player name and defaults to 1 when
 * absent. PlayerHit takes one life, and when the count reaches zero it starts the OnDeath
 * coroutine. OnDeath freezes the track and plays a death animation, then after a second either
 * shows the game-over UI or spends the single free revive. ResetLife reloads the stored count.
 */
using UnityEngine;
using System.Collections;

public class Player_Life : MonoBehaviour
{

	public static Player_Life instance;  
	[System.NonSerialized]
	public int lifeCount;
	public UILabel labelHP;
	[System.NonSerialized]
	public int deathCount;
	[System.NonSerialized]
	public bool freeRevive;
	[System.NonSerialized]
	public bool freeReviveUsed;

	void Awake () 
	{
		instance = this;
	}

	/// <summary>
	/// Start clears deathCount. freeRevive is set only when the FreeRevive key exists and is never
	/// cleared here.
	/// </summary>
	void Start () 
	{
		deathCount = 0;
		if(GameManager.instance.activePlayer != null)
		{
			if(PlayerPrefs.HasKey("Life_" + GameManager.instance.activePlayer))
			{
				lifeCount = PlayerPrefs.GetInt("Life_" + GameManager.instance.activePlayer);
			}
			else
			{
				lifeCount = 1;
				PlayerPrefs.SetInt("Life_" + GameManager.instance.activePlayer, lifeCount);
			}
			labelHP.text = Localization.instance.Get("armor2") + lifeCount;
		}
		if(PlayerPrefs.HasKey ("FreeRevive"))
		{
			freeRevive = true;
		}
	}

	/// <summary>
	/// Unlike Start, this handles only the names Sting and Lioness; any other activePlayer leaves
	/// lifeCount unchanged but still refreshes the label.
	/// </summary>
	public void StartLife()
	{
		if (GameManager.instance.activePlayer == "Sting")
		{
			if(!PlayerPrefs.HasKey("Life_Sting"))
			{
				lifeCount = 1;
				PlayerPrefs.SetInt("Life_Sting", lifeCount);
			}
			else
			{
				lifeCount = PlayerPrefs.GetInt("Life_Sting");
			}
		}
		else if(GameManager.instance.activePlayer == "Lioness")
		{
			if(!PlayerPrefs.HasKey("Life_Lioness"))
			{
				lifeCount = 1;
				PlayerPrefs.SetInt("Life_Lioness", lifeCount);
			}
			else
			{
				lifeCount = PlayerPrefs.GetInt("Life_Lioness");
			}
		}
		labelHP.text = Localization.instance.Get("armor2") + lifeCount;
	}

	public void PlayerHit()
	{
		lifeCount-=1;
		labelHP.text = Localization.instance.Get("armor2") + lifeCount;
		// OnDeath starts only on an exact drop to zero. A further hit while dying takes the count
		// to -1 and does not start OnDeath again.
		if(lifeCount == 0)
		{
			StartCoroutine ("OnDeath");
		}
	}

	public IEnumerator OnDeath()
	{
		TrackPool.instance.Frozen = true;
		Camera_FollowPlayer.instance.enabled = false;
		Player_Controller.instance.canTrackSpeed = false;
		Player_Particles.instance.DisableAllParticles();
		Player_Particles.instance.CancelInvoke();

		// A cliff fall keeps running_speed and plays the fall animation; otherwise the character
		// is stopped and plays its die animation.
		if (!Player_Controller.instance.fall_off_cliff)
		{
			Player_Controller.instance.running_speed = 0f;
			if (GameManager.instance.activePlayer == "Sting")
			{
				Player_Controller.instance.sting.CrossFade("Die");
			}
			else if(GameManager.instance.activePlayer == "Lioness")
			{
				Player_Controller.instance.lioness.CrossFade("L_Die");
			}
		}
		else if(GameManager.instance.activePlayer == "Sting")
		{
			Player_Controller.instance.sting.CrossFade("FallOffCliff");
		}
		else if(GameManager.instance.activePlayer == "Lioness")
		{
			Player_Controller.instance.lioness.CrossFade("L_FallOffCliff");
		}
        
		
		lifeCount = 0;
		labelHP.text = Localization.instance.Get("armor2") + lifeCount;	
		Player_Controller.instance.state = "Dead";
		ScoreManager.instance.canCount = false;
		// Stops FadeCollider on each active section of the current level that has a SpawnAssets
		// with an invincibleCollider.
		foreach(PiecePrefab w in TrackPool.instance.Levels[TrackPool.instance.RealLevel].Sections)
		{
			if(w.gameObject.activeSelf && w.gameObject.GetComponent<SpawnAssets>() != null && w.gameObject.GetComponent<SpawnAssets>().invincibleCollider != null)
			{
				w.gameObject.GetComponent<SpawnAssets>().StopCoroutine("FadeCollider");
			}
		}
		yield return new WaitForSeconds(1f);
		Player_Controller.instance.state = "Idle";
		if(!GameManager.instance.tutorial)
		{
			// The free revive is spent at most once per component. The first non-tutorial death
			// with freeRevive set marks it used and asks GameManager to run RevivePlayer; later
			// deaths add to deathCount and show game over. In the tutorial, game over is shown
			// without counting the death.
			if(!freeRevive || (freeRevive && freeReviveUsed))
			{
				deathCount+=1;
				UIManager.instance.canShowGem = true;
				UIManager.instance.EnableGameOverUI();
				RageManager.instance.StopAllCoroutines();
				yield return new WaitForSeconds(1f);
				AudioSound.instance.GetComponent<AudioSource>().Stop();
			}
			else if(freeRevive && !freeReviveUsed)
			{
				freeReviveUsed = true;
				GameManager.instance.StartCoroutine("RevivePlayer");
			}
		}
		else
		{
			UIManager.instance.EnableGameOverUI();		
		}
	}

	/// <summary>
	/// Reads with GetInt, so if no Life_ key exists yet the count becomes 0.
	/// </summary>
	public void ResetLife()
	{
		lifeCount = PlayerPrefs.GetInt("Life_" + GameManager.instance.activePlayer);
		labelHP.text = Localization.instance.Get("armor2") + lifeCount;	
	}




}
