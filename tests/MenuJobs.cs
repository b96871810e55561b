/*
 * Checks the main scene's boot and its menus through typed commands, mostly starting from a saved
 * Lioness game that the local helper builds on Player.StartAs. Seeds write PlayerPrefs before
 * boot; the asserts then read PlayerPrefs, labels and sliders found by name, and the singletons
 * that boot fills, such as Player_Battle, CoinManager, RageManager and GameManager. Several tests
 * play a chain of clicks and waits and then compare both the printed lines and the saved values,
 * so the commands must be typed in the order a player opens the panels.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The main scene's boot and the menus, typed as a player would.
/// </summary>
public class MenuJobs
{
	// A saved game with Lioness as the hero and the tutorial done; more adds keys.
	static void Lioness(System.Action more = null)
	{
		// tutorial false makes StartAs set the Tutorial key; level 3 and experience 0.4 are
		// written before more runs, so more can overwrite them, as the level-ten test does.
		Player.StartAs("Lioness", false, () =>
		{
			PlayerPrefs.SetInt("Level_Lioness", 3);
			PlayerPrefs.SetFloat("Experience_Lioness", 0.4f);
			if (more != null)
			{
				more();
			}
		});
	}

	[Fact]
	public void BootLoadsTheWalletAndTheSavedHeroWithItsArmorAndWeapon()
	{
		Lioness(() =>
		{
			PlayerPrefs.SetInt("CurrentArmor_Lioness", 1);
			PlayerPrefs.SetInt("CurrentWeapon_Lioness", 2);
			PlayerPrefs.SetInt("Damage_Lioness", 3);
			PlayerPrefs.SetInt("Thievery_Lioness", 2);
		});
		// Nothing seeded the wallet or lives, so boot writes 0 coins, 5 gems and 1 life for the
		// hero.
		Assert.Equal(0, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal(5, PlayerPrefs.GetInt("GemTotal"));
		Assert.Equal(1, PlayerPrefs.GetInt("Life_Lioness"));
		// labelHP joins the localized armor2 text with the life count.
		Assert.Equal(Player.L("armor2") + "1", Player.Text("labelHP"));
		Assert.Equal("3", Player.Text("levelLabel"));
		// The slider shows the seeded experience 0.4 unchanged.
		Assert.Equal(0.4f, Player.Get<UISlider>("xpSlider").sliderValue);
		Assert.Equal(3, Player_Battle.instance.damage);
		Assert.Equal(2, CoinManager.instance.thievery);
		// With CurrentArmor 1, armor entry 1 is active and entry 0 is not.
		Assert.True(Player.Find("playerArmorL[1]").activeSelf);
		Assert.False(Player.Find("playerArmorL[0]").activeSelf);
		// With CurrentWeapon 2, weapon entries 4 and 5 are active and entry 0 is not.
		Assert.True(Player.Find("playerWeapons_L2[4]").activeSelf && Player.Find("playerWeapons_L2[5]").activeSelf);
		Assert.False(Player.Find("playerWeapons_L2[0]").activeSelf);
	}

	[Fact]
	public void AHeroWithNothingSavedGetsTheDefaults()
	{
		Player.StartAs("Sting", true);
		Assert.Equal(1, PlayerPrefs.GetInt("Life_Sting"));
		Assert.Equal("1", Player.Text("levelLabel"));
		// With no saved level or experience, the hero starts at level 1 with the slider at 0.1,
		// not 0.
		Assert.Equal(0.1f, Player.Get<UISlider>("xpSlider").sliderValue);
		Assert.Equal(1, Player_Battle.instance.damage);
		Assert.Equal(0, CoinManager.instance.thievery);
		Assert.True(Player.Find("playerArmorS[0]").activeSelf);
	}

	[Fact]
	public void VipGetsTwentyFiveGemsOnTheDaysFirstStartOnly()
	{
		// The daily marker key is VIP_ followed by today's date as yyyy/MM/dd, built here so it
		// matches the date the boot uses.
		string today = "VIP_" + System.DateTime.Today.ToString("yyyy/MM/dd");
		Lioness(() =>
		{
			PlayerPrefs.SetInt("VIP", 1);
			PlayerPrefs.SetInt("GemTotal", 10);
		});
		// 10 seeded gems plus 25 gives 35, and today's marker has been written.
		Assert.Equal(35, PlayerPrefs.GetInt("GemTotal"));
		Assert.True(PlayerPrefs.HasKey(today));

		// On a second start the same day, the marker is already present, so no gems are added.
		Lioness(() =>
		{
			PlayerPrefs.SetInt("VIP", 1);
			PlayerPrefs.SetInt("GemTotal", 35);
			PlayerPrefs.SetInt(today, 0);
		});
		Assert.Equal(35, PlayerPrefs.GetInt("GemTotal"));
		// The in-memory gem count matches the saved 35.
		Assert.Equal(35, CoinManager.instance.gemCount);
	}

	[Fact]
	public void MenuShowsTheSavedCountersAndPlayStartsARun()
	{
		Lioness(() =>
		{
			PlayerPrefs.SetInt("CoinTotal", 120);
			PlayerPrefs.SetInt("GemTotal", 7);
		});
		List<string> menu = Player.Type("click Button_Menu");
		Assert.Contains("shown UI_Menu", menu);
		Assert.Contains("hidden UI_Main", menu);
		// The menu counters show the seeded coin and gem totals.
		Assert.Equal("120", Player.Text("Coins_Menu"));
		Assert.Equal("7", Player.Text("Gems_Menu"));
		Assert.Equal("0/3", Player.Text("menuLabel"));
		List<string> play = Player.Type("click Button_PlayGameFromMenu");
		Assert.Contains("shown UI_Game", play);
		Assert.Contains("hidden UI_Menu", play);
		// Play puts the controller into its Running state.
		Assert.Equal("Running", Player_Controller.instance.state);
	}

	[Fact]
	public void OptionsShowTheSavedSettingsAndBackSavesTheSliders()
	{
		Lioness(() => PlayerPrefs.SetFloat("Sensitivity", 0.7f));
		Player.Type("click Button_Menu", "click Button_Options");
		// Sensitivity shows its seeded 0.7; music and sound were not seeded and read 1.
		Assert.Equal(0.7f, Player.Get<UISlider>("optionSliders[0]").sliderValue);
		Assert.Equal(1f, Player.Get<UISlider>("optionSliders[1]").sliderValue);
		Assert.Equal(1f, Player.Get<UISlider>("optionSliders[2]").sliderValue);
		Assert.False(Player.Get<UICheckbox>("checkBox").isChecked);
		// The sliders are changed directly with set, as dragging them would.
		Player.Type("set optionSliders[1] UISlider.sliderValue 0.3", "set optionSliders[2] UISlider.sliderValue 0.5");
		// Credits and back swap the two option panels, each printing exactly two lines in
		// show-then-hide order.
		Assert.Equal(new[] { "shown optionsPanels[1]", "hidden optionsPanels[0]" }, Player.Type("click Button_Credits"));
		Assert.Equal(new[] { "shown optionsPanels[0]", "hidden optionsPanels[1]" }, Player.Type("click Button_BackCredits"));
		Assert.Contains("shown UI_Menu", Player.Type("click Button_BackOptions"));
		// Back saves all three sliders, and sensitivity keeps its seeded 0.7.
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("Sensitivity"));
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("SoundVolume"));
		// Both apply from the next run.
		Player.Type("click Button_PlayGameFromMenu");
		Assert.Equal(0.3f, AudioMusic.instance.GetComponent<AudioSource>().volume);
		Assert.Equal(0.5f, AudioSound.instance.GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void StatsShowTheSavedRecordsAndTheHerosLevel()
	{
		Lioness(() =>
		{
			PlayerPrefs.SetInt("Score", 1200);
			PlayerPrefs.SetInt("MostCoins", 80);
			PlayerPrefs.SetInt("TotalCoinsStat", 300);
			PlayerPrefs.SetInt("MostKills", 5);
			PlayerPrefs.SetInt("TotalGamesStat", 2);
			PlayerPrefs.SetInt("TotalKillsStat", 20);
		});
		Player.Type("click Button_Menu", "click Button_Stats");
		// Each stat label is a localized prefix, a space and the value.
		Assert.Equal(Player.L("stat2") + " 1200", Player.Text("statLabels[0]"));
		Assert.Equal(Player.L("stat3") + " 80", Player.Text("statLabels[1]"));
		Assert.Equal(Player.L("stat7") + " 300", Player.Text("statLabels[4]"));
		// statLabels[6] shows the hero's level 3 from Level_Lioness.
		Assert.Equal(Player.L("stat11") + " 3", Player.Text("statLabels[6]"));
		Assert.Equal(0.4f, Player.Get<UISlider>("statLabels[7]").sliderValue);
		// Experience 0.4 shows as slider value 0.4 and as the text 40%.
		Assert.Equal("40%", Player.Text("statLabels[8]"));
		Assert.Equal(new[] { Player.L("stat4") + " 5", Player.L("stat6") + " 2", Player.L("stat8") + " 20" }, new[] { Player.Text("statLabels[2]"), Player.Text("statLabels[3]"), Player.Text("statLabels[5]") });

		// One game with seven kills.
		Player.Type("click Button_BackStats", "click Button_PlayGameFromMenu", "set StatsManager StatsManager.killCount 7");
		// Dying, refusing a revive and skipping the save-me screen ends the game, and the
		// game-over menu leads back to stats.
		Player.Type("call Player_Life PlayerHit", "wait 1.1", "click Button_NoReviveGO", "click Button_SkipSaveMe", "wait 1", "click Button_MenuGameOver", "click Button_Stats");
		// 7 kills beat MostKills 5; games become 2 + 1 = 3; total kills become 20 + 7 = 27.
		Assert.Equal(new[] { Player.L("stat4") + " 7", Player.L("stat6") + " 3", Player.L("stat8") + " 27" }, new[] { Player.Text("statLabels[2]"), Player.Text("statLabels[3]"), Player.Text("statLabels[5]") });
	}

	[Fact]
	public void ChallengePagesSwitchTabsAndCameraAndShowTheProgress()
	{
		Lioness(() =>
		{
			PlayerPrefs.SetString("FrenziedBlade", "FrenziedBlade");
			PlayerPrefs.SetInt("Armor_Lioness1", 1);
			PlayerPrefs.SetInt("Weapon1_Lioness", 1);
		});
		Transform cam = Player.Find("challengesViewCam").transform;
		// Grey is 128/255 in each channel with full alpha.
		Color grey = new Color(128f / 255f, 128f / 255f, 128f / 255f, 1f);
		Player.Type("click Button_Menu", "click Button_Challenges");
		Assert.True(Player.Find("UI_Challenges").activeSelf);
		// With the three seeded keys, each of the three progress labels counts 1.
		Assert.Equal(new[] { "1/5", "1/4", "1/10" }, new[] { Player.Text("progressLabels[0]"), Player.Text("progressLabels[1]"), Player.Text("progressLabels[2]") });
		// The challenges camera starts at y 4980 and moves to 5285 on the bonus page.
		Assert.Equal(4980f, cam.localPosition.y);
		Assert.Equal(grey, Player.Get<UISprite>("challengePanel[3]Sprite").color);
		// challengePanel[3] is greyed and its collider turned off, so it takes no clicks.
		Assert.False(Player.Get<Collider>("challengePanel[3]").enabled);
		Assert.Equal(new[] { "shown challengePanel[0]", "hidden challengePanel[1]" }, Player.Type("click Button_Bonus"));
		Assert.Equal(5285f, cam.localPosition.y);
		Assert.Equal(grey, Player.Get<UISprite>("challengePanel[2]Sprite").color);
		Assert.Equal(new[] { "hidden challengePanel[0]", "shown challengePanel[1]" }, Player.Type("click Button_Legendary"));
		Assert.Equal(4980f, cam.localPosition.y);
		Assert.Contains("shown UI_Menu", Player.Type("click Button_BackChallenges"));
	}

	[Fact]
	public void CharacterScreenSlidesToAnOwnedHeroAndSelectsIt()
	{
		Lioness(() =>
		{
			PlayerPrefs.SetInt("Sting", 1);
			PlayerPrefs.SetInt("Level_Sting", 5);
			PlayerPrefs.SetInt("Life_Sting", 3);
			PlayerPrefs.SetInt("CurrentArmor_Sting", 2);
			PlayerPrefs.SetInt("Damage_Sting", 3);
			PlayerPrefs.SetInt("Thievery_Sting", 2);
			PlayerPrefs.SetInt("RageMultiplier_Sting", 2);
		});
		Player.Type("click Button_Menu", "click Button_Characters");
		// Lioness is current, so the screen opens on her title, with characterIcon[1] at local
		// zero.
		Assert.Equal(Player.L("char4"), Player.Text("characterTitle"));
		Assert.Equal(Vector3.zero, Player.Find("characterIcon[1]").transform.localPosition);
		// Moving left takes a 1.2 s slide to Sting; because his key is 1 he is owned, so his lock
		// is hidden and the label offers selection.
		Player.Type("click Button_MoveCharacterLeft", "wait 1.2");
		Assert.Equal(Player.L("char3"), Player.Text("characterTitle"));
		Assert.Equal(Player.L("char1"), Player.Text("characterSelectLabel"));
		Assert.False(Player.Find("locks[1]").activeSelf);
		// World x is compared to three decimals because the slide ends on floating-point
		// positions.
		Assert.Equal(-107.778f, Player.Find("characterIcon[0]").transform.position.x, 3);
		// Selecting plays the taunt and voice, saves Sting as the active hero and loads his saved
		// keys into the UI and managers.
		List<string> select = Player.Type("click Button_SelectCharacter");
		Assert.Contains("anim characterIcon[0]: Taunt", select);
		Assert.Contains("sound voice", select);
		Assert.Equal("Sting", PlayerPrefs.GetString("ActivePlayer"));
		Assert.Equal("5", Player.Text("levelLabel"));
		Assert.Equal(Player.L("armor2") + "3", Player.Text("labelHP"));
		Assert.True(Player.Find("playerArmorS[2]").activeSelf);
		Assert.False(Player.Find("playerArmorL[0]").activeSelf);
		// Damage, thievery and rage multiplier come from Sting's seeded keys.
		Assert.Equal(new[] { 3, 2, 2 }, new[] { Player_Battle.instance.damage, CoinManager.instance.thievery, RageManager.instance.rageMultiplier });
		Player.Type("click Button_MoveCharacterRight", "wait 1.2");
		Assert.Equal(Player.L("char4"), Player.Text("characterTitle"));
	}

	[Fact]
	public void AHeroNotOwnedIsLockedAndOpensTheStoreUnlessTheOtherReachedLevelTen()
	{
		// No Sting key is seeded, so Sting is not owned.
		Lioness();
		Player.Type("click Button_Menu", "click Button_Characters", "click Button_MoveCharacterRight", "wait 1.2");
		Assert.Equal(Player.L("char2"), Player.Text("characterSelectLabel"));
		Assert.True(Player.Find("locks[1]").activeSelf);
		List<string> select = Player.Type("click Button_SelectCharacter");
		Assert.Contains("shown UI_Store", select);
		Assert.Contains("hidden UI_Characters", select);
		// Selecting a locked hero opens the store and leaves Lioness active.
		Assert.Equal("Lioness", GameManager.instance.activePlayer);

		// more runs after the helper's level 3, so Level_Lioness ends at 10.
		Lioness(() => PlayerPrefs.SetInt("Level_Lioness", 10));
		Player.Type("click Button_Menu", "click Button_Characters");
		// Opening the character screen with Lioness at level 10 writes the Sting key with Sting at
		// level 1.
		Assert.True(PlayerPrefs.HasKey("Sting"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level_Sting"));
	}

	[Fact]
	public void FirstRunChoosesAHeroThenTheRunBegins()
	{
		// A null hero leaves nothing owned or chosen; tutorial true leaves the Tutorial key unset.
		Player.StartRun(null, true);
		Assert.True(Player.Find("PlayerChoose").activeSelf);
		Assert.False(Player.Find("UI_Game").activeSelf);
		// The hero-choice panel appears within 2.1 s.
		Assert.Contains("shown UI_NewGame", Player.Type("wait 2.1"));
		Player.Type("click Button_Sting");
		Assert.Equal(Player.L("intro5"), Player.Text("choiceLabel"));
		// Declining clears the pending choice and keeps the Lioness button available.
		Player.Type("click Button_NoCharacter");
		Assert.Null(GameManager.instance.activePlayer);
		Assert.True(Player.Find("Button_Lioness").activeSelf);
		// Confirming Lioness saves ownership, level 1, the active hero, the first weapon and
		// Protection as the rage ability.
		Player.Type("click Button_Lioness", "click Button_YesCharacter");
		Assert.Equal(1, PlayerPrefs.GetInt("Lioness"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level_Lioness"));
		Assert.Equal("Lioness", PlayerPrefs.GetString("ActivePlayer"));
		Assert.Equal(1, PlayerPrefs.GetInt("Weapon0_Lioness"));
		Assert.Equal("Protection", PlayerPrefs.GetString("RageAbility"));
		Assert.False(Player.Find("UI_NewGame").activeSelf);
		// After 3 s the main camera has moved past x -107.7.
		Player.Type("wait 3");
		Assert.True(Camera.main.transform.position.x > -107.7f);
		// About 7.5 s after confirming, the choice scene hides and the run starts.
		List<string> run = Player.Type("wait 4.5");
		Assert.Contains("shown UI_Game", run);
		Assert.Contains("hidden PlayerChoose", run);
		Assert.Equal("Running", Player_Controller.instance.state);
	}
}
