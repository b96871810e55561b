/*
 * Drives the game's menus and HUD: it switches named top-level panels on and off, dresses the
 * player model in the armor and weapon saved for the active character, and plays the animated
 * game-over, level-up and tutorial sequences. Other scripts reach it through the static instance
 * assigned in Awake, and most Enable/Disable pairs scan UIPanels for a GameObject with a fixed
 * name. Saved progress is read from PlayerPrefs keys that mostly end in
 * GameManager.instance.activePlayer, so the active character must be set before SetPrefs,
 * EquipCurrentArmor or EquipCurrentWeapon run. The end-of-run screen is a chain of coroutines,
 * each started by name from the one before: StartGameOverSequence, RaiseScore, RaiseCoin,
 * IncreaseXP, then NewHighScore and LevelUpReward with CountUpCoin or CountUpGem, all sharing
 * durations and displayed counts through fields.
 */
using UnityEngine;
using System.Collections;

public class UIManager : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Awake; with more than one UIManager in a scene, the last one to wake wins.
	/// DeactivateParticleAbilities and DeactivateParticleArmor go through this field rather than
	/// through this.
	/// </summary>
	public static UIManager instance;
	
	/// <summary>
	/// Top-level panels looked up by GameObject.name. Each Enable/Disable method toggles every
	/// entry whose name matches its string and silently does nothing when none matches, so renaming
	/// a panel in the scene stops its methods from reaching it without any error.
	/// </summary>
	public GameObject[] UIPanels;

	/// <summary>
	/// Moved by RaiseGameOverUI and LowerGameOverUI between the world positions of the two marker
	/// transforms below.
	/// </summary>
	public Transform panelGameOver;
	public Transform gameOverStartPosition;
	public Transform gameOverEndPosition;

	public Transform pauseStartPosition;
	public Transform pauseEndPosition;
	public Transform panelPauseButtons;

	/// <summary>
	/// Slid 300 local units down by LowerLevelUp and back up by RaiseLevelUp, which hides it again
	/// at the end.
	/// </summary>
	public Transform panelLevelUp;
	/// <summary>
	/// Three alternative messages; LowerLevelUp enables exactly one of indices 0, 1 and 2 before
	/// the panel slides.
	/// </summary>
	public UILabel[] levelUpLabels;

	/// <summary>
	/// Tutorial steps. Each is expected to have the children that EnableTutorialObjects assigns to
	/// the fade objects: three for most steps, two for index 9.
	/// </summary>
	public GameObject[] tutorialObjects;
	/// <summary>
	/// Step counter that EnableTutorialObjects increments before it picks a case. FadeInUI and
	/// FadeOutUI also read it to treat step 4's third object as a Renderer instead of a UISprite.
	/// </summary>
	[System.NonSerialized] public int tutorialCount = 0;
	/// <summary>
	/// Lets EnableGameOverUI show the normal game-over panels during the tutorial instead of
	/// starting ReviveTutorial. CountDown clears it once the countdown finishes.
	/// </summary>
	[System.NonSerialized] public bool resumeTutorial;

	/// <summary>
	/// Working colours for FadeInUI and FadeOutUI, rebuilt on every frame of a fade; they are
	/// fields only because both coroutines write them.
	/// </summary>
	Color startColor;
	Color startColor2;
	Color startColor3;
	Color endColor;
	Color endColor2;
	Color endColor3;

	/// <summary>
	/// Targets of the next fade, set by EnableTutorialObjects or ShowFirstAttackTutorial before a
	/// fade starts. fadeObject1 must carry a UILabel and must not be null; fadeObject2 and
	/// fadeObject3 may be null and are then skipped.
	/// </summary>
	GameObject fadeObject1;
	GameObject fadeObject2;
	GameObject fadeObject3;
	
	//AbilitiesUI
	public UILabel[] abilityBuyNowLabels;
	/// <summary>
	/// Grouped per ability in EnableAbilitiesUI: indices 0-2, 3-5, 6-7, 8-10 and 11-12 belong, in
	/// that order, to the five abilities that follow Protection.
	/// </summary>
	public GameObject[] abilityLabels;
	public GameObject[] abilityLabels_Level;
	public GameObject[] abilityButtons;
	public GameObject[] abilityTitles;
	/// <summary>
	/// Description labels indexed 0-5 in the order Protection, FrenziedBlade, KingOfThieves,
	/// SwiftRunner, FavorOfGods, Faedora, matching the RageAbility values handled in
	/// EnableAbilitiesUI.
	/// </summary>
	public UILabel[] ability; //used for specific ability name
	public Camera abilityCam;
	public Transform abilityViewCam;
	public GameObject abilitySetPanel;
	public UILabel abilitySetLabel;
	[System.NonSerialized] public string newAbility;
	public GameObject[] abilityParticles;
	public Collider[] abilityButtonColliders;
	[System.NonSerialized] public System.String[] titleString = {"Label_Title1", "Label_Title2", "Label_Title3", "Label_Title4", "Label_Title5", "Label_Title6",
	"Label_Title7", "Label_Title8", "Label_Title9", "Label_Title10", "Label_Title11", "Label_Title12", 
		"Label_Title13", "Label_Title14", "Label_Title15", "Label_Title16", "Label_Title17", "Label_Title18",
		"Label_Title19", "Label_Title20"};
	
	//ArmorUI
	public GameObject[] locks;
	[System.NonSerialized] public int armorCountSting;
	[System.NonSerialized] public int armorCountLioness;
	public GameObject[] armorLabels;
	public GameObject[] iconArmor;
	public GameObject[] characterIcon;
	public Collider selectCharacter;
	[System.NonSerialized] public int positionInt;
	public UILabel characterTitle;
	/// <summary>
	/// Armor models for each character, indexed by the saved CurrentArmor_ value 0, 1 or 2.
	/// EquipCurrentArmor reads elements 0 through 2, so each array needs at least three entries.
	/// </summary>
	public GameObject[] playerArmorS;
	public GameObject[] playerArmorL;
	//upgrades to apply to new armor 
	public GameObject[] armorUpgrades;
	public Camera armorCam;
	public GameObject armorParticle;
	public Collider[] armorButtonColliders;

	//WeaponUI
	[System.NonSerialized] public int weaponCount;
	/// <summary>
	/// EnableWeaponsUI writes the literal text Equipped here when weaponCount equals the saved
	/// CurrentWeapon_ value and that weapon's Weapon key exists.
	/// </summary>
	public GameObject weaponLabelLevel;
	public GameObject[] weapons;
	/// <summary>
	/// One weapon array per armor index: S1/L1 for armor 0, S2/L2 for armor 1, S3/L3 for armor 2.
	/// Sting weapon w uses element w. Lioness weapon w uses the pair 2w and 2w+1, so Lioness weapon
	/// 3 in armor 0 shows playerWeapons_L1[6] and [7].
	/// </summary>
	public GameObject[] playerWeapons_S1;
	public GameObject[] playerWeapons_S2;
	public GameObject[] playerWeapons_S3;
	public GameObject[] playerWeapons_L1;
	public GameObject[] playerWeapons_L2;
	public GameObject[] playerWeapons_L3;
	public UILabel[] weaponLabels;
	public GameObject weaponParticle;
	
	//OptionsUI
	public UICheckbox checkBox;
	public UICheckbox checkBoxGraphics;
	/// <summary>
	/// Index 0 is sensitivity, 1 music volume and 2 sound volume, as Options fills them from
	/// PlayerPrefs.
	/// </summary>
	public UISlider[] optionSliders;
	public GameObject[] optionsPanels;
	
	//StatsUI
	public GameObject[] statLabels;

	//GameOverUI
	public GameObject[] gameOverPanels;
	/// <summary>
	/// Indices used by the game-over code: 0 and 1 are the gem and coin total labels, 2 the score
	/// label, 3 the run's coin label, 4 the XP slider and 7 the XP percent label. 5 and 6 stay
	/// hidden until the count finishes and every inactive asset is switched on.
	/// </summary>
	public GameObject[] gameOverAssets;
	/// <summary>
	/// Level-up reward pieces: 0 is the message label and 1 the reward amount label that flies into
	/// the total. 2 is shown for any reward, 3 only for coin rewards and 4 only for gem rewards.
	/// </summary>
	public GameObject[] levelUpAssets;
	/// <summary>
	/// This flag and revive, canGetGem and canSkipRevive below are the flags EnableGameOverUI
	/// tests, in a fixed order, to choose a single game-over subpanel.
	/// </summary>
	[System.NonSerialized] public bool canShowGem;
	/// <summary>
	/// Written by CountDown with one localized string per second.
	/// </summary>
	public UILabel countDownNumber;
	/// <summary>
	/// Values currently on screen while RaiseScore and RaiseCoin count up. StartGameOverSequence
	/// resets both to 0, so each count starts from zero.
	/// </summary>
	int shownScore, shownCoins;
	Vector3 scoreScale, coinScale;
	/// <summary>
	/// Set by StartGameOverSequence to 0.5, 0.25 and 1 seconds. Until then they are 0, and every
	/// lerp loop that uses them ends at once and jumps straight to its final value.
	/// </summary>
	float goDuration, scaleDuration, xpDuration;
	[System.NonSerialized] public bool revive;
	/// <summary>
	/// Target totals that LevelUpReward computes as the stored total plus the level's reward, then
	/// passes to CountUpCoin or CountUpGem.
	/// </summary>
	int coinReward;
	int gemReward;
	/// <summary>
	/// Slide path of the level-up reward panel, from x = -1000 to x = 0 at its current y and z.
	/// </summary>
	Vector3 startPosRewards, endPosRewards;
	/// <summary>
	/// Displayed count shared by CountUpCoin and CountUpGem; LevelUpReward starts at most one of
	/// them per level-up.
	/// </summary>
	int coinR;
	[System.NonSerialized] public bool canGetGem;
	[System.NonSerialized] public bool canSkipRevive;
	
	//PauseUI
	public GameObject[] pauseUIPanel;
	/// <summary>
	/// CountDown shows index 0 when the ProVersion key exists and index 1 otherwise.
	/// </summary>
	public GameObject[] pauseButtons;
	
	//ChallengesUI
	public GameObject[] challengePanel;
	
	//NewGameUI
	GameObject player;
	/// <summary>
	/// Hidden in Start and shown again by ChooseCharacter.
	/// </summary>
	public GameObject choosePlayer;
	public GameObject[] newGameAssets;
	
	//MainUI
	public GameObject[] mainUIAssets;
	/// <summary>
	/// Indices 0 and 1 are shown one at a time: EnableMainUI shows 0 and EnableLocalizationUI shows
	/// 1.
	/// </summary>
	public GameObject[] mainUIPanels;
	
	//StoreUI
	public UILabel[] storeIAPLabels;
	public UILabel[] purchaseMessage;
	public UILabel[] purchaseTitle;
	public Transform[] storeAssets;
	
	//is this device a certain size/resolution
	[System.NonSerialized] public bool is960x640;
	[System.NonSerialized] public bool is1136x640;
	[System.NonSerialized] public bool is1024x768;
	[System.NonSerialized] public bool is600x1024;
	[System.NonSerialized] public bool is1200x1920;
	[System.NonSerialized] public bool is720x1280;
	[System.NonSerialized] public bool is480x800;

	public UISprite languageIcon;
	
	public GameObject[] bannerAdUI;
	
	//Free Gem Label in IAP/Store
	public UILabel[] freeGemLabels;
	
	void Awake()
	{
		// Setting the singleton in Awake lets other components use UIManager.instance in their own
		// Start methods, which Unity runs after the Awake calls of the scene's active objects.
		instance = this;
	}

	void Start()
	{	
		// Only exact portrait matches count: is960x640 is set for a screen 640 wide and 960 high,
		// and a landscape or unlisted size leaves every flag false. Several flags cover a family
		// of sizes that share one shape, as the next blocks show.
		if(UnityEngine.Screen.width == 640 && UnityEngine.Screen.height == 960)
		{
			is960x640 = true;
		}
		
		if(UnityEngine.Screen.width == 640 && UnityEngine.Screen.height == 1136)
		{
			is1136x640 = true;
		}
		
		// 768x1024, 1536x2048 and 1152x1536 all share the 3:4 shape.
		if((UnityEngine.Screen.width == 768 && UnityEngine.Screen.height == 1024) || 
		   (UnityEngine.Screen.width == 1536 && UnityEngine.Screen.height == 2048) ||
		   (UnityEngine.Screen.width == 1152 && UnityEngine.Screen.height == 1536))
		{
			is1024x768 = true;
		}
		
		if(UnityEngine.Screen.width == 600 && UnityEngine.Screen.height == 1024)
		{
			is600x1024 = true;
		}
		
		// All four sizes share the 10:16 shape; for example 800/1280 = 0.625 = 1200/1920.
		if((UnityEngine.Screen.width == 1200 && UnityEngine.Screen.height == 1920) || 
		   (UnityEngine.Screen.width == 800 && UnityEngine.Screen.height == 1280) ||
		   (UnityEngine.Screen.width == 1600 && UnityEngine.Screen.height == 2560) ||
		   (UnityEngine.Screen.width == 900 && UnityEngine.Screen.height == 1440))
		{
			is1200x1920 = true;
		}
		
		// The first four sizes are exactly 9:16; 480x854 is close to it (480/854 ≈ 0.562 against
		// 0.5625).
		if((UnityEngine.Screen.width == 720 && UnityEngine.Screen.height == 1280) ||
		   (UnityEngine.Screen.width == 1080 && UnityEngine.Screen.height == 1920) ||
		   (UnityEngine.Screen.width == 540 && UnityEngine.Screen.height == 960) ||
		   (UnityEngine.Screen.width == 810 && UnityEngine.Screen.height == 1440) ||
		   (UnityEngine.Screen.width == 480 && UnityEngine.Screen.height == 854))
		{
			is720x1280 = true;
		}
		
		if(UnityEngine.Screen.width == 480 && UnityEngine.Screen.height == 800)
		{
			is480x800 = true;
		}
		
		// Found once, by tag. EquipCurrentArmor dereferences it, so that method cannot run before
		// Start has set it.
		player = GameObject.FindWithTag("Player");
		
		//ChooseCharacterUI
		choosePlayer.SetActive(false);

		// Armor is equipped before the weapon. EquipCurrentWeapon chooses its weapon array from
		// the saved CurrentArmor_ value, not from which armor model is active.
		EquipCurrentArmor();
		EquipCurrentWeapon();
	}
	
	/// <summary>
	/// Seeds missing defaults for the character named by activePlayer, then copies saved values
	/// into the rage, battle and coin managers. Existing keys are never overwritten, so calling it
	/// again leaves saved values unchanged.
	/// </summary>
	public void SetPrefs()
	{
		//Armor prefs
		//if there's no PlayerPref for current armor, set the current armor to 0 (tuxedo)
		if (!PlayerPrefs.HasKey("CurrentArmor_" + GameManager.instance.activePlayer))
		{
			PlayerPrefs.SetInt("CurrentArmor_" + GameManager.instance.activePlayer, 0);
		}

		if (!PlayerPrefs.HasKey("Armor0_" + GameManager.instance.activePlayer))
		{
			// Creates the key for armor 0 with value 1 so it exists from the first run, alongside
			// CurrentArmor_ 0 above; weapon 0 gets the same treatment below.
			PlayerPrefs.SetInt("Armor0_" + GameManager.instance.activePlayer, 1);
		}

		//Weapon prefs
		//if there's no PlayerPref for current weapon, set the current weapon to 0
		if (!PlayerPrefs.HasKey("CurrentWeapon_" + GameManager.instance.activePlayer))
		{
			PlayerPrefs.SetInt("CurrentWeapon_" + GameManager.instance.activePlayer, 0);
		}
		
		if(!PlayerPrefs.HasKey("Weapon0_" + GameManager.instance.activePlayer))
		{
			PlayerPrefs.SetInt("Weapon0_" + GameManager.instance.activePlayer, 1);
		}
		
		// RageAbility is stored once for both characters, without the activePlayer suffix.
		if(!PlayerPrefs.HasKey("RageAbility"))
		{
			PlayerPrefs.SetString("RageAbility", "Protection");
		}
		RageManager.instance.rageAbility = PlayerPrefs.GetString("RageAbility");
		// The chosen hero's stats, with the defaults their Start methods give.
		Player_Battle.instance.damage = PlayerPrefs.HasKey("Damage_" + GameManager.instance.activePlayer) ? PlayerPrefs.GetInt("Damage_" + GameManager.instance.activePlayer) : 1;
		// GetInt returns 0 for a missing key, so thievery starts at 0 for a character with no
		// saved value.
		CoinManager.instance.thievery = PlayerPrefs.GetInt("Thievery_" + GameManager.instance.activePlayer);
		RageManager.instance.rageMultiplier = PlayerPrefs.HasKey("RageMultiplier_" + GameManager.instance.activePlayer) ? PlayerPrefs.GetInt("RageMultiplier_" + GameManager.instance.activePlayer) : 1;
	}

	//equips current armor on player which has already been purchased
	public void EquipCurrentArmor()
	{
		// Shows the saved armor v (0, 1 or 2) of the active character. Every other armor of both
		// characters is switched off, armor v is switched on, and the controller's sting or
		// lioness Animation is pointed at it before CacheAnimations runs. A saved value outside
		// 0-2, or an activePlayer other than Sting or Lioness, changes nothing.
		if (PlayerPrefs.HasKey("CurrentArmor_" + GameManager.instance.activePlayer))
		{
			switch (PlayerPrefs.GetInt("CurrentArmor_" + GameManager.instance.activePlayer))
			{
			case 0:
				if(GameManager.instance.activePlayer == "Sting")
				{
						
						foreach (GameObject playerArmors in playerArmorS)
						{
								// GameObjects are compared by reference, so every element except
								// element 0 is switched off; element 0 is then switched on
								// explicitly in case it was inactive.
								if (playerArmors != playerArmorS[0])
								{
										playerArmors.SetActive(false);
								}
						}
						
						foreach (GameObject playerArmors in playerArmorL)
						{
								playerArmors.SetActive(false);
						}
						
						playerArmorS[0].SetActive(true);
						
						// The controller field is assigned first and CacheAnimations is called
						// after it, so the call sees the Animation of the armor just shown.
						player.GetComponent<Player_Controller>().sting = playerArmorS[0].GetComponent<Animation>();
						player.GetComponent<Player_Controller>().CacheAnimations();
				}
				else if(GameManager.instance.activePlayer == "Lioness")
				{
						
						foreach (GameObject playerArmors in playerArmorL)
						{
								if (playerArmors != playerArmorL[0])
								{
										playerArmors.SetActive(false);
								}
						}
						
						foreach (GameObject playerArmors in playerArmorS)
						{
								playerArmors.SetActive(false);
						}
						
						playerArmorL[0].SetActive(true);
						
						player.GetComponent<Player_Controller>().lioness = playerArmorL[0].GetComponent<Animation>();
						player.GetComponent<Player_Controller>().CacheAnimations();
				}
				break;

			// Cases 1 and 2 repeat case 0 with index loops instead of foreach; only the armor
			// index differs.
			case 1:
				if(GameManager.instance.activePlayer == "Sting")
				{
						
						for (int i = 0; i<playerArmorS.Length; i++)
						{
								if (playerArmorS[i] != playerArmorS[1])
								{
										playerArmorS[i].SetActive(false);
								}
						}
						
						for (int i = 0; i<playerArmorL.Length; i++)
						{
								playerArmorL[i].SetActive(false);
						}
						
						playerArmorS[1].SetActive(true);
						
						player.GetComponent<Player_Controller>().sting = playerArmorS[1].GetComponent<Animation>();
						player.GetComponent<Player_Controller>().CacheAnimations();
						
				}
				else if(GameManager.instance.activePlayer == "Lioness")
				{
						
						for (int i = 0; i<playerArmorL.Length; i++)
						{
								if (playerArmorL[i] != playerArmorL[1])
								{
										playerArmorL[i].SetActive(false);
								}
						}
						
						for (int i = 0; i<playerArmorS.Length; i++)
						{
								playerArmorS[i].SetActive(false);
						}
						
						playerArmorL[1].SetActive(true);
						
						player.GetComponent<Player_Controller>().lioness = playerArmorL[1].GetComponent<Animation>();
						player.GetComponent<Player_Controller>().CacheAnimations();
						
				}
				break;

			case 2:
				if(GameManager.instance.activePlayer == "Sting")
				{
						
						for (int i = 0; i<playerArmorS.Length; i++)
						{
								if (playerArmorS[i] != playerArmorS[2])
								{
										playerArmorS[i].SetActive(false);
								}
						}
						
						for (int i = 0; i<playerArmorL.Length; i++)
						{
								playerArmorL[i].SetActive(false);
						}
						
						playerArmorS[2].SetActive(true);
						
						player.GetComponent<Player_Controller>().sting = playerArmorS[2].GetComponent<Animation>();
						player.GetComponent<Player_Controller>().CacheAnimations();
						
				}
				else if(GameManager.instance.activePlayer == "Lioness")
				{
						
						for (int i = 0; i<playerArmorL.Length; i++)
						{
								if (playerArmorL[i] != playerArmorL[2])
								{
										playerArmorL[i].SetActive(false);
								}
						}
						
						for (int i = 0; i<playerArmorS.Length; i++)
						{
								playerArmorS[i].SetActive(false);
						}
						
						playerArmorL[2].SetActive(true);
						
						player.GetComponent<Player_Controller>().lioness = playerArmorL[2].GetComponent<Animation>();
						player.GetComponent<Player_Controller>().CacheAnimations();
						
				}
				break;
				
					}
			
		
	} 
	else 
	{
		// With no saved armor, armor 0 of the active character is shown. Unlike the switch cases,
		// this branch leaves the other character's armors as they are.
		if(GameManager.instance.activePlayer == "Sting")
		{
						
						for (int i = 0; i<playerArmorS.Length; i++)
						{
								if (playerArmorS[i] != playerArmorS[0])
								{
										playerArmorS[i].SetActive(false);
								}
						}
						
						playerArmorS[0].SetActive(true);
						
						player.GetComponent<Player_Controller>().sting = playerArmorS[0].GetComponent<Animation>();
						player.GetComponent<Player_Controller>().CacheAnimations();
						
				}
				else if(GameManager.instance.activePlayer == "Lioness")
				{
						
						for (int i = 0; i<playerArmorL.Length; i++)
						{
								if (playerArmorL[i] != playerArmorL[0])
								{
										playerArmorL[i].SetActive(false);
								}
						}
						
						
						playerArmorL[0].SetActive(true);
						
						player.GetComponent<Player_Controller>().lioness = playerArmorL[0].GetComponent<Animation>();
						player.GetComponent<Player_Controller>().CacheAnimations();
						
				}
	}
}

	//equips current weapon on player which has already been purchased
	public void EquipCurrentWeapon()
	{
		// Shows the saved weapon w (0-5). The nested switch picks the array from the character's
		// saved armor, where a missing key reads as 0 and gives S1 or L1. It hides the rest of
		// that array and sets the static trails on Player_Controller. For example, Lioness weapon
		// 5 with armor 2 shows playerWeapons_L3[10] and [11]. Only the chosen array is changed,
		// and a missing CurrentWeapon_ key or an out-of-range value does nothing.
		if (PlayerPrefs.HasKey("CurrentWeapon_" + GameManager.instance.activePlayer))
		{
			switch (PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer))
			{
				case 0:
				if(GameManager.instance.activePlayer == "Sting")
				{
					// Reads the Sting key directly, which is the same key as the
					// activePlayer-suffixed one inside this branch.
					switch(PlayerPrefs.GetInt("CurrentArmor_Sting"))
					{
						case 0:
						
						foreach(GameObject weapon in playerWeapons_S1)
						{
							if(weapon != playerWeapons_S1[0])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_S1[0].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_S1[0].GetComponent<MeleeWeaponTrail>();
						// meleeWeaponTrail2 is static and can still hold a Lioness blade from an
						// earlier equip, so each single-blade Sting case sets it to null.
						Player_Controller.meleeWeaponTrail2 = null;
						
						break;
						
						case 1:
						
						foreach (GameObject weapon in playerWeapons_S2)
						{
							if(weapon != playerWeapons_S2[0])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_S2[0].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_S2[0].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						
						break;
						
						case 2:
						
						foreach (GameObject weapon in playerWeapons_S3)
						{
							if(weapon != playerWeapons_S3[0])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_S3[0].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_S3[0].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						
						break;
						
					}
				}
				else if(GameManager.instance.activePlayer == "Lioness")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Lioness"))
					{
						case 0:
						
						foreach(GameObject weapon in playerWeapons_L1)
						{
							// Both models of the pair are skipped, so the loop does not switch off
							// the pair it is about to show.
							if(weapon != playerWeapons_L1[0] && weapon != playerWeapons_L1[1])
							{
								weapon.SetActive(false);
							}
						}
						
						// Both blades are switched on, and each feeds one of the two static trails
						// below.
						playerWeapons_L1[0].SetActive(true);
						playerWeapons_L1[1].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_L1[0].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L1[1].GetComponent<MeleeWeaponTrail>();
						
						break;
						
						case 1:
						
						foreach (GameObject weapon in playerWeapons_L2)
						{
							if(weapon != playerWeapons_L2[0] && weapon != playerWeapons_L2[1])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_L2[0].SetActive(true);
						playerWeapons_L2[1].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_L2[0].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L2[1].GetComponent<MeleeWeaponTrail>();
						
						break;
						
						case 2:
						
						foreach (GameObject weapon in playerWeapons_L3)
						{
							if(weapon != playerWeapons_L3[0] && weapon != playerWeapons_L3[1])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_L3[0].SetActive(true);
						playerWeapons_L3[1].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_L3[0].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L3[1].GetComponent<MeleeWeaponTrail>();
						
						break;
						
					}
				}
	  			break;
				
				// Weapon 1 uses Sting element 1 and Lioness elements 2 and 3.
				case 1:
				if(GameManager.instance.activePlayer == "Sting")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Sting"))
					{
						case 0:
						
						foreach (GameObject weapon in playerWeapons_S1)
						{
							if(weapon != playerWeapons_S1[1])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_S1[1].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_S1[1].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						
						break;
						
						case 1:
						
						foreach (GameObject weapon in playerWeapons_S2)
						{
							if(weapon != playerWeapons_S2[1])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_S2[1].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_S2[1].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
								
						break;
						
						case 2:
						
						foreach (GameObject weapon in playerWeapons_S3)
						{
							if(weapon != playerWeapons_S3[1])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_S3[1].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_S3[1].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						
						break;
					}
				}
				else if(GameManager.instance.activePlayer == "Lioness")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Lioness"))
					{
						case 0:
						
						foreach(GameObject weapon in playerWeapons_L1)
						{
							if(weapon != playerWeapons_L1[2] && weapon != playerWeapons_L1[3])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_L1[2].SetActive(true);
						playerWeapons_L1[3].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_L1[2].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L1[3].GetComponent<MeleeWeaponTrail>();
						
						break;
						
						case 1:
						
						foreach (GameObject weapon in playerWeapons_L2)
						{
							if(weapon != playerWeapons_L2[2] && weapon != playerWeapons_L2[3])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_L2[2].SetActive(true);
						playerWeapons_L2[3].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_L2[2].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L2[3].GetComponent<MeleeWeaponTrail>();
						
						break;
						
						case 2:
						
						foreach (GameObject weapon in playerWeapons_L3)
						{
							if(weapon != playerWeapons_L3[2] && weapon != playerWeapons_L3[3])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_L3[2].SetActive(true);
						playerWeapons_L3[3].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_L3[2].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L3[3].GetComponent<MeleeWeaponTrail>();
						
						break;
						
					}
				}
				break;
				
				// Weapon 2 uses Sting element 2 and Lioness elements 4 and 5.
				case 2:
				if(GameManager.instance.activePlayer == "Sting")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Sting"))
					{
						case 0:
						
						foreach(GameObject weapon in playerWeapons_S1)
						{
							if(weapon != playerWeapons_S1[2])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_S1[2].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_S1[2].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						
						break;
						
						case 1:
						
						foreach (GameObject weapon in playerWeapons_S2)
						{
							if(weapon != playerWeapons_S2[2])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_S2[2].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_S2[2].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
								
						break;
						
						case 2:
						
						foreach (GameObject weapon in playerWeapons_S3)
						{
							if(weapon != playerWeapons_S3[2])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_S3[2].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_S3[2].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						
						break;
					}
				}
				else if(GameManager.instance.activePlayer == "Lioness")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Lioness"))
					{
						case 0:
						
						foreach(GameObject weapon in playerWeapons_L1)
						{
							if(weapon != playerWeapons_L1[4] && weapon != playerWeapons_L1[5])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_L1[4].SetActive(true);
						playerWeapons_L1[5].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_L1[4].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L1[5].GetComponent<MeleeWeaponTrail>();
						
						break;
						
						case 1:
						
						foreach (GameObject weapon in playerWeapons_L2)
						{
							if(weapon != playerWeapons_L2[4] && weapon != playerWeapons_L2[5])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_L2[4].SetActive(true);
						playerWeapons_L2[5].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_L2[4].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L2[5].GetComponent<MeleeWeaponTrail>();
						
						break;
						
						case 2:
						
						foreach (GameObject weapon in playerWeapons_L3)
						{
							if(weapon != playerWeapons_L3[4] && weapon != playerWeapons_L3[5])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_L3[4].SetActive(true);
						playerWeapons_L3[5].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_L3[4].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L3[5].GetComponent<MeleeWeaponTrail>();
						
						break;
						
					}
				}
	  			break;
				
				// Weapon 3 uses Sting element 3 and Lioness elements 6 and 7.
				case 3:
				if(GameManager.instance.activePlayer == "Sting")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Sting"))
					{
						case 0:
						
						foreach(GameObject weapon in playerWeapons_S1)
						{
							if(weapon != playerWeapons_S1[3])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_S1[3].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_S1[3].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						
						break;
						
						case 1:
						
						foreach (GameObject weapon in playerWeapons_S2)
						{
							if(weapon != playerWeapons_S2[3])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_S2[3].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_S2[3].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
								
						break;
						
						case 2:
						
						foreach (GameObject weapon in playerWeapons_S3)
						{
							if(weapon != playerWeapons_S3[3])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_S3[3].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_S3[3].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						
						break;
					}
				}
				else if(GameManager.instance.activePlayer == "Lioness")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Lioness"))
					{
						case 0:
						
						foreach(GameObject weapon in playerWeapons_L1)
						{
							if(weapon != playerWeapons_L1[6] && weapon != playerWeapons_L1[7])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_L1[6].SetActive(true);
						playerWeapons_L1[7].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_L1[6].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L1[7].GetComponent<MeleeWeaponTrail>();
								
						break;
						
						case 1:
						
						foreach (GameObject weapon in playerWeapons_L2)
						{
							if(weapon != playerWeapons_L2[6] && weapon != playerWeapons_L2[7])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_L2[6].SetActive(true);
						playerWeapons_L2[7].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_L2[6].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L2[7].GetComponent<MeleeWeaponTrail>();
						
						break;
						
						case 2:
						
						foreach (GameObject weapon in playerWeapons_L3)
						{
							if(weapon != playerWeapons_L3[6] && weapon != playerWeapons_L3[7])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_L3[6].SetActive(true);
						playerWeapons_L3[7].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_L3[6].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L3[7].GetComponent<MeleeWeaponTrail>();
						
						break;
						
					}
				}
				break;
				
				// Weapon 4 uses Sting element 4 and Lioness elements 8 and 9.
				case 4:
				if(GameManager.instance.activePlayer == "Sting")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Sting"))
					{
						case 0:
						
						foreach(GameObject weapon in playerWeapons_S1)
						{
							if(weapon != playerWeapons_S1[4])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_S1[4].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_S1[4].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						
						break;
						
						case 1:
						
						foreach (GameObject weapon in playerWeapons_S2)
						{
							if(weapon != playerWeapons_S2[4])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_S2[4].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_S2[4].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
								
						break;
						
						case 2:
						
						foreach (GameObject weapon in playerWeapons_S3)
						{
							if(weapon != playerWeapons_S3[4])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_S3[4].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_S3[4].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						
						break;
					}
				}
				else if(GameManager.instance.activePlayer == "Lioness")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Lioness"))
					{
						case 0:
						
						foreach(GameObject weapon in playerWeapons_L1)
						{
							if(weapon != playerWeapons_L1[8] && weapon != playerWeapons_L1[9])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_L1[8].SetActive(true);
						playerWeapons_L1[9].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_L1[8].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L1[9].GetComponent<MeleeWeaponTrail>();
								
						break;
						
						case 1:
						
						foreach (GameObject weapon in playerWeapons_L2)
						{
							if(weapon != playerWeapons_L2[8] && weapon != playerWeapons_L2[9])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_L2[8].SetActive(true);
						playerWeapons_L2[9].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_L2[8].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L2[9].GetComponent<MeleeWeaponTrail>();
						
						break;
						
						case 2:
						
						foreach (GameObject weapon in playerWeapons_L3)
						{
							if(weapon != playerWeapons_L3[8] && weapon != playerWeapons_L3[9])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_L3[8].SetActive(true);
						playerWeapons_L3[9].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_L3[8].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L3[9].GetComponent<MeleeWeaponTrail>();
						
						break;
						
					}
				}
				break;
				
				// Weapon 5 uses Sting element 5 and Lioness elements 10 and 11, so each Lioness
				// array needs at least 12 entries and each Sting array at least 6.
				case 5:
				if(GameManager.instance.activePlayer == "Sting")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Sting"))
					{
						case 0:
						
						foreach(GameObject weapon in playerWeapons_S1)
						{
							if(weapon != playerWeapons_S1[5])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_S1[5].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_S1[5].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						
						break;
						
						case 1:
						
						foreach (GameObject weapon in playerWeapons_S2)
						{
							if(weapon != playerWeapons_S2[5])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_S2[5].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_S2[5].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
								
						break;
						
						case 2:
						
						foreach (GameObject weapon in playerWeapons_S3)
						{
							if(weapon != playerWeapons_S3[5])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_S3[5].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_S3[5].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						
						break;
					}
				}
				else if(GameManager.instance.activePlayer == "Lioness")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Lioness"))
					{
						case 0:
						
						foreach(GameObject weapon in playerWeapons_L1)
						{
							if(weapon != playerWeapons_L1[10] && weapon != playerWeapons_L1[11])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_L1[10].SetActive(true);
						playerWeapons_L1[11].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_L1[10].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L1[11].GetComponent<MeleeWeaponTrail>();
								
						break;
						
						case 1:
						
						foreach (GameObject weapon in playerWeapons_L2)
						{
							if(weapon != playerWeapons_L2[10] && weapon != playerWeapons_L2[11])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_L2[10].SetActive(true);
						playerWeapons_L2[11].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_L2[10].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L2[11].GetComponent<MeleeWeaponTrail>();
						
						break;
						
						case 2:
						
						foreach (GameObject weapon in playerWeapons_L3)
						{
							if(weapon != playerWeapons_L3[10] && weapon != playerWeapons_L3[11])
							{
								weapon.SetActive(false);
							}
						}
						
						playerWeapons_L3[10].SetActive(true);
						playerWeapons_L3[11].SetActive(true);
						
						Player_Controller.meleeWeaponTrail = playerWeapons_L3[10].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L3[11].GetComponent<MeleeWeaponTrail>();
						
						break;
						
					}
				}
				break;
			}
		}
	}
	
	//disable and enable UIs
	public void EnableGameUI()
	{
		// The Enable/Disable methods below share this pattern: a full scan of UIPanels that
		// toggles every panel with the given name. Nothing else is shown or hidden unless the
		// method's own extra steps do it.
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Game")
			{
				panel.SetActive(true);
			}
		}
	}
	
	public void DisableGameUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Game")
			{
				panel.SetActive(false);
			}
		}
	}
	
	public void EnableCutsceneUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Cutscene")
			{
				panel.SetActive(true);
			}
		}
	}
	
	public void DisableCutsceneUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Cutscene")
			{
				panel.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Picks a single game-over subpanel and hides all the others. The checks run in order, so the
	/// first match wins. The revive offer (panel 8) takes priority whenever FreeRevive has not been
	/// bought, canSkipRevive is false and the game is not resuming (revive).
	/// </summary>
	public void EnableGameOverUI()
	{
				// Outside the tutorial, or inside it once resumeTutorial is set, the normal
				// game-over panel is shown. Otherwise GameManager's ReviveTutorial coroutine is
				// started by name and no game-over panel appears.
				if(!GameManager.instance.tutorial || (GameManager.instance.tutorial && resumeTutorial))
				{
						foreach(GameObject panel in UIPanels)
						{
								if(panel.name == "UI_GameOver")
								{
										panel.SetActive(true);
								}
						}
			
						// The branches cover every flag combination, so exactly one of panels 8,
						// 1, 0, 3 or 2 ends up active. Example: with FreeRevive bought and revive
						// and both gem flags false, panel 1 is shown and the score sequence
						// starts.
						if(!PlayerPrefs.HasKey("FreeRevive") && !canSkipRevive && !revive)
						{
								// The chosen panel is switched on before the loop and the loop
								// skips it, so it stays on whatever its prior state.
								gameOverPanels[8].SetActive(true);
				
								foreach(GameObject panel in gameOverPanels)
								{
										if(panel != gameOverPanels[8])
										{
												panel.SetActive(false);
										}
								}
						}
						else if(!canShowGem && !revive && !canGetGem)
						{
								gameOverPanels[1].SetActive(true);
				
								foreach(GameObject panel in gameOverPanels)
								{
										if(panel != gameOverPanels[1])
										{
												panel.SetActive(false);
										}
								}
								
								// The totals shown here are read from PlayerPrefs before any
								// level-up reward; CountUpCoin and CountUpGem later count these
								// same labels up.
								gameOverAssets[0].GetComponent<UILabel>().text = PlayerPrefs.GetInt("GemTotal").ToString();
								gameOverAssets[1].GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
						
								// Only this branch starts the score, coin and XP count.
								StartCoroutine(StartGameOverSequence());
						}
						else if(canShowGem && !revive && !canGetGem)
						{
								gameOverPanels[0].SetActive(true);
				
								foreach(GameObject panel in gameOverPanels)
								{
										if(panel != gameOverPanels[0])
										{
												panel.SetActive(false);
										}
								}
						}
						else if(canGetGem)
						{
								// canGetGem is tested before revive, so this panel wins when both
								// are set.
								gameOverPanels[3].SetActive(true);
                // Calls IAP_Manager's CachePrefs when this panel opens, as EnableStoreUI does for
                // the store.
                IAP_Manager.instance.CachePrefs();
				
								foreach(GameObject panel in gameOverPanels)
								{
										if(panel != gameOverPanels[3])
										{
												panel.SetActive(false);
										}
								}
						}
						else if(revive)
						{
								gameOverPanels[2].SetActive(true);
				
								foreach(GameObject panel in gameOverPanels)
								{
										if(panel != gameOverPanels[2])
										{
												panel.SetActive(false);
										}
								}
						}
				}
				else
				{
						// Started by name on GameManager, so it runs under GameManager's lifetime
						// and not this component's.
						GameManager.instance.StartCoroutine("ReviveTutorial");
				}
	}
	
	public void DisableGameOverUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_GameOver")
			{
				panel.SetActive(false);
			}
		}
	}
	
	public void EnableMainUI()
	{
			// Shows the main menu in its default state: mainUIPanels[0] on, [1] off, and every
			// mainUIAssets entry on except [3], which is switched off last.
			foreach(GameObject panel in UIPanels)
			{
					if(panel.name == "UI_Main")
					{
							panel.SetActive(true);
					}
			}
			
			if (!mainUIPanels[0].activeSelf) 
			{
					mainUIPanels[0].SetActive(true);
			}
			mainUIPanels[1].SetActive(false);
			
			foreach (GameObject asset in mainUIAssets)
			{
					if (asset != mainUIAssets[3])
					{
							asset.SetActive(true);
					}
			}
			mainUIAssets[3].SetActive(false);
	}
	
	public void DisableMainUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Main")
			{			
				panel.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Swaps the main menu's two subpanels, showing [1] and hiding [0]; EnableMainUI reverses this.
	/// </summary>
	public void EnableLocalizationUI()
	{
			mainUIPanels[1].SetActive(true);
			mainUIPanels[0].SetActive(false);
	}
	
	public void EnableTutorialUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Tutorial")
			{
				panel.SetActive(true);
			}
		}
	}
	
	public void DisableTutorialUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Tutorial")
			{			
				panel.SetActive(false);
			}
		}
	}
	
	public void EnableMenuUI()
	{
		// Showing UI_Menu and hiding an active UI_Main happen in the same pass over UIPanels.
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Menu")
			{
				panel.SetActive(true);
			}
			
			if(panel.name == "UI_Main" && panel.activeSelf == true)
			{
				panel.SetActive(false);
			}
		}
		
		//Sets UI for challenges
		ChallengesManager.instance.UpdateAbilities();
		// The ChallengesManager calls run in this fixed order after UI_Menu is active, and
		// DisableTutorialUI then hides the tutorial panel last.
		ChallengesManager.instance.UpdateArmorAndWeapons();
		ChallengesManager.instance.Initialize();
		ChallengesManager.instance.DetermineMenu();
		
		//Disable tutorial ui
		DisableTutorialUI();
	}
	
	public void DisableMenuUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Menu")
			{			
				panel.SetActive(false);
			}
		}
	}
	
	public void EnableAbilitiesUI()
	{
		// Rebuilds the ability screen from PlayerPrefs each time it opens: the ability set panel
		// and every ability particle are hidden, and the equipped ability's label gets ability13.
		// Each ability after Protection is reset to white with its button collider on. An ability
		// whose key exists gets an empty buy label and ability14 unless equipped; one without a
		// key gets store5 and its own locked description.
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Abilities")
			{
				panel.SetActive(true);
			}
		}
		
		//disable ability set panel if it's enabled
		abilitySetPanel.SetActive(false);
		
		//deactivate all ability particles
		foreach(GameObject particle in abilityParticles)
		{
			particle.SetActive(false);
		}
		
		//add "Current Ability" to the label of the equipped ability
		switch(PlayerPrefs.GetString("RageAbility"))
		{
		// An unknown RageAbility value matches no case, so no label gets the equipped text.
		case "Protection":
				ability[0].text = Localization.instance.Get("ability13");
				break;
				
		case "FrenziedBlade":
				ability[1].text = Localization.instance.Get("ability13");
				break;
				
		case "KingOfThieves":
				ability[2].text = Localization.instance.Get("ability13");
				break;
				
		case "SwiftRunner":
				ability[3].text = Localization.instance.Get("ability13");
				break;
				
		case "FavorOfGods":
			ability[4].text = Localization.instance.Get("ability13");
			break;

		case "Faedora":
				ability[5].text = Localization.instance.Get("ability13");
				break;
		}
		
		//enable ability button
		abilityButtons[1].GetComponent<Collider>().enabled = true;
		
		//buybanner blue background
		abilityButtons[1].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
		
		//buy now label color
		abilityLabels[0].GetComponent<UILabel>().color = Color.white;
		abilityLabels[1].GetComponent<UILabel>().color = Color.white;
		abilityLabels[2].GetComponent<UILabel>().color = Color.white;
		
		//ability level label color
		abilityLabels_Level[0].SetActive(false);
		
		//title label color
		abilityTitles[0].GetComponent<UILabel>().color = Color.white;
		
		//set ability label for unpurchased abilities only
		if(PlayerPrefs.GetString("RageAbility") != "Protection")
		{
				// Protection has no ownership key check and is treated as always available; its
				// label is ability14 unless it is the equipped ability.
				ability[0].text = Localization.instance.Get("ability14");
		}
		
		//color of ability text
		ability[1].color = Color.white;

		//set buy now label to nothing if ability is unlocked
		if(PlayerPrefs.HasKey("FrenziedBlade"))
		{
				// The equipped ability keeps the ability13 text set above, because the ability14
				// write below skips it.
				abilityBuyNowLabels[0].text = null;
			
				//set ability label for unpurchased abilities only
				if(PlayerPrefs.GetString("RageAbility") != "FrenziedBlade")
				{
						ability[1].text = Localization.instance.Get("ability14");
				}
		}
		else
		{
				// For an ability without its key, the description is replaced even when
				// RageAbility names it, so the equipped text does not survive on such an ability.
				abilityBuyNowLabels[0].text = Localization.instance.Get("store5");
				
				//change the description for locked abilities
				ability[1].text = Localization.instance.Get("ability20");
		}
		
		//enable ability button
		abilityButtons[2].GetComponent<Collider>().enabled = true;
		
		//buybanner blue background
		abilityButtons[2].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
		
		//buy now label color
		abilityLabels[3].GetComponent<UILabel>().color = Color.white;
		abilityLabels[4].GetComponent<UILabel>().color = Color.white;
		abilityLabels[5].GetComponent<UILabel>().color = Color.white;
		
		//ability level label color
		abilityLabels_Level[1].SetActive(false);
		
		//title label color
		abilityTitles[1].GetComponent<UILabel>().color = Color.white;
		
		//color of ability text
		ability[2].color = Color.white;

		//set buy now label to nothing if ability is unlocked
		if(PlayerPrefs.HasKey("KingOfThieves"))
		{
				abilityBuyNowLabels[1].text = null;
			
				//set ability label for unpurchased abilities only
				if(PlayerPrefs.GetString("RageAbility") != "KingOfThieves")
				{
						ability[2].text = Localization.instance.Get("ability14");
				}
		}
		else
		{
				abilityBuyNowLabels[1].text = Localization.instance.Get("store5");
				
				//change the description for locked abilities
				ability[2].text = Localization.instance.Get("ability21");
		}
		
		//enable ability button
		abilityButtons[3].GetComponent<Collider>().enabled = true;
		
		//buybanner blue background
		abilityButtons[3].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
		
		//buy now label color
		abilityLabels[6].GetComponent<UILabel>().color = Color.white;
		// SwiftRunner has two labels in abilityLabels, 6 and 7; the other abilities have two or
		// three.
		abilityLabels[7].GetComponent<UILabel>().color = Color.white;
		
		//ability level label color
		abilityLabels_Level[2].SetActive(false);		
		
		//title label color
		abilityTitles[2].GetComponent<UILabel>().color = Color.white;
		
		//color of text description
		ability[3].color = Color.white;

		//set buy now label to nothing if ability is unlocked
		if(PlayerPrefs.HasKey("SwiftRunner"))
		{
				abilityBuyNowLabels[2].text = null;
			
				//set ability label for unpurchased abilities only
				if(PlayerPrefs.GetString("RageAbility") != "SwiftRunner")
				{
						ability[3].text = Localization.instance.Get("ability14");
				}
		}
		else
		{
				//change the description for locked abilities
				ability[3].text = Localization.instance.Get("ability22");
				
				abilityBuyNowLabels[2].text = Localization.instance.Get("store5");
		}
		
		//enable ability button
		abilityButtons[4].GetComponent<Collider>().enabled = true;
		
		//buybanner blue background
		abilityButtons[4].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
		
		//buy now label color
		abilityLabels[8].GetComponent<UILabel>().color = Color.white;
		abilityLabels[9].GetComponent<UILabel>().color = Color.white;
		abilityLabels[10].GetComponent<UILabel>().color = Color.white;
		
		//ability level label color
		abilityLabels_Level[3].SetActive(false);		
		
		//title label color
		abilityTitles[3].GetComponent<UILabel>().color = Color.white;
		
		//color of text description
		ability[4].color = Color.white;

		//set buy now label to nothing if ability is unlocked
		if(PlayerPrefs.HasKey("FavorOfGods"))
		{
				abilityBuyNowLabels[3].text = null;
			
				//set ability label for unpurchased abilities only
				if(PlayerPrefs.GetString("RageAbility") != "FavorOfGods")
				{
						ability[4].text = Localization.instance.Get("ability14");
				}
		}
		else
		{
				abilityBuyNowLabels[3].text = Localization.instance.Get("store5");
				
				//change the description for locked abilities
				ability[4].text = Localization.instance.Get("ability23");
		}
		
		//enable ability button
		abilityButtons[5].GetComponent<Collider>().enabled = true;
		
		//buybanner blue background
		abilityButtons[5].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
		
		//buy now label color
		abilityLabels[11].GetComponent<UILabel>().color = Color.white;
		abilityLabels[12].GetComponent<UILabel>().color = Color.white;
		
		//ability level label color
		abilityLabels_Level[4].SetActive(false);
		
		//title label color
		abilityTitles[4].GetComponent<UILabel>().color = Color.white;
		
		//color of text description
		ability[5].color = Color.white;

		//set buy now label to nothing if ability is unlocked
		if(PlayerPrefs.HasKey("Faedora"))
		{
				// Faedora is the last block. Description colours are reset only for ability[1]
				// through ability[5]; ability[0] keeps its colour.
				abilityBuyNowLabels[4].text = null;
			
				//set ability label for unpurchased abilities only
				if(PlayerPrefs.GetString("RageAbility") != "Faedora")
				{
						ability[5].text = Localization.instance.Get("ability14");
				}
		}
		else
		{
				//change the description for locked abilities
				ability[5].text = Localization.instance.Get("ability24");
				
				abilityBuyNowLabels[4].text = Localization.instance.Get("store5");
		}
	}
		
	public void DisableAbilitiesUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Abilities")
			{			
				panel.SetActive(false);
			}
		}
	}

	public void EnableStoreUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Store")
			{
				panel.SetActive(true);
			}
		}
		
		//If promotion is active
		if(IAP_Manager.instance.IsPromotionActive())
		{
				// IsPromotionActive decides, each time the store opens, whether ActivatePromotion
				// is called with true or false.
				IAP_Manager.instance.ActivatePromotion(true);
		}
		else
		{
				IAP_Manager.instance.ActivatePromotion(false);
		}
		
		IAP_Manager.instance.CachePrefs();
		
		// The same pattern follows for FirstPurchase, FreeRevive, VIP and DoubleCoins, using
		// buttons and labels 0-3: an item whose key exists gets its button disabled and shows
		// store62, one without shows store5. This method never re-enables a button, so one
		// disabled here stays disabled.
		if(PlayerPrefs.HasKey("FirstPurchase"))
		{
			IAP_Manager.instance.buttons[0].enabled = false;
			IAP_Manager.instance.purchaseLabels[0].text = Localization.instance.Get("store62");	
		}
		else
		{
				IAP_Manager.instance.purchaseLabels[0].text = Localization.instance.Get("store5");
		}
		
		if(PlayerPrefs.HasKey("FreeRevive"))
		{
			IAP_Manager.instance.buttons[1].enabled = false;
			IAP_Manager.instance.purchaseLabels[1].text = Localization.instance.Get("store62");	
		}
		else
		{
				IAP_Manager.instance.purchaseLabels[1].text = Localization.instance.Get("store5");
		}
		
		if(PlayerPrefs.HasKey("VIP"))
		{
			IAP_Manager.instance.buttons[2].enabled = false;
			IAP_Manager.instance.purchaseLabels[2].text = Localization.instance.Get("store62");	
		}
		else
		{
				IAP_Manager.instance.purchaseLabels[2].text = Localization.instance.Get("store5");
		}
		
		if(PlayerPrefs.HasKey("DoubleCoins"))
		{
			IAP_Manager.instance.buttons[3].enabled = false;
			IAP_Manager.instance.purchaseLabels[3].text = Localization.instance.Get("store62");	
		}
		else
		{
				IAP_Manager.instance.purchaseLabels[3].text = Localization.instance.Get("store5");
		}		
	}
	
	public void DisableStoreUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Store")
			{			
				panel.SetActive(false);
			}
		}
	}
	
	public void EnableTournamentsUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Tournaments")
			{			
				panel.SetActive(true);
			}
		}
	}
	
	public void DisableTournamentsUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Tournaments")
			{			
				panel.SetActive(false);
			}
		}
	}
	
	public void EnableArmorUI()
	{

		// All armor-screen setup runs inside the loop, once for each panel named UI_Armor.
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Armor")
			{			
				panel.SetActive(true);
				
				//hide "Spend _ coins to unlock"
				locks[0].SetActive(false);
				
				//disable armor particle (in case we re-enter from an upgradable armor)
				armorParticle.SetActive(false);

				// Label 0 gets the armor name, label 1 the weapon17 text, and labels 2 and 3 two
				// numbers chosen from the armor index and its saved level.
				if (GameManager.instance.activePlayer == "Sting")
				{
					//change armor upgrade text to weapon upgrade text (since we are swapping over)
					armorLabels[1].GetComponent<UILabel>().text = Localization.instance.Get("weapon17");

					// Sting values: armor 0 gives 1/0 with no level key or level 0, 1/1 at level 1
					// and 2/1 at level 2. Armor 1 gives 3/1 without a key, 3/2 at 1 and 4/2 at 2.
					// Armor 2 gives 5/2, 5/3 and 6/3. A saved level with no case leaves labels 2
					// and 3 as they were.
					switch (PlayerPrefs.GetInt("CurrentArmor_Sting"))
					{
							case 0://tux armor currently equipped

							//change the armor name to show it
							armorLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("armor15");

							//show "Upgrade with _ levels"
							if (!PlayerPrefs.HasKey("Armor0Level_Sting")) //if this player pref does not exist, show the first upgrade values (first armor should be free to upgrade)
							{
									armorLabels[2].GetComponent<UILabel>().text = "1";
									armorLabels[3].GetComponent<UILabel>().text = "0";
							} 
							else 
							{
									switch(PlayerPrefs.GetInt("Armor0Level_Sting"))
									{
											case 0: armorLabels[2].GetComponent<UILabel>().text = "1";
											armorLabels[3].GetComponent<UILabel>().text = "0";
											break;

											case 1: armorLabels[2].GetComponent<UILabel>().text = "1";
											armorLabels[3].GetComponent<UILabel>().text = "1";
											break;

											case 2: armorLabels[2].GetComponent<UILabel>().text = "2";
											armorLabels[3].GetComponent<UILabel>().text = "1";
											break;
									}
							}
									break;

							case 1:
									armorLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("armor16");

									if (!PlayerPrefs.HasKey("Armor1Level_Sting"))
									{
											armorLabels[2].GetComponent<UILabel>().text = "3";
											armorLabels[3].GetComponent<UILabel>().text = "1";
									}
							else
							{
									switch(PlayerPrefs.GetInt("Armor1Level_Sting"))
									{
											case 1: 
											armorLabels[2].GetComponent<UILabel>().text = "3";
											armorLabels[3].GetComponent<UILabel>().text = "2";
											break;
											
											case 2: 
											armorLabels[2].GetComponent<UILabel>().text = "4";
											armorLabels[3].GetComponent<UILabel>().text = "2";
											break;
									}
							}  										
									break;

							case 2:
									armorLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("armor17");
									if (!PlayerPrefs.HasKey("Armor2Level_Sting"))
									{
											armorLabels[2].GetComponent<UILabel>().text = "5";
											armorLabels[3].GetComponent<UILabel>().text = "2";
									}
							else 
							{
									switch(PlayerPrefs.GetInt("Armor2Level_Sting"))
									{
											case 1: 
											armorLabels[2].GetComponent<UILabel>().text = "5";
											armorLabels[3].GetComponent<UILabel>().text = "3";
											break;
											
											case 2: 
											armorLabels[2].GetComponent<UILabel>().text = "6";
											armorLabels[3].GetComponent<UILabel>().text = "3";
											break;
									}
							}  										
									break;
					}
				}
				else if (GameManager.instance.activePlayer == "Lioness")
				{
					armorLabels[1].GetComponent<UILabel>().text = Localization.instance.Get("weapon17");

					// Lioness uses the same numbers, but armor 0 has no case for a saved level of
					// 0, so that value leaves labels 2 and 3 unchanged.
					switch (PlayerPrefs.GetInt("CurrentArmor_Lioness"))
					{
							case 0://tux armor currently equipped
							//change the armor name to show it
							armorLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("armor1");

									//show "Upgrade with _ levels"
									if (!PlayerPrefs.HasKey("Armor0Level_Lioness")) //if this player pref does not exist, show the first upgrade values (first armor should be free to upgrade)
									{
											armorLabels[2].GetComponent<UILabel>().text = "1";
											armorLabels[3].GetComponent<UILabel>().text = "0";
									} 
									else 
									{
											switch(PlayerPrefs.GetInt("Armor0Level_Lioness"))
											{
													case 1:
													armorLabels[2].GetComponent<UILabel>().text = "1";
													armorLabels[3].GetComponent<UILabel>().text = "1";
													break;

													case 2:
													armorLabels[2].GetComponent<UILabel>().text = "2";
													armorLabels[3].GetComponent<UILabel>().text = "1";
													break;
											}
									}
					break;
							
							case 1:
							armorLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("armor6");
									
							if (!PlayerPrefs.HasKey("Armor1Level_Lioness"))
							{
									armorLabels[2].GetComponent<UILabel>().text = "3";
									armorLabels[3].GetComponent<UILabel>().text = "1";
							}
							else
							{
									switch(PlayerPrefs.GetInt("Armor1Level_Lioness"))
									{
											case 1: 
											armorLabels[2].GetComponent<UILabel>().text = "3";
											armorLabels[3].GetComponent<UILabel>().text = "2";
											break;
											
											case 2: 
											armorLabels[2].GetComponent<UILabel>().text = "4";
											armorLabels[3].GetComponent<UILabel>().text = "2";
											break;
									}
							}  															

							break;

							case 2:

							armorLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("armor7");

							if (!PlayerPrefs.HasKey("Armor2Level_Lioness"))
							{
									armorLabels[2].GetComponent<UILabel>().text = "5";
									armorLabels[3].GetComponent<UILabel>().text = "2";
							}
							else 
							{
									switch(PlayerPrefs.GetInt("Armor2Level_Lioness"))
									{
											case 1: 
											armorLabels[2].GetComponent<UILabel>().text = "5";
											armorLabels[3].GetComponent<UILabel>().text = "3";
											break;
											
											case 2: 
											armorLabels[2].GetComponent<UILabel>().text = "6";
											armorLabels[3].GetComponent<UILabel>().text = "3";
											break;
									}
							}  															
							break;
					}
				}
			}
		}
	}
		
	
	public void DisableArmorUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Armor")
			{			
				panel.SetActive(false);
			}
		}
	}
	
	public void EnableStatsUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Stats")
			{
				panel.SetActive(true);
			}
		}
	}
	
	public void DisableStatsUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Stats")
			{			
				panel.SetActive(false);
			}
		}
	}
	
	public void EnableWeaponsUI()
	{
		// The particle is hidden before the panel appears, in case it was left on.
		weaponParticle.SetActive(false);

		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Weapons")
			{
				panel.SetActive(true);
			}
	
			//if weapon is equipped, set text to Equipped
			if(PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == weaponCount)
			{
				// This check sits inside the panel loop and repeats for each panel. Example:
				// weaponCount 2 for Sting needs CurrentWeapon_Sting == 2 and a Weapon2_Sting key.
				// Nothing here resets the label when the test fails.
				if(PlayerPrefs.HasKey("Weapon" + weaponCount + "_" + GameManager.instance.activePlayer))
				{
						// The text is a fixed English string, not a Localization lookup.
						weaponLabelLevel.GetComponent<UILabel>().text = "Equipped";
				}
			}
		}				
	}
	
	public void DisableWeaponsUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Weapons")
			{
				panel.SetActive(false);
			}
		}
	}
	
	public void EnableOptionsUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Options")
			{
				panel.SetActive(true);
			}
		}	
	}
	
	public void DisableOptionsUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Options")
			{
				panel.SetActive(false);
			}
		}	
	}
	
	public void EnablePauseUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Pause")
			{
				panel.SetActive(true);
			}
		}
				
		// Only pauseUIPanel[0] is left on, even if another pause subpanel was open when the game
		// was last paused.
		foreach(GameObject panel in pauseUIPanel)
		{
			if(panel != pauseUIPanel[0])
			{
				panel.SetActive(false);
			}
		}
		
		pauseUIPanel[0].SetActive(true);
	}
	
	public void DisablePauseUI(bool backToMenu)
	{
				foreach(GameObject panel in UIPanels)
				{
						if(panel.name == "UI_Pause")
						{
								panel.SetActive(false);
						}
				}
	}
	
	public void EnableChallengesUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Challenges")
			{
				panel.SetActive(true);
			}
		}
	}
	
	public void DisableChallengesUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Challenges")
			{			
				panel.SetActive(false);
			}
		}
	}
	
	public void EnableCharactersUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Characters")
			{
				panel.SetActive(true);
			}
		}
		
		//if player gets to level 10 but has yet to finish the tutorial, set the game to unlock both characters
		if(XPManager.instance.level == 10)
		{
				// Runs only at exactly level 10. If one character's key exists and the other's
				// does not, the missing one is written with its level set to 1. With neither key
				// present, nothing is written.
				if(PlayerPrefs.HasKey("Sting"))
				{
						if(!PlayerPrefs.HasKey("Lioness"))
						{
								PlayerPrefs.SetInt("Lioness", 1);
								PlayerPrefs.SetInt("Level_Lioness", 1);
						}
				}
				else if(PlayerPrefs.HasKey("Lioness") && !PlayerPrefs.HasKey("Sting"))
				{
						PlayerPrefs.SetInt("Sting", 1);
						PlayerPrefs.SetInt("Level_Sting", 1);
				}
		}
	}
	
	public void DisableCharactersUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_Characters")
			{			
				panel.SetActive(false);
			}
		}
	}
	
	public void EnableNewGameUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_NewGame")
			{
				panel.SetActive(true);
			}
		}
	}
	
	public void DisableNewGameUI()
	{
		foreach(GameObject panel in UIPanels)
		{
			if(panel.name == "UI_NewGame")
			{			
				panel.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Slides the game-over panel from its end marker to its start marker. lerpDuration is 1, so
	/// progress equals elapsed seconds.
	/// </summary>
	public IEnumerator RaiseGameOverUI()
	{
  // The marker positions are read on every frame, so moving a marker during the slide changes the
  // path.
  float lerpDuration = 1f;
  float t = 0f;
  while (t < 1f)
  {
			float progress = t / lerpDuration;
			panelGameOver.position = Vector3.Lerp(gameOverEndPosition.position, gameOverStartPosition.position, progress); 
			yield return null;  
			t += Time.deltaTime;
		}
  // The last frame's progress is below 1, so the final position is set explicitly.
  panelGameOver.position = gameOverStartPosition.position;
	}
	
	public IEnumerator LowerGameOverUI()
	{
  // Mirror of RaiseGameOverUI, from the start marker to the end marker over 1 second.
  float lerpDuration = 1f;
  float t = 0f;
  while (t < 1f)
  {
			float progress = t / lerpDuration;
			panelGameOver.position = Vector3.Lerp(gameOverStartPosition.position, gameOverEndPosition.position, progress); 
			yield return null;  
			t += Time.deltaTime;
		}
  panelGameOver.position = gameOverEndPosition.position;
	}
	
	public IEnumerator LowerLevelUp()
	{
			// Both slides work from the panel's current localPosition, so LowerLevelUp followed by
			// RaiseLevelUp returns it to where it began only if nothing else moves it in between.
			Vector3 levelUpStartPos = panelLevelUp.localPosition;
			Vector3 levelUpEndPos = panelLevelUp.localPosition - new Vector3(0f, 300f, 0f);
			
			panelLevelUp.gameObject.SetActive(true);

			// Label choice: index 1 after Nimus is defeated outside nightmare mode, index 2 in
			// nightmare mode on the Boss_End piece, and index 0 otherwise. In nightmare mode off
			// Boss_End at level 10 or higher, the coroutine ends here with the panel active and
			// unmoved, and RaiseLevelUp is not started.
			if(NimusBattleManager.instance.nimusDefeated && !GameManager.instance.nightmareMode)
			{
					levelUpLabels[1].enabled = true;
					levelUpLabels[0].enabled = false;
					levelUpLabels[2].enabled = false;
			}
			else if(GameManager.instance.nightmareMode && Player_Controller.instance.current_piece.name == "Boss_End")
			{
					levelUpLabels[2].enabled = true;
					levelUpLabels[0].enabled = false;
					levelUpLabels[1].enabled = false;
			}
			else if(GameManager.instance.nightmareMode && Player_Controller.instance.current_piece.name != "Boss_End" && XPManager.instance.level >= 10)
			{
					yield break;
			}
			else if(GameManager.instance.nightmareMode && Player_Controller.instance.current_piece.name != "Boss_End" && XPManager.instance.level < 10)
			{
					levelUpLabels[0].enabled = true;
					levelUpLabels[1].enabled = false;
					levelUpLabels[2].enabled = false;
			}
			else
			{
					levelUpLabels[0].enabled = true;
					levelUpLabels[1].enabled = false;
					levelUpLabels[2].enabled = false;
			}
			
			// Half a second of travel for 300 units, so the panel moves about 600 units per
			// second.
			float lerpDuration = 0.5f;
			float t = 0f;
	// This loop runs until t reaches lerpDuration (0.5 s), unlike the game-over slides that compare t
	// with 1.
	while (t < lerpDuration)
	{
		float progress = t / lerpDuration;
		panelLevelUp.localPosition = Vector3.Lerp(levelUpStartPos, levelUpEndPos, progress); 
		yield return null;  
		t += Time.deltaTime;
	}
	panelLevelUp.localPosition = levelUpEndPos;
	
	// The panel stays lowered for 2 seconds, then RaiseLevelUp slides it back up and hides it
	// after 3 more seconds.
	yield return new WaitForSeconds(2f);
	StartCoroutine("RaiseLevelUp");
	}
	
	public IEnumerator RaiseLevelUp()
	{
			// Moves the panel up 300 units from wherever it is now over 0.5 seconds.
			Vector3 levelUpStartPos = panelLevelUp.localPosition;
			Vector3 levelUpEndPos = panelLevelUp.localPosition + new Vector3(0f, 300f, 0f);
			
			float lerpDuration = 0.5f;
			float t = 0f;
	while (t < lerpDuration)
	{
		float progress = t / lerpDuration;
		panelLevelUp.localPosition = Vector3.Lerp(levelUpStartPos, levelUpEndPos, progress); 
		yield return null;  
		t += Time.deltaTime;
	}
	panelLevelUp.localPosition = levelUpEndPos;
	
	yield return new WaitForSeconds(3f);
	panelLevelUp.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Advances to the next tutorial step. Each call increments tutorialCount first, so the n-th
	/// call picks case n, and counts above 9 match no case. Steps map to tutorialObjects as 1→0,
	/// 2→1, 3→2, 4→3, 5→5, 6 and 7→6, 8→8 and 9→9. Most steps show one object, aim the fade fields
	/// at its children, fade in, wait and fade out.
	/// </summary>
	public IEnumerator EnableTutorialObjects()
	{
		tutorialCount++;
		
		switch(tutorialCount)
		{
			case 1:
				foreach(GameObject tut in tutorialObjects)
				{
					if(tut != tutorialObjects[0])
					{
						tut.SetActive(false);
					}
				}
			
				tutorialObjects[0].SetActive(true);
			
				//assign fade objects
				fadeObject1 = tutorialObjects[0].transform.GetChild(0).gameObject;
				fadeObject2 = tutorialObjects[0].transform.GetChild(1).gameObject;
				fadeObject3 = tutorialObjects[0].transform.GetChild(2).gameObject;
				
				// FadeInUI takes 1 second, so the 2 second wait lets it finish before FadeOutUI
				// starts. Both are started by name and read the fade fields set just above.
				StartCoroutine("FadeInUI");
			
				yield return new WaitForSeconds(2f);
			
				StartCoroutine("FadeOutUI");
			break;
		
			case 2:
				foreach(GameObject tut in tutorialObjects)
				{
					if(tut != tutorialObjects[1])
					{
						tut.SetActive(false);
					}
				}
			
				tutorialObjects[1].SetActive(true);
			
				fadeObject1 = tutorialObjects[1].transform.GetChild(0).gameObject;
				fadeObject2 = tutorialObjects[1].transform.GetChild(1).gameObject;
				fadeObject3 = tutorialObjects[1].transform.GetChild(2).gameObject;
			
				StartCoroutine("FadeInUI");
			
				yield return new WaitForSeconds(2f);
			
				StartCoroutine("FadeOutUI");
			break;
		
			case 3:			
				foreach(GameObject tut in tutorialObjects)
				{
					if(tut != tutorialObjects[2])
					{
						tut.SetActive(false);
					}
				}
			
				tutorialObjects[2].SetActive(true);
			
				fadeObject1 = tutorialObjects[2].transform.GetChild(0).gameObject;
				fadeObject2 = tutorialObjects[2].transform.GetChild(1).gameObject;
				fadeObject3 = tutorialObjects[2].transform.GetChild(2).gameObject;
			
				StartCoroutine("FadeInUI");
			
				yield return new WaitForSeconds(2f);

				StartCoroutine("FadeOutUI");
			break;
			
			case 4:
				foreach(GameObject tut in tutorialObjects)
				{
					if(tut != tutorialObjects[3])
					{
						tut.SetActive(false);
					}
				}

				tutorialObjects[3].SetActive(true);
			
				fadeObject1 = tutorialObjects[3].transform.GetChild(0).gameObject;
				fadeObject2 = tutorialObjects[3].transform.GetChild(1).gameObject;
				// Step 4's third target is a grandchild with a Renderer, which is why FadeInUI and
				// FadeOutUI fade its material colour when tutorialCount is 4. This step waits 3
				// seconds instead of 2.
				fadeObject3 = tutorialObjects[3].transform.GetChild(2).gameObject.transform.GetChild(0).gameObject;
			
				StartCoroutine("FadeInUI");
			
				yield return new WaitForSeconds(3f);
			
				StartCoroutine("FadeOutUI");
			break;
			
			case 5:
					foreach(GameObject tut in tutorialObjects)
					{
							if(tut != tutorialObjects[5])
							{
									tut.SetActive(false);
							}
					}
					
					tutorialObjects[5].SetActive(true);
					// Step 5 has no fade; it slows the game to 0.0001 of normal speed, and
					// ShowFirstAttackTutorial sets the speed back to 1.
					Time.timeScale = 0.0001f;
			break;
			
			case 6:
					foreach(GameObject tut in tutorialObjects)
					{
							if(tut != tutorialObjects[6])
							{
									tut.SetActive(false);
							}
					}
					
					tutorialObjects[6].SetActive(true);
					
					fadeObject1 = tutorialObjects[6].transform.GetChild(0).gameObject;
					// Steps 6 and 7 reuse tutorialObjects[6] with different text, scaled by
					// language: 40 for English, 20 for Japanese, Chinese, HongKong and Taiwan, and
					// 30 for the rest.
					fadeObject1.GetComponent<UILabel>().text = Localization.instance.Get("tutorial8");
			
					if(Localization.instance.currentLanguage == "English")
					{
							fadeObject1.transform.localScale = new Vector3(40f, 40f, 1f);
					}
					else if(Localization.instance.currentLanguage == "Japanese" || Localization.instance.currentLanguage == "Chinese" || Localization.instance.currentLanguage == "HongKong" || Localization.instance.currentLanguage == "Taiwan")
					{
							fadeObject1.transform.localScale = new Vector3(20f, 20f, 1f);
					}
					else
					{
							fadeObject1.transform.localScale = new Vector3(30f, 30f, 1f);
					}

					fadeObject2 = tutorialObjects[6].transform.GetChild(1).gameObject;
					fadeObject3 = tutorialObjects[6].transform.GetChild(2).gameObject;
			
					StartCoroutine("FadeInUI");
			
					yield return new WaitForSeconds(2f);
			
					StartCoroutine("FadeOutUI");
			break;
			
			case 7:
					foreach(GameObject tut in tutorialObjects)
					{
							if(tut != tutorialObjects[6])
							{
									tut.SetActive(false);
							}
					}
					
					tutorialObjects[6].SetActive(true);
					
					fadeObject1 = tutorialObjects[6].transform.GetChild(0).gameObject;
					fadeObject1.GetComponent<UILabel>().text = Localization.instance.Get("tutorial10");
			
					if(Localization.instance.currentLanguage == "English")
					{
							fadeObject1.transform.localScale = new Vector3(40f, 40f, 1f);
					}
					else if(Localization.instance.currentLanguage == "Japanese" || Localization.instance.currentLanguage == "Chinese" || Localization.instance.currentLanguage == "HongKong" || Localization.instance.currentLanguage == "Taiwan")
					{
							fadeObject1.transform.localScale = new Vector3(20f, 20f, 1f);
					}
					else
					{
							fadeObject1.transform.localScale = new Vector3(30f, 30f, 1f);
					}
			
					fadeObject2 = tutorialObjects[6].transform.GetChild(1).gameObject;
					fadeObject3 = tutorialObjects[6].transform.GetChild(2).gameObject;

					StartCoroutine("FadeInUI");

					yield return new WaitForSeconds(2f);
					
					StartCoroutine("FadeOutUI");
			break;
			
			case 8:
				foreach(GameObject tut in tutorialObjects)
				{
					if(tut != tutorialObjects[8])
					{
						tut.SetActive(false);
					}
				}

				tutorialObjects[8].SetActive(true);
			
				fadeObject1 = tutorialObjects[8].transform.GetChild(0).gameObject;
				fadeObject2 = tutorialObjects[8].transform.GetChild(1).gameObject;
				fadeObject3 = tutorialObjects[8].transform.GetChild(2).gameObject;	
			
				StartCoroutine("FadeInUI");
			
				yield return new WaitForSeconds(2f);
			
				StartCoroutine("FadeOutUI");
			
			break;
			
			case 9:
				foreach(GameObject tut in tutorialObjects)
				{
					if(tut != tutorialObjects[9])
					{
						tut.SetActive(false);
					}
				}

				tutorialObjects[9].SetActive(true);
			
				fadeObject1 = tutorialObjects[9].transform.GetChild(0).gameObject;
				fadeObject2 = tutorialObjects[9].transform.GetChild(1).gameObject;
				// Step 9 fades only two objects; FadeInUI and FadeOutUI skip a null fadeObject3.
				fadeObject3 = null;
					
				StartCoroutine("FadeInUI");
			
				yield return new WaitForSeconds(2f);
			
				StartCoroutine("FadeOutUI");
				// Saving the Tutorial key and clearing GameManager.tutorial ends the tutorial. Fog
				// returns and the tutorial panel is hidden 3 seconds after the fade-out begins.
				PlayerPrefs.SetString("Tutorial", "Tutorial");
				GameManager.instance.tutorial = false;
				yield return new WaitForSeconds(3f);
				RenderSettings.fog = true;
				DisableTutorialUI();
			break;
		}
	}
	
	IEnumerator ShowFirstAttackTutorial()
	{
			// Restores normal speed after step 5, hides object 5 and replays step 6's text,
			// scaling and fade on object 6. tutorialCount is not changed here.
			Time.timeScale = 1f;
			tutorialObjects[5].SetActive(false);
			tutorialObjects[6].SetActive(true);
			
			fadeObject1 = tutorialObjects[6].transform.GetChild(0).gameObject;
			fadeObject1.GetComponent<UILabel>().text = Localization.instance.Get("tutorial8");
			
			if(Localization.instance.currentLanguage == "English")
			{
					fadeObject1.transform.localScale = new Vector3(40f, 40f, 1f);
			}
			else if(Localization.instance.currentLanguage == "Japanese" || Localization.instance.currentLanguage == "Chinese" || Localization.instance.currentLanguage == "HongKong" || Localization.instance.currentLanguage == "Taiwan")
			{
					fadeObject1.transform.localScale = new Vector3(20f, 20f, 1f);
			}
			else
			{
					fadeObject1.transform.localScale = new Vector3(30f, 30f, 1f);
			}

			fadeObject2 = tutorialObjects[6].transform.GetChild(1).gameObject;
			fadeObject3 = tutorialObjects[6].transform.GetChild(2).gameObject;
			
			StartCoroutine("FadeInUI");
			
			yield return new WaitForSeconds(2f);
			
			StartCoroutine("FadeOutUI");
	}
	
	IEnumerator FadeOutUI()
	{
  // Fades the targets from white to transparent over 1 second. The end colour keeps each target's
  // current RGB with alpha 0 and is rebuilt every frame, so alpha falls as 1 - t while white
  // targets stay white. The loop has no final assignment, so alpha ends at the last frame's value,
  // just above 0.
  float lerpDuration = 1f;
  float t = 0f;
  while (t < lerpDuration)
  {
      startColor = Color.white;
      endColor = new Color(fadeObject1.GetComponent<UILabel>().color.r, 
          fadeObject1.GetComponent<UILabel>().color.g, 
          fadeObject1.GetComponent<UILabel>().color.b, 0f);
      
    	if(fadeObject2 != null)
    	{ 
    		endColor2 = new Color(fadeObject2.GetComponent<UISprite>().color.r, 
      fadeObject2.GetComponent<UISprite>().color.g, 
      fadeObject2.GetComponent<UISprite>().color.b, 0f);
		    fadeObject2.GetComponent<UISprite>().color = Color.Lerp(startColor, endColor2, (t / lerpDuration));
			}

			if(fadeObject3 != null)
			{
					// Step 4's third target has a Renderer, so its material colour is faded
					// instead of a UISprite.
					if(tutorialCount != 4)
					{
							endColor3 = new Color(fadeObject3.GetComponent<UISprite>().color.r, 
									fadeObject3.GetComponent<UISprite>().color.g, 
									fadeObject3.GetComponent<UISprite>().color.b, 0f);
							fadeObject3.GetComponent<UISprite>().color = Color.Lerp(startColor, endColor3, (t / lerpDuration));
					}

    		else
    		{
    			endColor3 = new Color(fadeObject3.GetComponent<Renderer>().material.color.r, 
    			fadeObject3.GetComponent<Renderer>().material.color.g, 
    			fadeObject3.GetComponent<Renderer>().material.color.b, 0f);
				fadeObject3.GetComponent<Renderer>().material.color = Color.Lerp(startColor, endColor3, (t / lerpDuration));
			}
		}

		// fadeObject1 has no null check, so it must be set before the fade starts.
		fadeObject1.GetComponent<UILabel>().color = Color.Lerp(startColor, endColor, (t / lerpDuration));
      
      yield return null;
		t += Time.deltaTime;
	}
}
	
	IEnumerator FadeInUI()
	{
  // Reverse of FadeOutUI: alpha rises as t from 0 toward 1 over 1 second, starting from each
  // target's current RGB, and likewise stops just short of the final value.
  float lerpDuration = 1f;
  float t = 0f;
  while (t < lerpDuration)
  {
      endColor = Color.white;
      startColor = new Color(fadeObject1.GetComponent<UILabel>().color.r, 
          fadeObject1.GetComponent<UILabel>().color.g, 
          fadeObject1.GetComponent<UILabel>().color.b, 0f);
          
    	if(fadeObject2 != null)
    	{ 
    		startColor2 = new Color(fadeObject2.GetComponent<UISprite>().color.r, 
    		fadeObject2.GetComponent<UISprite>().color.g, 
    		fadeObject2.GetComponent<UISprite>().color.b, 0f);
    		fadeObject2.GetComponent<UISprite>().color = Color.Lerp(startColor2, endColor, (t / lerpDuration));
			}

			if(fadeObject3 != null)
			{
					if(tutorialCount != 4)
					{
							startColor3 = new Color(fadeObject3.GetComponent<UISprite>().color.r, 
							fadeObject3.GetComponent<UISprite>().color.g, 
							fadeObject3.GetComponent<UISprite>().color.b, 0f);
							fadeObject3.GetComponent<UISprite>().color = Color.Lerp(startColor3, endColor, (t / lerpDuration));
					}

    		else
    		{	
    		startColor3 = new Color(fadeObject3.GetComponent<Renderer>().material.color.r, 
    		fadeObject3.GetComponent<Renderer>().material.color.g, 
    		fadeObject3.GetComponent<Renderer>().material.color.b, 0f);
    		fadeObject3.GetComponent<Renderer>().material.color = Color.Lerp(startColor3, endColor, (t / lerpDuration));
			}
		}
	
		fadeObject1.GetComponent<UILabel>().color = Color.Lerp(startColor, endColor, (t / lerpDuration));
		yield return null;
		t += Time.deltaTime;
	}
}
	
	public void Options()
	{
		// The checkbox mirrors GameManager.tutorial each time the options screen is filled.
		if(GameManager.instance.tutorial)
		{
			checkBox.isChecked = true;
		}
		else
		{
			checkBox.isChecked = false;
		}
		
		//Sensitivity
		if(PlayerPrefs.HasKey("Sensitivity"))
		{
				// Without a saved Sensitivity the slider keeps its current value, while music and
				// sound fall back to 1.
				optionSliders[0].sliderValue = PlayerPrefs.GetFloat("Sensitivity");
		}
		
		//Music Volume
		if(PlayerPrefs.HasKey("MusicVolume"))
		{					
				optionSliders[1].sliderValue = PlayerPrefs.GetFloat("MusicVolume");
		}
		else
		{
				optionSliders[1].sliderValue = 1f;
		}
		
		//Sound Volume
		if(PlayerPrefs.HasKey("SoundVolume"))
		{		
				optionSliders[2].sliderValue = PlayerPrefs.GetFloat("SoundVolume");
		}
		else
		{
				optionSliders[2].sliderValue = 1f;
		}
	}
	
	public void Stats()
	{						
				//High Score
				if(PlayerPrefs.HasKey("Score"))
				{
						// The best score is read from PlayerPrefs; the other totals come from
						// StatsManager.
						statLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("stat2") + " " + PlayerPrefs.GetInt("Score");
				}
				else
				{
						statLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("stat2") + " 0";
				}
				statLabels[1].GetComponent<UILabel>().text = Localization.instance.Get("stat3") + " " + StatsManager.instance.mostCoins;
				statLabels[2].GetComponent<UILabel>().text = Localization.instance.Get("stat4") + " " + StatsManager.instance.mostKills;
				
				statLabels[3].GetComponent<UILabel>().text = Localization.instance.Get("stat6") + " " + StatsManager.instance.totalGames;
				statLabels[4].GetComponent<UILabel>().text = Localization.instance.Get("stat7") + " " + StatsManager.instance.totalCoins;
				statLabels[5].GetComponent<UILabel>().text = Localization.instance.Get("stat8") + " " + StatsManager.instance.totalKills;
				
				// Level shows 1 when the active character has no saved level.
				if(PlayerPrefs.HasKey("Level_" + GameManager.instance.activePlayer))
				{
						statLabels[6].GetComponent<UILabel>().text = Localization.instance.Get("stat11") + " " + PlayerPrefs.GetInt("Level_" + GameManager.instance.activePlayer);
				}
				else
				{
						statLabels[6].GetComponent<UILabel>().text = Localization.instance.Get("stat11") + " 1";
				}
						
				if(PlayerPrefs.HasKey("Experience_" + GameManager.instance.activePlayer))
				{
						statLabels[7].GetComponent<UISlider>().sliderValue = PlayerPrefs.GetFloat("Experience_" + GameManager.instance.activePlayer);
						// Experience is stored as a 0-1 fraction. For example, 0.456 becomes
						// RoundToInt(45.6) = 46, and the label reads 46%.
						int percent = Mathf.RoundToInt(PlayerPrefs.GetFloat("Experience_" + GameManager.instance.activePlayer) * 100);
						statLabels[8].GetComponent<UILabel>().text = percent.ToString() +"%";
				}
				else
				{
						statLabels[7].GetComponent<UISlider>().sliderValue = 0;
						statLabels[8].GetComponent<UILabel>().text = "0%";
				}
	}
	
	public IEnumerator CountDown()
	{
			// Shows three strings for one second each, pause10, pause11 and pause12. During the
			// final 0.1 second no condition matches, so pause12 stays on screen.
			float lerpDuration = 3.1f;
			float t = 0f;
	while (t < lerpDuration)
	{		
			if(t < 1.0f)
			{
					countDownNumber.text = Localization.instance.Get("pause10");
			}
			
			if(t >= 1.0f && t < 2.0f)
			{
					countDownNumber.text = Localization.instance.Get("pause11");
			}
			
			if(t >= 2.0f && t < 3.0f)
			{
					countDownNumber.text = Localization.instance.Get("pause12");
			}
		
			yield return null;  

			// Dividing by timeScale turns scaled frame time back into real time, so the count runs
			// at real speed while the game is slowed. For example, deltaTime 0.0000016 at
			// timeScale 0.0001 adds 0.016.
			t += Time.deltaTime / Time.timeScale;
	}
	
		// After the count the game runs at full speed again, revive is cleared so the next game
		// over tests its flags afresh, and the game-over panel is hidden.
		Time.timeScale = 1f;
		revive = false;
		DisableGameOverUI();
		
		// The pause button that matches the ProVersion key is switched on.
		if(PlayerPrefs.HasKey("ProVersion"))
		{
				pauseButtons[0].SetActive(true);
		}
		else
		{
				pauseButtons[1].SetActive(true);
		}
		
		//if return from tutorial
		if(resumeTutorial)
		{
				resumeTutorial = false;
		}
	}
	
	//new game intro
	public IEnumerator ChooseCharacter()
	{
			// Starts the character-select intro: PlayerSelect's Move1 coroutine runs by name while
			// iTween moves the main camera along the CharSelect path for 2 seconds.
			choosePlayer.SetActive(true);

			//movement animation with prompts
			choosePlayer.GetComponent<PlayerSelect>().StartCoroutine("Move1");
						
			iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("CharSelect"),
			"time", 2, "easeType", iTween.EaseType.linear));
						
			// The 2 second wait matches the camera move, so the new-game UI appears when the
			// camera arrives; its first two assets are then hidden.
			yield return new WaitForSeconds(2f);
						
			//enable next button
			EnableNewGameUI();
						
			foreach(GameObject button in newGameAssets)
			{
					if(button == newGameAssets[0] || button == newGameAssets[1])
					{
							button.SetActive(false);
					}
			}
	}	
	
	//disables player chosen selection
	public void DisablePlayerChoose()
	{
			// GameObject.Find returns active objects only, so PlayerChoose must be active when
			// this is called.
			GameObject.Find("PlayerChoose").SetActive(false);
	}
	
	//this is only called from the abilities button (so they can press the button and here I can disable all particles
	public void DeactivateParticleAbilities()
	{
		// Goes through the static instance, so it acts on the singleton's particles even when
		// called on another copy.
		foreach(GameObject particle in instance.abilityParticles)
		{
			particle.SetActive(false);
		}
	}
	
	//this is only called from the armor buttons (so they can press the button and here I can disable all particles
	public void DeactivateParticleArmor()
	{
		instance.armorParticle.SetActive(false);
	}
	
	public void CameraClip()
	{
			// Enables the main camera, then flips its far clip plane: any value other than 250 or
			// 55 becomes 250, and 250 or 55 becomes 0. Traced: 55 → 0, 0 → 250, 250 → 0.
			if(!GameManager.instance.mainCam.enabled)
			{
					GameManager.instance.mainCam.enabled = true;
			}
			
			if(GameManager.instance.mainCam.farClipPlane != 250f && GameManager.instance.mainCam.farClipPlane != 55f)
			{
					GameManager.instance.mainCam.farClipPlane = 250f;
			}
			else
			{
					GameManager.instance.mainCam.farClipPlane = 0;
			}
	}
	
	/*----GameOver Sequence---*/
	IEnumerator StartGameOverSequence()
	{
			// Clears the score, coin and XP labels, empties the slider and hides assets 5 and 6
			// until the count ends.
			gameOverAssets[7].GetComponent<UILabel>().text = null;
			gameOverAssets[2].GetComponent<UILabel>().text = null;
			gameOverAssets[3].GetComponent<UILabel>().text = null;
			gameOverAssets[4].GetComponent<UISlider>().sliderValue = 0f;
			gameOverAssets[5].SetActive(false);
			gameOverAssets[6].SetActive(false);
	
			// shownScore and shownCoins hold the displayed values, so each count starts from 0. The
			// starting scales are kept so the pulse can restore them exactly.
			shownScore = 0;
			scoreScale = gameOverAssets[2].transform.localScale;
	
			shownCoins = 0;
			coinScale = gameOverAssets[3].transform.localScale;
	
			// Count time per number, pulse time for each direction, and XP fill time; the chained
			// coroutines read these fields.
			goDuration = 0.5f;
			scaleDuration = 0.25f;
			xpDuration = 1f;
	
			// The score count starts 2 seconds after this coroutine begins; CameraClip runs 1
			// second later, while the score is still counting.
			yield return new WaitForSeconds(2f);
	
			StartCoroutine("RaiseScore", ScoreManager.instance.endScore);
	
			yield return new WaitForSeconds(1f);

			CameraClip();
	}
	
	//raise score
	IEnumerator RaiseScore(int target)
	{	
			// var to track the raising score
			int start = shownScore;

			// Counts from the shown value to target over goDuration. The int cast truncates, so
			// with target 1000 and progress 0.37 the label reads 370; the exact final value is set
			// after the loop.
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);
 
			float lerpDuration = goDuration;
			float t = 0f;
			
			while (t < lerpDuration)
			{
					float progress = t / lerpDuration;

					//lerp
					shownScore = (int)Mathf.Lerp(start, target, progress);
					gameOverAssets[2].GetComponent<UILabel>().text = shownScore.ToString();
      
					yield return null;  
					t += Time.deltaTime;
			}
			
			shownScore = target;
			gameOverAssets[2].GetComponent<UILabel>().text = shownScore.ToString();
			
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);
		
			//scale "up"
			Vector3 startScale = scoreScale;
				// Pulses the label to 1.5 times its stored scale and back, taking scaleDuration
				// each way, then restores the stored scale exactly.
				for (float sizeTime = 0; sizeTime < scaleDuration; sizeTime += Time.deltaTime) 
				{
					float scale = sizeTime / scaleDuration;
					gameOverAssets[2].transform.localScale = Vector3.Lerp(startScale, startScale * 1.5f, scale);
					yield return null; //waits for next frame before executing code  
				}
   
			//scale back "down"
			for (float sizeTime = 0; sizeTime < scaleDuration; sizeTime += Time.deltaTime) 
			{
					float scale = sizeTime / scaleDuration;
					gameOverAssets[2].transform.localScale = Vector3.Lerp(startScale * 1.5f, startScale, scale);
					yield return null; //waits for next frame before executing code  
			}
   
			//enlargement of UI gameObject done, return the scale back to the start scale (it can still overshoot or undershoot)
			gameOverAssets[2].transform.localScale = startScale;
		
		 // The coin count starts only after the score pulse ends, using the run's coins from
		 // CoinManager.
		 StartCoroutine("RaiseCoin", CoinManager.instance.coinCount);
	}
	
	//after score count has finished
 	IEnumerator RaiseCoin(int target)
	{	
			//var to track the raising coin
			int start = shownCoins;
			
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);
 
 			float lerpDuration = goDuration;
			float t = 0f;
			
			while (t < lerpDuration)
			{
					float progress = t / lerpDuration;

					//lerp
					shownCoins = (int)Mathf.Lerp(start, target, progress);
					gameOverAssets[3].GetComponent<UILabel>().text = shownCoins.ToString();
      
					yield return null;  
					t += Time.deltaTime;
			}
			
			// Same count and pulse as RaiseScore, applied to the coin label and its stored scale.
			shownCoins = target;
			gameOverAssets[3].GetComponent<UILabel>().text = shownCoins.ToString();
			
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);
		
			//scale "up"
			Vector3 startScale = coinScale;
				for (float sizeTime = 0; sizeTime < scaleDuration; sizeTime += Time.deltaTime) 
				{
					float scale = sizeTime / scaleDuration;
					gameOverAssets[3].transform.localScale = Vector3.Lerp(startScale, startScale * 1.5f, scale);
					yield return null; //waits for next frame before executing code  
				}
   
   			//scale back "down"
			for (float sizeTime = 0; sizeTime < scaleDuration; sizeTime += Time.deltaTime) 
			{
					float scale = sizeTime / scaleDuration;
					gameOverAssets[3].transform.localScale = Vector3.Lerp(startScale * 1.5f, startScale, scale);
					yield return null; //waits for next frame before executing code  
			}
   
   		//enlargement of UI gameObject done, return the scale back to the start scale (it can still overshoot or undershoot)
			gameOverAssets[3].transform.localScale = startScale;
		
		// XP fills toward the saved fraction for the active character; a missing key reads as 0.
		StartCoroutine("IncreaseXP", PlayerPrefs.GetFloat("Experience_" + GameManager.instance.activePlayer));
	}
	
	//after coin count has finished
	IEnumerator IncreaseXP(float target)
	{
			// The slider fills from 0 each time, not from its previous value.
			float start = 0;
			
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.powerUpFull);
 
 			float lerpDuration = xpDuration;
			float t = 0f;
			
			while (t < lerpDuration)
			{
					float progress = t / lerpDuration;

					//lerp
					gameOverAssets[4].GetComponent<UISlider>().sliderValue = Mathf.Lerp(start, target, progress);
      
					yield return null;  
					t += Time.deltaTime;
			}
			
			
		
		gameOverAssets[4].GetComponent<UISlider>().sliderValue = target;
		// The fraction becomes a percent label; for example, 0.83 gives 83%.
		int xp = Mathf.RoundToInt(target * 100);
		gameOverAssets[7].GetComponent<UILabel>().text = xp.ToString() + "%";
		
		//if new high score, will do cool in/out animation
		if(ScoreManager.instance.endScore > PlayerPrefs.GetInt("Score"))
		{
				// Only a score strictly above the saved best starts NewHighScore, which saves it;
				// an equal score takes the else path.
				StartCoroutine("NewHighScore");
		}
		else
		{
				// Without a level-up every inactive game-over asset is switched on, including 5
				// and 6. With one, the reward panel opens and LevelUpReward starts.
				if(!XPManager.instance.levelUp)
				{
						AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
			
						foreach(GameObject asset in gameOverAssets)
						{
								if(!asset.activeSelf)
								{
										asset.SetActive(true);
								}
						}
				}
				else
				{
							instance.gameOverPanels[5].SetActive(true);
							AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.levelUp);						
							StartCoroutine("LevelUpReward");
				}
		}
	}

	IEnumerator NewHighScore()
	{
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);
			
			// The new best score is saved before the banner animation starts.
			PlayerPrefs.SetInt("Score", ScoreManager.instance.endScore);
			
			gameOverPanels[6].SetActive(true);
			
			//cache start and end positions
			Vector3 startPos = gameOverPanels[6].transform.localPosition;
			// The banner slides to local y = 100 over 0.5 seconds, holds for 1 second, then slides
			// back and is hidden.
			Vector3 endPos = new Vector3(gameOverPanels[6].transform.localPosition.x, 100f, gameOverPanels[6].transform.localPosition.z);

			float lerpDuration = 0.5f;
			float t = 0f;
			
			while (t < lerpDuration)
			{
					float progress = t / lerpDuration;

					//lerp
					gameOverPanels[6].transform.localPosition = Vector3.Lerp(startPos, endPos, progress);
      
					yield return null;  
					t += Time.deltaTime;
			}
			
			gameOverPanels[6].transform.localPosition = endPos;
			
			//play sound & wait before raising back UI
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);
			
			yield return new WaitForSeconds(1f);
			
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);

			float lerpDuration2 = 0.5f;
			float t2 = 0f;
					while (t2 < lerpDuration2)
					{
							float progress = t2 / lerpDuration2;

							//lerp
							gameOverPanels[6].transform.localPosition = Vector3.Lerp(endPos, startPos, progress);
      
							yield return null;  
							t2 += Time.deltaTime;
					}
			
			gameOverPanels[6].transform.localPosition = startPos;
			gameOverPanels[6].SetActive(false);
			
			// Ends with the same level-up choice as IncreaseXP.
			if(!XPManager.instance.levelUp)
			{
					AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
		
					foreach(GameObject asset in gameOverAssets)
					{
							if(!asset.activeSelf)
							{
									asset.SetActive(true);
							}
					}
			}
			else
			{
					instance.gameOverPanels[5].SetActive(true);
					AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.levelUp);
					StartCoroutine("LevelUpReward");
			}
	}
	
	IEnumerator LevelUpReward()
	{
		// Resets the reward panel's labels, hides the reward objects and restores the amount
		// label's colour and 40-unit scale before the slide.
		levelUpAssets[0].GetComponent<UILabel>().text = null;
		levelUpAssets[1].GetComponent<UILabel>().text = null;
		levelUpAssets[2].SetActive(false);
		levelUpAssets[3].SetActive(false);
		levelUpAssets[4].SetActive(false);
		levelUpAssets[1].GetComponent<UILabel>().color = Color.white;
		levelUpAssets[1].transform.localScale = new Vector3(40f, 40f, 1f);
		
		// The panel is placed at x = -1000 and slid to x = 0 over goDuration, keeping its y and z.
		gameOverPanels[5].transform.localPosition = new Vector3(-1000f, gameOverPanels[5].transform.localPosition.y, gameOverPanels[5].transform.localPosition.z);
		startPosRewards = gameOverPanels[5].transform.localPosition;
		endPosRewards = new Vector3(0f, gameOverPanels[5].transform.localPosition.y, gameOverPanels[5].transform.localPosition.z);
		
			float lerpDuration = goDuration;
			float t = 0f;
			
			while (t < lerpDuration)
			{
					float progress = t / lerpDuration;

					//lerp
					gameOverPanels[5].transform.localPosition = Vector3.Lerp(startPosRewards, endPosRewards, progress);
      
					yield return null;  
					t += Time.deltaTime;
			}

				gameOverPanels[5].transform.localPosition = endPosRewards;
		
			// The Japanese text adds the go17b string after the level number.
			if(Localization.instance.currentLanguage != "Japanese")
			{
					levelUpAssets[0].GetComponent<UILabel>().text = Localization.instance.Get("go17") + " " + XPManager.instance.level + "! \n" + Localization.instance.Get("go18");
			}
			else
			{
					levelUpAssets[0].GetComponent<UILabel>().text = Localization.instance.Get("go17") + " " + XPManager.instance.level + " " + Localization.instance.Get("go17b") + "! \n" + Localization.instance.Get("go18");
			}
			
			// Rewards by level: 2 → 50 coins, 3 → 1 gem, 4 → 100 coins, 5 → 2 gems, 6 → 200 coins,
			// 7 → 300 coins, 8 → 3 gems, 9 → 500 coins, 10 → 5 gems. Any other level shows the
			// message with no reward. The target is the saved total plus the reward; for example,
			// CoinTotal 120 at level 4 gives 220.
			switch(XPManager.instance.level)
			{
					case 2:
					levelUpAssets[2].SetActive(true);
					levelUpAssets[3].SetActive(true);
					levelUpAssets[1].GetComponent<UILabel>().text = "x50";
					coinReward = PlayerPrefs.GetInt("CoinTotal") + 50;
					StartCoroutine("CountUpCoin", coinReward);
					break;
					
					case 3:
					levelUpAssets[2].SetActive(true);
					levelUpAssets[4].SetActive(true);
					levelUpAssets[1].GetComponent<UILabel>().text = "x1";
					gemReward = PlayerPrefs.GetInt("GemTotal") + 1;
					StartCoroutine("CountUpGem", gemReward);
					break;
					
					case 4:
					levelUpAssets[2].SetActive(true);
					levelUpAssets[3].SetActive(true);
					levelUpAssets[1].GetComponent<UILabel>().text = "x100";
					coinReward = PlayerPrefs.GetInt("CoinTotal") + 100;
					StartCoroutine("CountUpCoin", coinReward);
					break;
					
					case 5:
					levelUpAssets[2].SetActive(true);
					levelUpAssets[4].SetActive(true);
					levelUpAssets[1].GetComponent<UILabel>().text = "x2";
					gemReward = PlayerPrefs.GetInt("GemTotal") + 2;
					StartCoroutine("CountUpGem", gemReward);
					break;
					
					case 6:
					levelUpAssets[2].SetActive(true);
					levelUpAssets[3].SetActive(true);
					levelUpAssets[1].GetComponent<UILabel>().text = "x200";
					coinReward = PlayerPrefs.GetInt("CoinTotal") + 200;
					StartCoroutine("CountUpCoin", coinReward);
					break;
					
					case 7:
					levelUpAssets[2].SetActive(true);
					levelUpAssets[3].SetActive(true);
					levelUpAssets[1].GetComponent<UILabel>().text = "x300";
					coinReward = PlayerPrefs.GetInt("CoinTotal") + 300;
					StartCoroutine("CountUpCoin", coinReward);
					break;
					
					case 8:
					levelUpAssets[2].SetActive(true);
					levelUpAssets[4].SetActive(true);
					levelUpAssets[1].GetComponent<UILabel>().text = "x3";
					gemReward = PlayerPrefs.GetInt("GemTotal") + 3;
					StartCoroutine("CountUpGem", gemReward);
					break;
					
					case 9:
					levelUpAssets[2].SetActive(true);
					levelUpAssets[3].SetActive(true);
					levelUpAssets[1].GetComponent<UILabel>().text = "x500";
					coinReward = PlayerPrefs.GetInt("CoinTotal") + 500;
					StartCoroutine("CountUpCoin", coinReward);
					break;
					
					case 10:
					levelUpAssets[2].SetActive(true);
					levelUpAssets[4].SetActive(true);
					levelUpAssets[1].GetComponent<UILabel>().text = "x5";
					gemReward = PlayerPrefs.GetInt("GemTotal") + 5;
					StartCoroutine("CountUpGem", gemReward);
					break;
			}
	}
	
	IEnumerator CountUpCoin(int coin)
	{
			// The amount label is pulsed from a fixed 40-unit scale, not from its current scale.
			Vector3 startScale = new Vector3(40f, 40f, 1f);
			Vector3 endScale = new Vector3(0, 0, 0);
			Vector3 startPosLabel = levelUpAssets[1].transform.localPosition;
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);
			for (float sizeTime = 0; sizeTime < scaleDuration; sizeTime += Time.deltaTime) 
			{
        float scale = sizeTime / scaleDuration;
        //scale "up"
        levelUpAssets[1].transform.localScale = Vector3.Lerp(startScale, startScale * 1.5f, scale);
        yield return null; //waits for next frame before executing code
			}
   
   			//scale back "down"
			for (float sizeTime = 0; sizeTime < scaleDuration; sizeTime += Time.deltaTime) 
			{
					float scale = sizeTime / scaleDuration;
					levelUpAssets[1].transform.localScale = Vector3.Lerp(startScale * 1.5f, startScale, scale);
					yield return null; //waits for next frame before executing code  
			}
			
			levelUpAssets[1].transform.localScale = startScale;
			
			//variable start for count up
			int start = PlayerPrefs.GetInt("CoinTotal");
 
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);

			// The start total is read after the pulse. The coin total label then counts up to coin
			// while the amount label fades out, shrinks to zero and moves toward the total label.
			float lerpDuration = goDuration;
			float t = 0f;
			
			while (t < lerpDuration)
					{
							float progress = t / lerpDuration;

							//lerp
							coinR = (int)Mathf.Lerp(start, coin, progress);
							gameOverAssets[1].GetComponent<UILabel>().text = coinR.ToString();
							
							//additional items here to transition
							levelUpAssets[1].GetComponent<UILabel>().color = Color.Lerp(Color.white, Color.clear, progress);
							levelUpAssets[1].transform.localScale = Vector3.Lerp(startScale, endScale, progress);
							// The position lerp starts from the label's current position on each
							// frame, so it closes in faster than a straight line and ends near the
							// total label once progress nears 1.
							levelUpAssets[1].transform.localPosition = Vector3.Lerp(levelUpAssets[1].transform.localPosition, gameOverAssets[1].transform.localPosition, progress);
      
							yield return null;  
							t += Time.deltaTime;
					}
			
			coinR = coin;
			gameOverAssets[1].GetComponent<UILabel>().text = coinR.ToString();
					
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
					
			levelUpAssets[2].SetActive(false);
			// The amount label is returned to its starting position, colour and scale so the next
			// reward can reuse it, and levelUpAssets[2] is hidden.
			levelUpAssets[1].transform.localPosition = startPosLabel;
			levelUpAssets[1].GetComponent<UILabel>().color = Color.white;
			levelUpAssets[1].transform.localScale = startScale;
			
			// Example: a saved 120 and coin 220 write 220 here and add 100 to CoinManager's total.
			PlayerPrefs.SetInt("CoinTotal", coin);
			// The menus' purchases spend CoinManager's total, so the reward goes there too.
			CoinManager.instance.coinTotal += coin - start;
	}
	
	IEnumerator CountUpGem(int gem)
	{
			// Same steps as CountUpCoin applied to gems: it counts the gem total label from the
			// saved GemTotal, sharing coinR.
			Vector3 startScale = new Vector3(40, 40, 1);
			Vector3 endScale = new Vector3(0, 0, 0);
			Vector3 startPosLabel = levelUpAssets[1].transform.localPosition;
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);
			for (float sizeTime = 0; sizeTime < scaleDuration; sizeTime += Time.deltaTime) 
			{
        float scale = sizeTime / scaleDuration;
        //scale "up"
        levelUpAssets[1].transform.localScale = Vector3.Lerp(startScale, startScale * 1.5f, scale);
        yield return null; //waits for next frame before executing code
			}
   
   			//scale back "down"
			for (float sizeTime = 0; sizeTime < scaleDuration; sizeTime += Time.deltaTime) 
			{
					float scale = sizeTime / scaleDuration;
					levelUpAssets[1].transform.localScale = Vector3.Lerp(startScale * 1.5f, startScale, scale);
					yield return null; //waits for next frame before executing code  
			}
			
			levelUpAssets[1].transform.localScale = startScale;
			
			//variable start for count up
			int start = PlayerPrefs.GetInt("GemTotal");
			
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);

			float lerpDuration = goDuration;
			float t = 0f;
			
			while (t < lerpDuration)
					{
							float progress = t / lerpDuration;

							//lerp
							coinR = (int)Mathf.Lerp(start, gem, progress);
							gameOverAssets[0].GetComponent<UILabel>().text = coinR.ToString();
							
							//additional items here to transition
							levelUpAssets[1].GetComponent<UILabel>().color = Color.Lerp(Color.white, Color.clear, progress);
							levelUpAssets[1].transform.localScale = Vector3.Lerp(startScale, endScale, progress);
							levelUpAssets[1].transform.localPosition = Vector3.Lerp(levelUpAssets[1].transform.localPosition, gameOverAssets[0].transform.localPosition, progress);
      
							yield return null;  
							t += Time.deltaTime;
					}
			
			coinR = gem;
			gameOverAssets[0].GetComponent<UILabel>().text = coinR.ToString();
					
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
					
			levelUpAssets[2].SetActive(false);
			levelUpAssets[1].transform.localPosition = startPosLabel;
			levelUpAssets[1].GetComponent<UILabel>().color = Color.white;
			levelUpAssets[1].transform.localScale = startScale;
			
			// The new gem total is saved only after the count finishes.
			PlayerPrefs.SetInt("GemTotal", gem);
	}
}
