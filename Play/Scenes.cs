/*
 * Builds the game's two scenes in code, and Register pairs build index 0 with BuildIntro and index
 * 1 with BuildMain. Each builder makes objects with the small helpers at the end (Obj, Panel,
 * Button, Sub, Label, Tab, Clips). It sets by hand the fields whose objects the game looks up by
 * name, child index, tag or shared identity. It then calls Placeholders.Fill on single scripts,
 * with a map from field name to parent transform, and ends with FillAll for every other script.
 * Order matters: Fill only fills fields still unset, so hand wiring must come first, and any
 * placeholder switched off with SetActive(false) must come after the Fill that made it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Generic;

/// <summary>
/// The two scenes, built in code as the saved scenes would hold them: build index 0 is the intro,
/// 1 the main scene. Inspector references that the code only needs to exist are blank placeholders
/// (Placeholders.Fill); what the code looks up in particular (children, names, tags, clips, paths,
/// the panel each button sits in) is set here.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Read in step with flagSprites: Flags gives flags[i] the sprite flagSprites[i], so the two
	/// arrays must keep the same order, and flagSprites must be at least as long as this one (ten
	/// each now).
	/// </summary>
	static readonly string[] flags =
	{
		"Button_ChinaS", "Button_ChinaT_HongKong", "Button_ChinaT_Taiwan", "Button_Japan", "Button_Mexico",
		"Button_Spain", "Button_USA", "Button_France", "Button_Germany", "Button_Italy",
	};

	// The sprite each flag button shows (the same names Localization and Button_SubMenu use).
	static readonly string[] flagSprites =
	{
		"china_square_icon_64", "hong_kong_square_icon_64", "republic_of_china_square_icon_64", "japan_square_icon_64", "mexico_square_icon_64",
		"spain_square_icon_64", "united_states_of_america_square_icon_64", "france_square_icon_64", "germany_square_icon_64", "italy_square_icon_64",
	};

	// Chinese sits at [1]: Localization falls back to languages[1] when nothing loaded.
	static readonly string[] languages =
	{
		"English", "Chinese", "French", "German", "Italian", "Spanish", "Mexico", "HongKong", "Taiwan", "Japanese",
	};

	/// <summary>
	/// The Sting and Lioness lists both hold seven clip names. Each list goes on the three armor
	/// models of its hero in BuildHero and on that hero's model in the hero choice in BuildNewGame.
	/// </summary>
	static readonly string[] stingClips = { "Run", "Walk", "Idle", "Die", "FallOffCliff", "360Attack", "CharSelect" };
	static readonly string[] lionessClips = { "L_Run", "L_Walk", "L_BattleIdle", "L_Die", "L_FallOffCliff", "L_Attack2", "L_CharSelect" };
	/// <summary>
	/// Nimus's clips, put on NimusModel in BuildWorld and shared by CutsceneManager and
	/// NimusBattleManager through the one Animation.
	/// </summary>
	static readonly string[] nimusClips = { "NimusPanting", "NimusFlail", "NimusLimp", "NimusStaggerBack", "Nimus_DropBomb" };

	/// <summary>
	/// Host.Boot calls this on every boot, before SceneManager.LoadScene(0), so both builders are
	/// known before the intro loads.
	/// </summary>
	public static void Register()
	{
		SceneManager.Register(0, BuildIntro);
		SceneManager.Register(1, BuildMain);
	}

	/*------------------------------------------ INTRO ----------------------------------------*/

	static void BuildIntro()
	{
		// The camera is built before anything else in the intro too, tagged MainCamera by the
		// helper.
		MainCamera();
		// Each scene makes its own UI Root; the main scene's is made in BuildUI.
		Transform root = Obj("UI Root", null, typeof(UIRoot)).transform;

		// The AudioSource goes on first, so it is already on the object when IntroManager is added
		// next.
		GameObject introObject = Obj("IntroManager", null, typeof(AudioSource));
		IntroManager intro = introObject.AddComponent<IntroManager>();
		// Indices fix the roles: panels[0] is the flag picker, panels[1] the story. Both start
		// inactive.
		GameObject picker = Panel("panels[0]", root, false);
		Flags(picker.transform);
		GameObject story = Panel("panels[1]", root, false);
		intro.panels = new GameObject[] { picker, story };
		// The story's parts all sit under panels[1]. textureImage sits under imageFrame, and
		// continueLabel under the continue button.
		intro.storyBG = Obj("storyBG", story.transform, typeof(UISprite)).transform;
		intro.imageFrame = Obj("imageFrame", story.transform).transform;
		intro.textureImage = Obj("textureImage", intro.imageFrame, typeof(UITexture)).GetComponent<UITexture>();
		intro.story = Label("story", story.transform);
		intro.loading = Label("loading", story.transform);
		Button_SubMenu next = Sub("Button_ContinueCutscene", story.transform);
		intro.continueLabel = Label("continueLabel", next.transform).transform;

		// One TextAsset slot per name in languages, in that array's order. Resources.Load leaves a
		// slot null when no asset has that name.
		Localization localization = Obj("Localization", null).AddComponent<Localization>();
		localization.languages = new TextAsset[languages.Length];
		for (int i = 0; i < languages.Length; i++)
		{
			localization.languages[i] = Resources.Load(languages[i], typeof(TextAsset)) as TextAsset;
		}

		Obj("PluginsManager", null, typeof(PluginsManager));
		// Kept across the scene load, so collection goes on in the main scene.
		Obj("GarbageCollectManager", null, typeof(GarbageCollectManager), typeof(DontDestroy));
		// This runs last, so every field set above is already set and is left as it is. Only the
		// rest get placeholders.
		Placeholders.FillAll();
	}

	/*------------------------------------------ MAIN ----------------------------------------*/

	class Counters
	{
		/// <summary>
		/// One screen's coin and gem labels. Sub copies them into the buttons that open that
		/// screen.
		/// </summary>
		public UILabel coins;
		public UILabel gems;
	}

	/// <summary>
	/// Order matters: BuildHero fills UIManager's armor and weapon fields before BuildUI calls
	/// Placeholders.Fill(ui, …), and BuildUI must run before the Fill calls below that read its
	/// panels and challengePanel.
	/// </summary>
	static void BuildMain()
	{
		// The camera and the hero come first: CutsceneManager and UIManager find them by tag.
		MainCamera().AddComponent<Camera_FollowPlayer>();

		GameObject player = Obj("Player", null);
		player.tag = "Player";
		// The CharacterController is added before the Player_ scripts, so it is already on the
		// object when they are added.
		player.AddComponent<CharacterController>();
		Player_Controller controller = player.AddComponent<Player_Controller>();
		Player_Life life = player.AddComponent<Player_Life>();
		Player_RageManager playerRage = player.AddComponent<Player_RageManager>();
		Player_Particles particles = player.AddComponent<Player_Particles>();
		player.AddComponent<Player_Battle>();

		// IAP_Manager sits beside GameManager: the SDK sends pay results to the object of that name.
		GameObject gameManagerObject = Obj("GameManager", null, typeof(GameManager));
		// Both scripts share the object named GameManager.
		IAP_Manager iap = gameManagerObject.AddComponent<IAP_Manager>();

		// Each manager gets its own object, named after its script, so commands and lookups by
		// name reach it.
		UIManager ui = Obj("UIManager", null).AddComponent<UIManager>();
		CoinManager coins = Obj("CoinManager", null).AddComponent<CoinManager>();
		XPManager xp = Obj("XPManager", null).AddComponent<XPManager>();
		FreeOffersManager offers = Obj("FreeOffersManager", null).AddComponent<FreeOffersManager>();
		Obj("GameCenterAchievements", null, typeof(GameCenterAchievements));
		CutsceneManager cutscene = Obj("CutsceneManager", null).AddComponent<CutsceneManager>();
		NimusBattleManager battleManager = Obj("NimusBattleManager", null).AddComponent<NimusBattleManager>();
		Obj("StatsManager", null, typeof(StatsManager));
		ChallengesManager challenges = Obj("ChallengesManager", null).AddComponent<ChallengesManager>();
		Obj("ScoreManager", null, typeof(ScoreManager));
		RageManager rage = Obj("RageManager", null).AddComponent<RageManager>();
		TrackPool track = Obj("TrackPool", null).AddComponent<TrackPool>();
		Obj("AudioSound", null, typeof(AudioSource), typeof(AudioSound));
		Obj("AudioMusic", null, typeof(AudioSource), typeof(AudioMusic));

		// These hand-built arrays are in place before BuildUI's Placeholders.Fill(ui, …), which
		// therefore leaves them alone.
		BuildHero(player, ui, particles);
		// The returned map goes from panel name to transform, so the rage meter and challenge menu
		// label can be placed under their panels below.
		Dictionary<string, Transform> panel = BuildUI(ui, iap, coins, xp, offers, life, playerRage);
		BuildWorld(ui, cutscene, battleManager);
		// rageMeter has no spec, so it becomes one placeholder, made a child of UI_Game instead of
		// the RageManager object.
		Placeholders.Fill(rage, new Dictionary<string, Transform> { { "rageMeter", panel["UI_Game"] } });
		// progressLabels has a spec of 3, so three placeholders go under challengePanel[1], which
		// BuildUI made the active challenge page.
		Placeholders.Fill(challenges, new Dictionary<string, Transform> { { "progressLabels", ui.challengePanel[1].transform }, { "menuLabel", panel["UI_Menu"] } });
		// TrackPool.Levels has a spec of 7, and any field named Sections has a spec of 2. The
		// level objects are plain data filled one level deeper, so each of the seven levels gets
		// two section placeholders. Indices 0 to 6 exist, which the next lines rely on.
		Placeholders.Fill(track);
		// The boss level is the track's last; past it the run goes back to level 2.
		track.Levels[6].lastlevel = true;
		// Level index 6 is the last of the seven.
		track.Levels[6].jumpbacklevel = 2;
		// The hero stands on the first piece of the first level.
		controller.current_piece = track.Levels[0].Sections[0];

		// Fills every script not filled above, including the hero's scripts and the managers given
		// no explicit Fill.
		Placeholders.FillAll();
	}

	/// <summary>
	/// Each hero has three armor models under the player. Only model [0] stays active, and each
	/// model carries its own weapon set.
	/// </summary>
	static void BuildHero(GameObject player, UIManager ui, Player_Particles particles)
	{
		ui.playerArmorS = new GameObject[3];
		ui.playerArmorL = new GameObject[3];
		// Index a is armor a. Set a becomes playerWeapons_S(a+1) or playerWeapons_L(a+1) below.
		GameObject[][] stingWeapons = new GameObject[3][];
		GameObject[][] lionessWeapons = new GameObject[3][];
		for (int a = 0; a < 3; a++)
		{
			ui.playerArmorS[a] = Obj("playerArmorS[" + a + "]", player.transform);
			Clips(ui.playerArmorS[a], stingClips);
			// Sting gets 6 weapon slots per armor and Lioness 12. See Weapons for how many of them
			// stay shown.
			stingWeapons[a] = Weapons("playerWeapons_S" + (a + 1), 6, ui.playerArmorS[a].transform);
			ui.playerArmorL[a] = Obj("playerArmorL[" + a + "]", player.transform);
			Clips(ui.playerArmorL[a], lionessClips);
			lionessWeapons[a] = Weapons("playerWeapons_L" + (a + 1), 12, ui.playerArmorL[a].transform);
			// Armor 1 and 2 start hidden. Their weapons stay active themselves but are inactive in
			// the hierarchy.
			if (a > 0)
			{
				ui.playerArmorS[a].SetActive(false);
				ui.playerArmorL[a].SetActive(false);
			}
		}
		ui.playerWeapons_S1 = stingWeapons[0];
		ui.playerWeapons_S2 = stingWeapons[1];
		ui.playerWeapons_S3 = stingWeapons[2];
		ui.playerWeapons_L1 = lionessWeapons[0];
		ui.playerWeapons_L2 = lionessWeapons[1];
		ui.playerWeapons_L3 = lionessWeapons[2];

		// Fourteen effects, all inactive children of the player.
		particles.particleFX = new GameObject[14];
		for (int i = 0; i < particles.particleFX.Length; i++)
		{
			particles.particleFX[i] = Panel("particleFX[" + i + "]", player.transform, false);
		}
		// The Faedora effect launches its second child, which needs a Rigidbody.
		Obj("particleFX[5]/0", particles.particleFX[5].transform);
		// Creation order sets the child index: "/0" is child 0 and this Rigidbody holder is child
		// 1.
		Obj("particleFX[5]/1", particles.particleFX[5].transform, typeof(Rigidbody));
	}

	// One weapon model per slot, each with its trail; only the first (or first pair) shows.
	static GameObject[] Weapons(string field, int count, Transform model)
	{
		// One slot per weapon, each a child of its armor model and each carrying a
		// MeleeWeaponTrail.
		GameObject[] weapons = new GameObject[count];
		for (int w = 0; w < count; w++)
		{
			weapons[w] = Obj(field + "[" + w + "]", model, typeof(MeleeWeaponTrail));
			// count/6 slots stay active: for Sting, 6/6 = 1 keeps only [0]; for Lioness, 12/6 = 2
			// keeps [0] and [1].
			if (w >= count / 6)
			{
				weapons[w].SetActive(false);
			}
		}
		return weapons;
	}

	/// <summary>
	/// Builds every UI panel in a fixed order, wires the fields that need particular objects, then
	/// fills UIManager's other fields. The `under` map names a parent for each, and it returns the
	/// panel map.
	/// </summary>
	static Dictionary<string, Transform> BuildUI(UIManager ui, IAP_Manager iap, CoinManager coins, XPManager xp, FreeOffersManager offers, Player_Life life, Player_RageManager playerRage)
	{
		Transform root = Obj("UI Root", null, typeof(UIRoot)).transform;
		// [1], [13] and [17] are the indices IAP_Manager and Button_SubMenu use; the others are
		// found by name.
		string[] names =
		{
			"UI_Game", "UI_GameOver", "UI_Cutscene", "UI_Main", "UI_Tutorial", "UI_Menu", "UI_Abilities", "UI_Store", "UI_Tournaments",
			"UI_Armor", "UI_Stats", "UI_Weapons", "UI_Options", "UI_Characters", "UI_Pause", "UI_Challenges", "UI_NewGame", "UI_Quit",
		};
		// UIPanels[i] is names[i]; for example [2] is UI_Cutscene, which BuildWorld reads by
		// index.
		ui.UIPanels = new GameObject[names.Length];
		Dictionary<string, Transform> panel = new Dictionary<string, Transform>();
		for (int i = 0; i < names.Length; i++)
		{
			// Only UI_Main starts active; every other panel starts hidden.
			ui.UIPanels[i] = Panel(names[i], root, names[i] == "UI_Main");
			panel[names[i]] = ui.UIPanels[i].transform;
		}

		// The counter labels come before any button, because Sub copies them into the buttons at
		// creation.
		Counters menu = MakeCounters("Menu", panel["UI_Menu"]);
		Counters abilities = MakeCounters("Abilities", panel["UI_Abilities"]);
		Counters store = MakeCounters("Store", panel["UI_Store"]);
		Counters armor = MakeCounters("Armor", panel["UI_Armor"]);
		Counters weapons = MakeCounters("Weapons", panel["UI_Weapons"]);
		Counters statsCounters = MakeCounters("Stats", panel["UI_Stats"]);
		Counters options = MakeCounters("Options", panel["UI_Options"]);
		Counters challenges = MakeCounters("Challenges", panel["UI_Challenges"]);
		Counters characters = MakeCounters("Characters", panel["UI_Characters"]);

		// Maps UIManager field names to the parent their placeholders get in Placeholders.Fill(ui,
		// under) at the end. Fields not named here go under the UIManager object.
		Dictionary<string, Transform> under = new Dictionary<string, Transform>();

		// Main screen: the first page and the language picker page.
		Transform main = panel["UI_Main"];
		// [0] is the active first page; [1] is the hidden language picker, which gets the same
		// flag buttons as the intro.
		ui.mainUIPanels = new GameObject[] { Panel("mainUIPanels[0]", main, true), Panel("mainUIPanels[1]", main, false) };
		Transform mainPage = ui.mainUIPanels[0].transform;
		Sub("Button_Menu", mainPage, menu);
		Sub("Button_StoreMenu", mainPage, store);
		Button_SubMenu setLanguage = Sub("Button_SetLocalization", mainPage);
		// The icon is a child of the set-language button, so the language shown stays with the
		// button.
		ui.languageIcon = Obj("languageIcon", setLanguage.transform, typeof(UISprite)).GetComponent<UISprite>();
		Sub("Button_GCAchievements", mainPage);
		Sub("Button_GCLeaderboards", mainPage);
		Sub("Button_MoreGames", mainPage);
		Flags(ui.mainUIPanels[1].transform);
		Sub("Button_CancelLocalization", ui.mainUIPanels[1].transform);
		// mainUIAssets has a spec of 4, so four placeholders go under UI_Main; [3] is switched off
		// at the end.
		under["mainUIAssets"] = main;

		// Menu.
		Transform menuPanel = panel["UI_Menu"];
		Sub("Button_PlayGameFromMenu", menuPanel);
		Sub("Button_Abilities", menuPanel, abilities);
		Sub("Button_Store", menuPanel, store);
		Sub("Button_Armor", menuPanel, armor);
		Sub("Button_Weapons", menuPanel, weapons);
		Sub("Button_Stats", menuPanel, statsCounters);
		Sub("Button_Options", menuPanel, options);
		// These two are kept: the arrow goes under the challenges button, and BuildCharacters
		// gives the characters button the shared select label.
		Button_SubMenu openChallenges = Sub("Button_Challenges", menuPanel, challenges);
		Button_SubMenu openCharacters = Sub("Button_Characters", menuPanel, characters);
		Sub("Button_Tournaments", menuPanel);
		// LabelSize adds a ButtonLabelSize label, here directly under the menu panel.
		LabelSize("Label_BuyMoreCoin", menuPanel);
		LabelSize("Label_RestorePurchases", menuPanel);
		Obj("NotificationArrow", openChallenges.transform, typeof(ArrowNotification));

		BuildAbilities(ui, panel["UI_Abilities"], abilities, menu, under);
		BuildStore(ui, iap, offers, panel["UI_Store"], store, menu);
		// BuildArmor creates ui.locks, whose [1] BuildCharacters sets later, so this call must
		// come first.
		BuildArmor(ui, panel["UI_Armor"], armor, menu, under);
		BuildWeapons(ui, panel["UI_Weapons"], weapons, menu, under);

		// Stats: [7] is the XP bar, the others are texts.
		Transform statsPanel = panel["UI_Stats"];
		Sub("Button_BackStats", statsPanel, menu);
		ui.statLabels = new GameObject[9];
		// Nine stat objects under the stats panel. Only index 7 gets a UISlider; the others get a
		// UILabel.
		for (int i = 0; i < ui.statLabels.Length; i++)
		{
			ui.statLabels[i] = Obj("statLabels[" + i + "]", statsPanel, i == 7 ? typeof(UISlider) : typeof(UILabel));
		}

		// Options: the settings page and the credits page.
		Transform optionsPanel = panel["UI_Options"];
		// [0] settings starts shown and [1] credits starts hidden. Both page buttons refresh the
		// options counters.
		ui.optionsPanels = new GameObject[] { Panel("optionsPanels[0]", optionsPanel, true), Panel("optionsPanels[1]", optionsPanel, false) };
		Sub("Button_Credits", ui.optionsPanels[0].transform, options);
		Sub("Button_BackCredits", ui.optionsPanels[1].transform, options);
		Sub("Button_BackOptions", optionsPanel, menu);
		under["optionSliders"] = ui.optionsPanels[0].transform;
		under["checkBox"] = ui.optionsPanels[0].transform;
		under["checkBoxGraphics"] = ui.optionsPanels[0].transform;

		// Challenges: two pages ([0] bonus, [1] legendary) and the two tab sprites.
		Transform challengesPanel = panel["UI_Challenges"];
		Sub("Button_Legendary", challengesPanel, challenges);
		Sub("Button_Bonus", challengesPanel, challenges);
		Sub("Button_BackChallenges", challengesPanel, menu);
		// [0] and [1] are the pages, with [1] shown at start and carrying a GUI_Position tied to
		// challengesViewCam. [2] and [3] are the tabs, each with its sprite at child 0.
		ui.challengePanel = new GameObject[4];
		ui.challengePanel[0] = Panel("challengePanel[0]", challengesPanel, false);
		ui.challengePanel[1] = Panel("challengePanel[1]", challengesPanel, true);
		ui.challengePanel[1].AddComponent<GUI_Position>().viewCam = Obj("challengesViewCam", challengesPanel).transform;
		ui.challengePanel[2] = Tab("challengePanel[2]", challengesPanel);
		ui.challengePanel[3] = Tab("challengePanel[3]", challengesPanel);

		BuildCharacters(ui, panel["UI_Characters"], store, menu, openCharacters);
		BuildNewGame(ui, panel["UI_NewGame"]);

		// During a run.
		Transform game = panel["UI_Game"];
		// [0] is a hidden panel and [1] the Pause button itself, kept as its GameObject.
		ui.pauseButtons = new GameObject[] { Panel("pauseButtons[0]", game, false), Sub("Button_Pause", game).gameObject };
		coins.coinLabel = Label("coinLabel", game);
		life.labelHP = Label("labelHP", game);
		xp.xpSlider = Obj("xpSlider", game, typeof(UISlider)).GetComponent<UISlider>();
		xp.levelLabel = Label("levelLabel", game);
		playerRage.orbEndPos = Obj("orbEndPos", game).transform;
		Obj("RageOrbHolder", game, typeof(OrbPosition));
		ui.panelLevelUp = Panel("panelLevelUp", game, false).transform;
		under["levelUpLabels"] = ui.panelLevelUp;

		// Pause: [0] the buttons, [2] and [3] the menu and restart confirmations.
		Transform pause = panel["UI_Pause"];
		// Four pages, only [0] shown. [1] is made but holds no buttons here.
		ui.pauseUIPanel = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			ui.pauseUIPanel[i] = Panel("pauseUIPanel[" + i + "]", pause, i == 0);
		}
		Sub("Button_Resume", ui.pauseUIPanel[0].transform);
		Sub("Button_MenuPause", ui.pauseUIPanel[0].transform);
		LabelSize("Label_RestartPause", Sub("Button_Restart", ui.pauseUIPanel[0].transform).transform);
		Sub("Button_YesMenu", ui.pauseUIPanel[2].transform, menu);
		Sub("Button_NoMenu", ui.pauseUIPanel[2].transform);
		Sub("Button_YesRestart", ui.pauseUIPanel[3].transform);
		Sub("Button_NoRestart", ui.pauseUIPanel[3].transform);
		under["pauseStartPosition"] = pause;
		under["pauseEndPosition"] = pause;
		under["panelPauseButtons"] = pause;

		BuildGameOver(ui, coins, panel["UI_GameOver"], menu, under);
		BuildTutorial(ui, panel["UI_Tutorial"]);

		under["swipes"] = panel["UI_Cutscene"];

		Sub("Button_QuitYes", panel["UI_Quit"]);
		Sub("Button_QuitNo", panel["UI_Quit"]);

		// Fills the rest of UIManager. The lines after it switch off placeholders this call made:
		// abilityParticles (6), abilityLabels_Level (5), weapons (18), the two particles and
		// mainUIAssets[3]. Moving them above it would hit unset fields.
		Placeholders.Fill(ui, under);
		// As the screens leave them: effects and level marks off, the first weapon model shown.
		foreach (GameObject effect in ui.abilityParticles)
		{
			effect.SetActive(false);
		}
		foreach (GameObject level in ui.abilityLabels_Level)
		{
			level.SetActive(false);
		}
		// Starts at 1, so of the 18 weapon placeholders only [0] stays shown.
		for (int i = 1; i < ui.weapons.Length; i++)
		{
			ui.weapons[i].SetActive(false);
		}
		ui.armorParticle.SetActive(false);
		ui.weaponParticle.SetActive(false);
		ui.mainUIAssets[3].SetActive(false);
		return panel;
	}

	/// <summary>
	/// Six ability buttons and seven colliders. Colliders [0] to [5] are the buttons and [6] is the
	/// back button.
	/// </summary>
	static void BuildAbilities(UIManager ui, Transform panel, Counters here, Counters menu, Dictionary<string, Transform> under)
	{
		ui.abilityButtons = new GameObject[6];
		ui.abilityButtonColliders = new Collider[7];
		for (int i = 0; i < 6; i++)
		{
			// Button names count from 1, so abilityButtons[0] is Button_Ability1, with its icon as
			// child 0.
			Button_Ability button = Button<Button_Ability>("Button_Ability" + (i + 1), panel);
			Obj("Button_Ability" + (i + 1) + "Icon", button.transform, typeof(UISprite));
			button.menuCoinLabel = here.coins.gameObject;
			ui.abilityButtons[i] = button.gameObject;
			ui.abilityButtonColliders[i] = button.GetComponent<Collider>();
		}
		// Off with the ability buttons while the equip confirmation shows.
		ui.abilityButtonColliders[6] = Sub("Button_BackAbilities", panel, menu).GetComponent<Collider>();
		ui.abilitySetPanel = Panel("abilitySetPanel", panel, false);
		ui.abilitySetLabel = Label("abilitySetLabel", ui.abilitySetPanel.transform);
		Sub("Button_YesAbility", ui.abilitySetPanel.transform);
		Sub("Button_NoAbility", ui.abilitySetPanel.transform);
		// These placeholders all go under the abilities panel, not under the UIManager object.
		foreach (string field in new string[] { "ability", "abilityBuyNowLabels", "abilityLabels", "abilityLabels_Level", "abilityTitles", "abilityParticles", "abilityCam", "abilityViewCam" })
		{
			under[field] = panel;
		}
	}

	/// <summary>
	/// Builds the store pages, the twelve item buttons and the IAP and free-offer links. It then
	/// fills IAP_Manager, whose promotion banners start hidden.
	/// </summary>
	static void BuildStore(UIManager ui, IAP_Manager iap, FreeOffersManager offers, Transform panel, Counters here, Counters menu)
	{
		// [0] the items page, [1] the free-offers page, [2] the purchase result, [3] and [4] the
		// two tabs (Shop, Free) whose child 0 sprite is coloured.
		ui.storeAssets = new Transform[5];
		// Only the items page [0] starts shown. [3] and [4] are tabs built with a sprite at child
		// 0, and each also gets a Button_SubMenu.
		ui.storeAssets[0] = Panel("storeAssets[0]", panel, true).transform;
		ui.storeAssets[1] = Panel("storeAssets[1]", panel, false).transform;
		ui.storeAssets[2] = Panel("storeAssets[2]", panel, false).transform;
		ui.storeAssets[3] = Tab("Button_Shop", panel).transform;
		ui.storeAssets[4] = Tab("Button_Free", panel).transform;
		ui.storeAssets[3].gameObject.AddComponent<Button_SubMenu>();
		ui.storeAssets[4].gameObject.AddComponent<Button_SubMenu>();
		Sub("Button_BackStore", panel, menu);

		// One view transform is shared by the items page's GUI_Position and by IAP_Manager.
		Transform storeCam = Obj("storeViewCam", panel).transform;
		ui.storeAssets[0].gameObject.AddComponent<GUI_Position>().viewCam = storeCam;
		iap.storeViewCam = storeCam;
		// IAP_Manager and FreeOffersManager write the store screen's own counters.
		iap.menuLabels = new UILabel[] { here.coins, here.gems };
		offers.coinLabel = here.coins;

		string[] items =
		{
			"Button_Item1_FirstPurchase", "Button_Item2_Revive", "Button_Item3_VIP", "Button_Item4_DoubleCoins", "Button_Item5_HandfulOfGems",
			"Button_Item6_PouchGems", "Button_Item7_PileOfGems", "Button_Item8_SmallStackCoins", "Button_Item9_LargeStackCoins",
			"Button_Item10_SackCoins", "Button_Item11_Lioness", "Button_Item12_Sting",
		};
		// The one-time items (1-4) and the heroes (11, 12) are the ones IAP_Manager disables.
		int[] oneTime = { 0, 1, 2, 3, 10, 11 };
		// Each item is a Button_BuyIAP with a BoxCollider, under the items page.
		GameObject[] itemButtons = new GameObject[items.Length];
		for (int i = 0; i < items.Length; i++)
		{
			itemButtons[i] = Button<Button_BuyIAP>(items[i], ui.storeAssets[0]).gameObject;
		}
		// IAP_Manager's arrays follow oneTime, not the item order. For example, iap.buttons[4] is
		// itemButtons[10], Button_Item11_Lioness, and purchaseLabels[4] is a label under that same
		// button.
		iap.buttons = new Collider[oneTime.Length];
		iap.purchaseLabels = new UILabel[oneTime.Length];
		for (int i = 0; i < oneTime.Length; i++)
		{
			iap.buttons[i] = itemButtons[oneTime[i]].GetComponent<Collider>();
			iap.purchaseLabels[i] = Label("purchaseLabels[" + i + "]", itemButtons[oneTime[i]].transform);
		}
		// itemButtons[3] is Button_Item4_DoubleCoins.
		LabelSize("Label_Reward", itemButtons[3].transform);

		// The free page: each social button has its text label at child 1.
		offers.socialButtons = new Transform[2];
		// Creation order gives each social button its icon at child 0 and its label at child 1.
		string[] social = { "Button_LikeFacebook", "Button_FollowTwitter" };
		for (int i = 0; i < social.Length; i++)
		{
			Transform button = Sub(social[i], ui.storeAssets[1]).transform;
			Obj(social[i] + "Icon", button, typeof(UISprite));
			Label(social[i] + "Label", button);
			offers.socialButtons[i] = button;
		}
		Sub("Button_WatchVideo", ui.storeAssets[1]);

		// Disabled while a purchase counts up.
		iap.buttonBack = Sub("Button_BackPurchase", ui.storeAssets[2]).GetComponent<Collider>();
		// Two slots: [0] for the store's result page, set here, and [1] for the game-over result
		// page, set in BuildGameOver.
		ui.purchaseTitle = new UILabel[2];
		ui.purchaseMessage = new UILabel[2];
		ui.purchaseTitle[0] = Label("purchaseTitle[0]", ui.storeAssets[2]);
		ui.purchaseMessage[0] = Label("purchaseMessage[0]", ui.storeAssets[2]);
		// promoAssets has a spec of 6, placed under the items page. The loop below then hides the
		// first three.
		Placeholders.Fill(iap, new Dictionary<string, Transform> { { "promoAssets", ui.storeAssets[0] } });
		// The promotion banners show only during a promotion.
		for (int i = 0; i < 3; i++)
		{
			iap.promoAssets[i].SetActive(false);
		}
	}

	/// <summary>
	/// Builds the armor screen: shared labels, the Buy/Equip button, six armor icons, the collider
	/// list and the upgrade panel, plus ui.locks with its [0].
	/// </summary>
	static void BuildArmor(UIManager ui, Transform panel, Counters here, Counters menu, Dictionary<string, Transform> under)
	{
		// [0] the worn armor's name, [1] its "equipped" line, [2] and [3] its two numbers; the
		// arrow buttons write the same labels.
		ui.armorLabels = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			ui.armorLabels[i] = Label("armorLabels[" + i + "]", panel).gameObject;
		}
		// Made before the loop, because the same object is both each button's button_Buy_Equip and
		// the third Button_ArmorIcon.
		GameObject buyEquip = BuyEquip(panel, "armor");
		ui.iconArmor = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			// Six icons, only [0] shown, each an animated hero icon.
			ui.iconArmor[i] = Icon("iconArmor[" + i + "]", panel);
			ui.iconArmor[i].SetActive(i == 0);
		}
		List<Collider> colliders = new List<Collider>();
		// The loop reaches Button_Left, Button_Right and the Buy/Equip object, and all three point
		// at the same labels and icons.
		foreach (Button_ArmorIcon button in ShopButtons<Button_ArmorIcon>(panel, buyEquip))
		{
			button.button_Buy_Equip = buyEquip;
			button.armorTitle = ui.armorLabels[0];
			button.labelLevelGO = ui.armorLabels[1];
			button.statLabel = new GameObject[] { ui.armorLabels[2], ui.armorLabels[3] };
			button.menuCoinLabel = here.coins.gameObject;
			button.playerIconGO = ui.iconArmor;
			// The order is left, right and Buy/Equip, then the upgrade button and the back button:
			// five colliders in all.
			colliders.Add(button.GetComponent<Collider>());
		}
		GameObject upgradeButton = Tab("Button_UpgradeArmor", panel);
		upgradeButton.AddComponent<Button_SubMenu>();
		colliders.Add(upgradeButton.GetComponent<Collider>());
		colliders.Add(Sub("Button_BackArmor", panel, menu).GetComponent<Collider>());
		ui.armorButtonColliders = colliders.ToArray();

		// [0] the upgrade panel holding the labels and the confirm buttons; [9] and [10] the screen's
		// upgrade button (greyed when the armor is complete, restored on opening and browsing); [8] is not used.
		ui.armorUpgrades = new GameObject[14];
		ui.armorUpgrades[0] = Panel("armorUpgrades[0]", panel, false);
		Transform upgrade = ui.armorUpgrades[0].transform;
		Sub("Button_UpgradeArmorYes", upgrade, here);
		Sub("Button_BackArmorUpgrade", upgrade);
		for (int i = 1; i < 14; i++)
		{
			if (i == 9 || i == 10)
			{
				ui.armorUpgrades[i] = upgradeButton;
			}
			else if (i == 8)
			{
				ui.armorUpgrades[i] = Obj("armorUpgrades[8]", upgrade);
			}
			else
			{
				ui.armorUpgrades[i] = Label("armorUpgrades[" + i + "]", upgrade).gameObject;
			}
		}
		// Two slots: [0] is made here and [1] in BuildCharacters.
		ui.locks = new GameObject[2];
		ui.locks[0] = Panel("locks[0]", panel, false);
		under["armorCam"] = panel;
		under["armorParticle"] = panel;
	}

	/// <summary>
	/// Same layout as armor, but with UILabel fields, and ui.weaponLabelLevel is the same object as
	/// weaponLabels[3].
	/// </summary>
	static void BuildWeapons(UIManager ui, Transform panel, Counters here, Counters menu, Dictionary<string, Transform> under)
	{
		// [0] the weapon's name, [1] and [2] its numbers, [3] the "equipped" or price line; the
		// arrow buttons write the same labels.
		ui.weaponLabels = new UILabel[4];
		for (int i = 0; i < 4; i++)
		{
			ui.weaponLabels[i] = Label("weaponLabels[" + i + "]", panel);
		}
		ui.weaponLabelLevel = ui.weaponLabels[3].gameObject;
		GameObject buyEquip = BuyEquip(panel, "weapon");
		// As with armor, the two arrows and the Buy/Equip object share the four labels and the
		// store counter.
		foreach (Button_WeaponIcon button in ShopButtons<Button_WeaponIcon>(panel, buyEquip))
		{
			button.button_Buy_Equip = buyEquip;
			button.weaponTitle = ui.weaponLabels[0].gameObject;
			button.labelLevel = ui.weaponLabels[3];
			button.statLabel = new GameObject[] { ui.weaponLabels[1].gameObject, ui.weaponLabels[2].gameObject };
			button.menuCoinLabel = here.coins.gameObject;
		}
		Sub("Button_BackWeapons", panel, menu);
		under["weapons"] = panel;
		under["weaponParticle"] = panel;
	}

	// The shop's Buy/Equip button: a collider, a sprite at child 0 and its text at child 1.
	static GameObject BuyEquip(Transform panel, string shop)
	{
		// Creation order puts the sprite at child 0 and the label at child 1, under the
		// BoxCollider object.
		GameObject button = Obj("Button_Buy_Equip", panel, typeof(BoxCollider));
		Obj(shop + "BuyEquipIcon", button.transform, typeof(UISprite));
		Label(shop + "BuyEquipLabel", button.transform);
		return button;
	}

	// The two arrow buttons and the Buy/Equip button, each with the screen's script.
	static T[] ShopButtons<T>(Transform panel, GameObject buyEquip) where T : Component
	{
		// The third element is not a new object: the script is added to the Buy/Equip object
		// itself, which already has its collider.
		return new T[] { Button<T>("Button_Left", panel), Button<T>("Button_Right", panel), buyEquip.AddComponent<T>() };
	}

	static void BuildCharacters(UIManager ui, Transform panel, Counters store, Counters menu, Button_SubMenu openCharacters)
	{
		// One label is shared by select, move-left, move-right and the menu's characters button,
		// so any of them can write it.
		Button_SubMenu select = Sub("Button_SelectCharacter", panel, store);
		UILabel selectLabel = Label("characterSelectLabel", select.transform);
		select.characterSelectLabel = selectLabel;
		openCharacters.characterSelectLabel = selectLabel;
		Sub("Button_MoveCharacterRight", panel).characterSelectLabel = selectLabel;
		Sub("Button_MoveCharacterLeft", panel).characterSelectLabel = selectLabel;
		Sub("Button_BackCharacters", panel, menu);
		// The select button's BoxCollider, which UIManager holds.
		ui.selectCharacter = select.GetComponent<Collider>();
		ui.characterTitle = Label("characterTitle", panel);
		ui.characterIcon = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			ui.characterIcon[i] = Icon("characterIcon[" + i + "]", panel);
		}
		// The lock over a hero not owned, with that hero's purchase.
		ui.locks[1] = Panel("locks[1]", panel, false);
		Button<Button_BuyIAP>("Button_Item11_Lioness", ui.locks[1].transform);
		Button<Button_BuyIAP>("Button_Item12_Sting", ui.locks[1].transform);
	}

	// A hero icon that idles and taunts (IconAnimation_Idle).
	static GameObject Icon(string name, Transform panel)
	{
		// Two clips and the idle script on a bare object, used for both armor and character icons.
		GameObject icon = Obj(name, panel);
		Clips(icon, "Idle", "Taunt");
		icon.AddComponent<IconAnimation_Idle>();
		return icon;
	}

	static void BuildNewGame(UIManager ui, Transform panel)
	{
		// [2] and [3] the two heroes to pick, [1] the confirmation shown after a pick.
		ui.newGameAssets = new GameObject[4];
		ui.newGameAssets[0] = Obj("newGameAssets[0]", panel);
		ui.newGameAssets[1] = Panel("newGameAssets[1]", panel, false);
		UILabel choice = Label("choiceLabel", ui.newGameAssets[1].transform);
		Sub("Button_YesCharacter", ui.newGameAssets[1].transform);
		Sub("Button_NoCharacter", ui.newGameAssets[1].transform);
		Button_SubMenu sting = Sub("Button_Sting", panel);
		Button_SubMenu lioness = Sub("Button_Lioness", panel);
		sting.characterSelectLabel = choice;
		lioness.characterSelectLabel = choice;
		ui.newGameAssets[2] = sting.gameObject;
		ui.newGameAssets[3] = lioness.gameObject;

		// The heroes shown while choosing: child 0 Lioness, child 1 Sting.
		GameObject choose = Obj("PlayerChoose", null, typeof(PlayerSelect));
		// It is switched off before its children are made, so both hero models start inactive in
		// the hierarchy.
		choose.SetActive(false);
		// Creation order fixes child 0 as Lioness and child 1 as Sting.
		Clips(Obj("PlayerChooseLioness", choose.transform), lionessClips);
		Clips(Obj("PlayerChooseSting", choose.transform), stingClips);
		ui.choosePlayer = choose;
	}

	static void BuildGameOver(UIManager ui, CoinManager coins, Transform panel, Counters menu, Dictionary<string, Transform> under)
	{
		// [0] save me, [1] results, [2] revive countdown, [3] buy gems, [4] purchase result,
		// [5] level-up reward, [6] high-score banner, [7] upgrade hint, [8] free-revive offer.
		ui.gameOverPanels = new GameObject[9];
		Transform[] p = new Transform[9];
		for (int i = 0; i < 9; i++)
		{
			ui.gameOverPanels[i] = Panel("gameOverPanels[" + i + "]", panel, false);
			p[i] = ui.gameOverPanels[i].transform;
		}
		Sub("Button_SaveMe", p[0]);
		Sub("Button_SkipSaveMe", p[0]);

		// The results: [4] the XP bar, [5] and [6] shown when the count-up ends, the others texts.
		ui.gameOverAssets = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			string name = "gameOverAssets[" + i + "]";
			if (i == 4)
			{
				ui.gameOverAssets[i] = Obj(name, p[1], typeof(UISlider));
			}
			else if (i == 5 || i == 6)
			{
				ui.gameOverAssets[i] = Obj(name, p[1]);
			}
			else
			{
				ui.gameOverAssets[i] = Label(name, p[1]).gameObject;
			}
		}
		LabelSize("Label_RunAgain", Sub("Button_RunAgain", p[1]).transform);
		Sub("Button_MenuGameOver", p[1], menu);
		coins.coinLabelGameOverTotal = Label("coinLabelGameOverTotal", p[1]);

		// The countDownNumber placeholder goes under the revive countdown page.
		under["countDownNumber"] = p[2];
		Sub("Button_NoGems", p[3]);
		// These buy buttons reuse names of store items, so lookups by those names find only one
		// object for each.
		foreach (string item in new string[] { "Button_Item5_HandfulOfGems", "Button_Item6_PouchGems", "Button_Item7_PileOfGems" })
		{
			Button<Button_BuyIAP>(item, p[3]);
		}
		Sub("Button_BackToGameOver", p[4]);
		ui.purchaseTitle[1] = Label("purchaseTitle[1]", p[4]);
		ui.purchaseMessage[1] = Label("purchaseMessage[1]", p[4]);
		Sub("Button_BackFromLevelUp", p[5]);
		under["levelUpAssets"] = p[5];
		LabelSize("Label_Upgrade", Sub("Button_Upgrade", p[7], menu).transform);
		Sub("Button_MenuUpgrade", p[7], menu);
		Sub("Button_NoReviveGO", p[8]);
		Button<Button_BuyIAP>("Button_Item2_Revive", p[8]);
		// These three placeholders sit under the game-over panel itself, not under one of its
		// pages.
		under["panelGameOver"] = panel;
		under["gameOverStartPosition"] = panel;
		under["gameOverEndPosition"] = panel;
	}

	static void BuildTutorial(UIManager ui, Transform panel)
	{
		// The fading prompts keep their label at child 0 and sprites at 1 and 2; prompt 3's third
		// target is a 3D hand whose Renderer is faded instead.
		ui.tutorialObjects = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			GameObject prompt = Panel("tutorialObjects[" + i + "]", panel, false);
			ui.tutorialObjects[i] = prompt;
			if (i == 4 || i == 5 || i == 7)
			{
				continue;
			}
			Label("tutorial" + i + "Label", prompt.transform);
			Obj("tutorial" + i + "Sprite1", prompt.transform, typeof(UISprite));
			if (i == 3)
			{
				GameObject hand = Obj("tutorial3Hand", prompt.transform);
				Obj("tutorial3HandModel", hand.transform, Placeholders.RendererType());
			}
			else if (i != 9)
			{
				Obj("tutorial" + i + "Sprite2", prompt.transform, typeof(UISprite));
			}
		}
		Sub("Button_RageTutorial", ui.tutorialObjects[4].transform);
		Sub("Button_AttackTutorial", ui.tutorialObjects[5].transform);
		// The enemy-level hint closes on a click anywhere on it; its script has no name switch.
		Button<EnemyLevelTriggerTutorial>("Button_EnemyLevelHint", ui.tutorialObjects[7].transform);
	}

	/// <summary>
	/// Builds Nimus, the lasers, the treasure boxes, the orb, the trigger volumes and the iTween
	/// paths. It then fills CutsceneManager, whose scenery starts hidden.
	/// </summary>
	static void BuildWorld(UIManager ui, CutsceneManager cutscene, NimusBattleManager battleManager)
	{
		// One object carries the BoxCollider that SoundTrigger is given below, plus both Nimus
		// scripts.
		GameObject nimus = Obj("Nimus", null, typeof(BoxCollider), typeof(Nimus_Controller), typeof(NimusReset));
		GameObject nimusModel = Obj("NimusModel", nimus.transform);
		Animation nimusAnimation = Clips(nimusModel, nimusClips);
		cutscene.nimus = nimus;
		cutscene.animatedNimus = nimusAnimation;
		battleManager.nimus = nimus.transform;
		battleManager.animatedNimus = nimusAnimation;

		// NimusBattleManager collects child 0 of every Laser-tagged object when it wakes.
		for (int i = 1; i <= 2; i++)
		{
			GameObject laser = Obj("Laser" + i, null, typeof(BoxCollider));
			laser.tag = "Laser";
			Obj("Laser" + i + "Beam", laser.transform, Placeholders.RendererType());
		}
		// bombs has a spec of 3 with a Rigidbody each. The loop below hides them, so it has to
		// follow this call.
		Placeholders.Fill(battleManager);
		foreach (GameObject bomb in battleManager.bombs)
		{
			bomb.SetActive(false);
		}

		// Two boxes, each with the open and close clips and a TreasureBox script.
		TreasureBox("AnimatedBox");
		TreasureBox("NimusTreasureBox");

		// The Rage tag is set on the root; the spinning model is its child.
		GameObject orb = Obj("RageOrb", null, typeof(BoxCollider));
		orb.tag = "Rage";
		Clips(Obj("RageOrbModel", orb.transform), "OrbSpin");

		Obj("DeathSafetyNet", null, typeof(BoxCollider), typeof(DeathSafetyNet));
		Obj("DeathIntro", null, typeof(BoxCollider), typeof(DeathIntro));
		// The trigger holds Nimus's BoxCollider, the only Collider on that object.
		Obj("SoundTrigger", null, typeof(BoxCollider), typeof(SoundTrigger)).GetComponent<SoundTrigger>().nimus = nimus.GetComponent<Collider>();
		// The cutscene trigger's collider is set here, so Fill leaves triggerCutscene alone.
		cutscene.triggerCutscene = Obj("TriggerCutscene", null, typeof(BoxCollider), typeof(TriggerCutscene)).GetComponent<Collider>();
		Obj("EnemyLevelTriggerTutorial", null, typeof(BoxCollider), typeof(EnemyLevelTriggerTutorial));

		// The iTween paths the cutscene, the hero choice and the camera moves follow.
		Transform paths = Obj("Paths", null).transform;
		Path(paths, "playerPath1", new Vector3(0, 0, 0), new Vector3(0, 0, 10), new Vector3(0, 0, 20));
		Path(paths, "playerPath2", new Vector3(0, 0, 20), new Vector3(2, 0, 25), new Vector3(4, 0, 30));
		Path(paths, "playerPath3", new Vector3(4, 0, 30), new Vector3(4, 0, 35));
		Path(paths, "camPath", new Vector3(5, 3, -5), new Vector3(5, 3, 5), new Vector3(3, 3, 15));
		Path(paths, "cam3Path", new Vector3(-5, 4, 20), new Vector3(-3, 4, 25));
		Path(paths, "cam3Path2", new Vector3(-3, 4, 25), new Vector3(0, 5, 30), new Vector3(3, 5, 35));
		Path(paths, "nimusFallPath", new Vector3(0, 0, 22), new Vector3(0, 2, 24), new Vector3(0, 0, 26));
		Path(paths, "nimusCrawl", new Vector3(0, 0, 26), new Vector3(2, 0, 30), new Vector3(4, 0, 34));
		Path(paths, "nimusPunt", new Vector3(4, 0, 34), new Vector3(4, 10, 60), new Vector3(4, 0, 90));
		// These two paths sit far from the others, near the hero-choice spot, with CharOut
		// starting where CharSelect ends.
		Path(paths, "CharSelect", new Vector3(-107.778f, 2f, -4010f), new Vector3(-107.778f, 1.5f, -4005f));
		Path(paths, "CharOut", new Vector3(-107.778f, 1.5f, -4005f), new Vector3(-100f, 3f, -4000f), new Vector3(-90f, 5f, -3990f));

		// UIPanels[2] is UI_Cutscene, so the two swipe placeholders go under the cutscene panel.
		// scenery is a placeholder from this call, so it can only be hidden afterwards.
		Placeholders.Fill(cutscene, new Dictionary<string, Transform> { { "swipes", ui.UIPanels[2].transform } });
		cutscene.scenery.SetActive(false);
	}

	static void TreasureBox(string name)
	{
		GameObject box = Obj(name, null, typeof(BoxCollider));
		Clips(box, "box_open", "box_close");
		box.AddComponent<TreasureBox>();
	}

	static void Path(Transform parent, string name, params Vector3[] nodes)
	{
		// The path object takes the same name as the pathName.
		iTweenPath path = Obj(name, parent).AddComponent<iTweenPath>();
		path.pathName = name;
		path.nodes = new List<Vector3>(nodes);
	}

	/*------------------------------------------ PARTS ----------------------------------------*/

	static void Flags(Transform picker)
	{
		// Each flag is a Button_SubMenu under the picker, with its sprite added on the button
		// itself.
		for (int i = 0; i < flags.Length; i++)
		{
			Button_SubMenu button = Sub(flags[i], picker);
			button.gameObject.AddComponent<UISprite>().spriteName = flagSprites[i];
		}
	}

	/// <summary>
	/// With a null parent the object stays at the root. Components are added in the order given.
	/// </summary>
	static GameObject Obj(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent;
		}
		foreach (Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	/// <summary>
	/// The active state is set before any children are added, so children of a hidden panel start
	/// inactive in the hierarchy.
	/// </summary>
	static GameObject Panel(string name, Transform parent, bool active)
	{
		GameObject go = Obj(name, parent);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Tagged so that scripts finding the camera by tag reach this object. BuildMain adds the
	/// follow script to it.
	/// </summary>
	static GameObject MainCamera()
	{
		GameObject camera = Obj("Main Camera", null, typeof(Camera));
		camera.tag = "MainCamera";
		return camera;
	}

	/// <summary>
	/// The BoxCollider is added before T, so the script finds its collider already there.
	/// </summary>
	static T Button<T>(string name, Transform parent) where T : Component
	{
		return Obj(name, parent, typeof(BoxCollider), typeof(T)).GetComponent<T>();
	}

	// A Button_SubMenu; here, when given, is the screen whose coin and gem counters the button
	// refreshes (the screen it opens).
	static Button_SubMenu Sub(string name, Transform parent, Counters here = null)
	{
		// With no counters given, coins and gems stay unset. Placeholders lists both fields as
		// optional, so they stay unset.
		Button_SubMenu button = Button<Button_SubMenu>(name, parent);
		if (here != null)
		{
			button.coins = here.coins;
			button.gems = here.gems;
		}
		return button;
	}

	static UILabel Label(string name, Transform parent)
	{
		// A bare label object under the parent; callers build child order by the order of these
		// calls.
		return Obj(name, parent, typeof(UILabel)).GetComponent<UILabel>();
	}

	// A button's text that ButtonLabelSize places per language; it keeps this spot for English.
	static void LabelSize(string name, Transform parent)
	{
		// The English position and scale: (10, 0, 0) and (32, 32, 1).
		GameObject label = Obj(name, parent, typeof(UILabel));
		label.transform.localPosition = new Vector3(10f, 0f, 0f);
		label.transform.localScale = new Vector3(32f, 32f, 1f);
		label.AddComponent<ButtonLabelSize>();
	}

	// A tab or button graphic: a collider and its sprite at child 0.
	static GameObject Tab(string name, Transform parent)
	{
		// The sprite child is named after the tab plus "Sprite" and is child 0, provided nothing
		// else is added to the tab first.
		GameObject go = Obj(name, parent, typeof(BoxCollider));
		Obj(name + "Sprite", go.transform, typeof(UISprite));
		return go;
	}

	static Counters MakeCounters(string screen, Transform panel)
	{
		// Names follow the screen, for example Coins_Menu and Gems_Menu under UI_Menu.
		return new Counters { coins = Label("Coins_" + screen, panel), gems = Label("Gems_" + screen, panel) };
	}

	static Animation Clips(GameObject go, params string[] clips)
	{
		// Reuses an Animation already on the object, so repeated calls add clips to one component.
		// Each name is added with 1f, as in every call here.
		Animation animation = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		foreach (string clip in clips)
		{
			animation.AddClip(clip, 1f);
		}
		return animation;
	}
}
