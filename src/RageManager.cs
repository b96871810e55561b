using UnityEngine;
using System.Collections;

/// <summary>
/// Each rage orb fills the meter by rageMultiplier tenths; a full meter fires rageAbility for ten
/// seconds. Player_Life stops these coroutines at game over and GameManager.ResetGame at a new run;
/// GameManager clears what an ability left on.
/// </summary>
public class RageManager : MonoBehaviour
{
	public static RageManager instance;
	public UISlider rageMeter;

	// Saved by the abilities and armor screens.
	[System.NonSerialized]
	public string rageAbility;
	[System.NonSerialized]
	public int rageMultiplier;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		rageAbility = PlayerPrefs.GetString("RageAbility");
		// Armor 0 before any upgrade gives 1 (Button_ArmorIcon), and nothing is saved until armor
		// is equipped.
		if(PlayerPrefs.HasKey("RageMultiplier_" + GameManager.instance.activePlayer))
		{
			rageMultiplier = PlayerPrefs.GetInt("RageMultiplier_" + GameManager.instance.activePlayer);
		}
		else
		{
			rageMultiplier = 1;
		}
	}

	public void AddRage()
	{
		rageMeter.sliderValue += 0.1f * rageMultiplier;
		if(rageMeter.sliderValue >= 1f)
		{
			rageMeter.sliderValue = 0f;
			StartCoroutine(FireAbility(rageAbility));
		}
	}

	IEnumerator FireAbility(string ability)
	{
		SetAbility(ability, true);
		yield return new WaitForSeconds(10f);
		SetAbility(ability, false);
	}

	void SetAbility(string ability, bool on)
	{
		switch(ability)
		{
		case "Protection":
			if(on)
			{
				Player_Particles.instance.EnableProtection();
			}
			else
			{
				Player_Particles.instance.DisableProtection();
			}
			break;
		case "FrenziedBlade":
			Player_Controller.instance.frenziedBlade = on;
			break;
		case "KingOfThieves":
			CoinManager.instance.thief = on;
			if(on)
			{
				Player_Particles.instance.EnableThief();
			}
			else
			{
				Player_Particles.instance.DisableThief();
			}
			break;
		case "SwiftRunner":
			if(on)
			{
				Player_Particles.instance.EnableSwift();
			}
			else
			{
				Player_Particles.instance.DisableSwift();
			}
			break;
		case "FavorOfGods":
			if(on)
			{
				Player_Particles.instance.EnableFavorGods();
			}
			else
			{
				Player_Particles.instance.DisableFavorGods();
			}
			break;
		case "Faedora":
			if(on)
			{
				Player_Particles.instance.EnableFaedora();
			}
			else
			{
				Player_Particles.instance.DisableFaedora();
			}
			break;
		}
	}
}
