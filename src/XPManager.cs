using UnityEngine;
using System.Collections;

/// <summary>
/// Tracks experience and level per playable character; xp runs from 0 to 1 and maps straight onto
/// the slider value.
/// </summary>
public class XPManager : MonoBehaviour
{
	public static XPManager instance;
	private float xp;
	public UISlider xpSlider;
	[System.NonSerialized]
	public int level;
	public UILabel levelLabel;
	private int xpMod;
	[System.NonSerialized]
	public bool levelUp;
	
	#region Initialization
	void Awake()
	{
		// Last instance to wake wins, so only one XPManager should exist in a scene.
		instance = this;	
	}
	
	void Start() 
	{
		// Multiplier must be known before any experience is added.
		XPMod();
		CachePlayerLevel();	
		levelUp = false;
	}	
	#endregion
	
	// Get player level from PlayerPrefs
	public void CachePlayerLevel()
	{		
		// If we're using Sting
		if(GameManager.instance.activePlayer == "Sting")
		{
			// Get the player level from PlayerPrefs if previously defined - if not use level 1
			if (PlayerPrefs.HasKey("Level_Sting"))
			{
				level = PlayerPrefs.GetInt("Level_Sting");
			}
			else
			{
				level = 1;
			}
			// Get the player's experience from PlayerPrefs if previously defined - if not then set XP to minimum
			if (PlayerPrefs.HasKey("Experience_Sting"))
			{
				// Only Sting and Lioness are loaded; any other activePlayer keeps level 0 and xp 0
				// from field defaults.
				xp = PlayerPrefs.GetFloat("Experience_Sting");
				xpSlider.sliderValue = xp;
			}
			else
			{
				// With no saved xp the slider shows 0.1 and xp starts at 0, so a hero selected later
				// does not keep the previous hero's xp.
				xpSlider.sliderValue = 0.1f;
				xp = 0;
			}
			
		}
		// If we're using Lioness
		else if(GameManager.instance.activePlayer == "Lioness")
		{
			// Get the player level from PlayerPrefs if previously defined - if not use level 1
			if (PlayerPrefs.HasKey("Level_Lioness"))
			{
				level = PlayerPrefs.GetInt("Level_Lioness");
			}
			else
			{
				level = 1;
			}
			// Get the player's experience from PlayerPrefs if previously defined - if not then set XP to minimum
			if (PlayerPrefs.HasKey("Experience_Lioness"))
			{
				xp = PlayerPrefs.GetFloat("Experience_Lioness");
				xpSlider.sliderValue = xp;
			}
			else
			{
				xpSlider.sliderValue = 0.1f;
				xp = 0;
			}
		}
		// Cache level in UI
		levelLabel.text = level.ToString();
	}
	
	// Check if the player has completed Exp Mod upgrade
	public void XPMod()
	{
		// The highest owned upgrade wins: owning XPMod2 and XPMod5 gives 5, because each lower
		// branch excludes every higher key.
		if (PlayerPrefs.HasKey("XPMod2") && !PlayerPrefs.HasKey("XPMod3") && !PlayerPrefs.HasKey("XPMod5") && !PlayerPrefs.HasKey("XPMod10"))
		{
			xpMod = 2;
		}
		else if (PlayerPrefs.HasKey("XPMod3") && !PlayerPrefs.HasKey("XPMod5") && !PlayerPrefs.HasKey("XPMod10"))
		{
			xpMod = 3;
		}
		else if (PlayerPrefs.HasKey("XPMod5") && !PlayerPrefs.HasKey("XPMod10"))
		{
			xpMod = 5;
		}
		else if (PlayerPrefs.HasKey("XPMod10"))
		{
			xpMod = 10;
		}
		else
		{
			xpMod = 1;
		}
		
	}
	
	// Add experience based on player's level. Lower levels are faster to gain XP (it's not fun to level up more than level 9) 
	public void AddExperience()
	{
		// Levels outside 1 to 9 fall through every case, so from level 10 on experience no longer
		// grows.
		switch (level)
		{
			case 1:
				// Example at level 1 with xpMod 2: each call adds 0.1, so ten calls reach 1 and
				// trigger a level up.
				xp += 0.05f * xpMod;
				PlayerPrefs.SetFloat("Experience_" + GameManager.instance.activePlayer, xp);
				xpSlider.sliderValue = xp;
				// Runs after saving, so the stored xp may briefly be 1 or more until LevelUp
				// resets it.
				CheckForLevelUp();
				break;
			case 2:
				xp += 0.02f * xpMod;
				PlayerPrefs.SetFloat("Experience_" + GameManager.instance.activePlayer, xp);
				xpSlider.sliderValue = xp;
				CheckForLevelUp();
				break;
			case 3:
				xp += 0.005f * xpMod;
				PlayerPrefs.SetFloat("Experience_" + GameManager.instance.activePlayer, xp);
				xpSlider.sliderValue = xp;
				CheckForLevelUp();
				break;
			case 4:
				xp += 0.0025f * xpMod;
				PlayerPrefs.SetFloat("Experience_" + GameManager.instance.activePlayer, xp);
				xpSlider.sliderValue = xp;
				CheckForLevelUp();
				break;
			case 5:
				xp += 0.001f * xpMod;
				PlayerPrefs.SetFloat("Experience_" + GameManager.instance.activePlayer, xp);
				xpSlider.sliderValue = xp;
				CheckForLevelUp();
				break;
			case 6:
				xp += 0.00075f * xpMod;
				PlayerPrefs.SetFloat("Experience_" + GameManager.instance.activePlayer, xp);
				xpSlider.sliderValue = xp;
				CheckForLevelUp();
				break;
			case 7:
				xp += 0.0005f * xpMod;
				PlayerPrefs.SetFloat("Experience_" + GameManager.instance.activePlayer, xp);
				xpSlider.sliderValue = xp;
				CheckForLevelUp();
				break;
			case 8:
				xp += 0.00025f * xpMod;
				PlayerPrefs.SetFloat("Experience_" + GameManager.instance.activePlayer, xp);
				xpSlider.sliderValue = xp;
				CheckForLevelUp();
				break;
			case 9:
				xp += 0.0001f * xpMod;
				PlayerPrefs.SetFloat("Experience_" + GameManager.instance.activePlayer, xp);
				xpSlider.sliderValue = xp;
				CheckForLevelUp();
				break;
		}
		
	}
	
	// Check for level up
	private void CheckForLevelUp()
	{
		if (xp >= 1)
		{
			// LevelUp runs its saving part at once before its first yield, so xp is 0 before the
			// next AddExperience call.
			StartCoroutine(LevelUp());
		}
	}
	
	// Increment level by 1 and reset xp meter. Save-on-Levelup fx
	IEnumerator LevelUp()
	{
		#region XP/Level PlayerPrefs
		// Any overflow above 1 is discarded, not carried into the next level.
		level++;
		// Never cleared here; other code must reset it.
		levelUp = true;
		// Cache level in UI
		levelLabel.text = level.ToString();
		// Save player level to PlayerPrefs
		PlayerPrefs.SetInt("Level_" + GameManager.instance.activePlayer, level);
		
		// Reset xp
		xp = 0;
		xpSlider.sliderValue = 0;
		PlayerPrefs.SetFloat("Experience_" + GameManager.instance.activePlayer, xp);
		#endregion
		// Player leveled up. Launch particle effect.
		Player_Particles.instance.EnableLevelUp();
		// Play levelup sound
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.levelUp);
		// Display levelup button.
		UIManager.instance.StartCoroutine("LowerLevelUp");
		// Particles stay on for three seconds before being switched off.
		yield return new WaitForSeconds(3);
		Player_Particles.instance.DisableLevelUp();
	}
	
}
