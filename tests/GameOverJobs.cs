/*
 * Tests the game-over flow, from a hit or fall through the revive and Save Me offers, purchases,
 * results, level rewards and Run Again, down to what PlayerPrefs banks. Every test starts with
 * Player.StartRun and drives the run with Player.Type commands. It then checks the lines they
 * print (shown, hidden, label, anim, sound) and the game's instance singletons.
 */
using System.Collections.Generic;
using com.dataeye.apptutti.supersdk;
using UnityEngine;
using Xunit;

public class GameOverJobs
{
	// The only game-over panel shown.
	static int OnlyPanel()
	{
		// -1 means none is active; a second active panel fails the Assert, so any index returned
		// is alone.
		int shown = -1;
		for (int i = 0; i < UIManager.instance.gameOverPanels.Length; i++)
		{
			if (UIManager.instance.gameOverPanels[i].activeSelf)
			{
				Assert.Equal(-1, shown);
				shown = i;
			}
		}
		return shown;
	}

	// A death without a free revive, past both offers, to the end of the results.
	static List<string> DieToResults()
	{
		// Player.Type returns the lines of all five commands, the 10 s wait included, for callers
		// to search.
		return Player.Type("call Player_Life PlayerHit", "wait 1.1", "click Button_NoReviveGO", "click Button_SkipSaveMe", "wait 10");
	}

	[Fact]
	public void CliffFallFreezesTheRunThenTheBoughtFreeReviveIsUsedOnceAndTheNextDeathShowsGameOver()
	{
		Player.StartRun("Sting", false, () => PlayerPrefs.SetInt("FreeRevive", 0));
		// Two touches of the net must play playerFall once, so a fall already under way is not
		// started again.
		List<string> lines = Player.Type("wait 1", "touch DeathSafetyNet Player", "touch DeathSafetyNet Player");
		Assert.Single(lines.FindAll(l => l == "sound playerFall"));
		Assert.Contains("anim playerArmorS[0]: FallOffCliff", lines);
		Assert.True(TrackPool.instance.Frozen);
		Assert.False(Camera_FollowPlayer.instance.enabled);
		// 1.1 s later the free revive runs with panel 2, Idle and one revive counted; 3.2 s more
		// end it and the run resumes unfrozen with the camera following.
		lines = Player.Type("wait 1.1");
		Assert.Contains("shown gameOverPanels[2]", lines);
		Assert.Contains("anim playerArmorS[0]: Idle", lines);
		Assert.Equal(1, ChallengesManager.instance.reviveCount);
		Assert.Contains("hidden UI_GameOver", Player.Type("wait 3.2"));
		Assert.Equal("Running", Player_Controller.instance.state);
		Assert.False(TrackPool.instance.Frozen);
		Assert.True(Camera_FollowPlayer.instance.enabled);

		// With the free revive spent, the next hit plays Die and shows panel 0 alone.
		lines = Player.Type("call Player_Life PlayerHit", "wait 1.1");
		Assert.Contains("anim playerArmorS[0]: Die", lines);
		Assert.Contains("shown UI_GameOver", lines);
		Assert.Equal(0, OnlyPanel());
	}

	[Fact]
	public void InTheTutorialDeathRevivesWithoutAGameOverScreen()
	{
		// With true passed to StartRun, a hit revives without the game-over screen and counts no
		// death.
		Player.StartRun("Sting", true);
		List<string> lines = Player.Type("call Player_Life PlayerHit", "wait 1.1");
		Assert.DoesNotContain("shown UI_GameOver", lines);
		Assert.Equal("Running", Player_Controller.instance.state);
		Assert.Equal(1, Player_Life.instance.lifeCount);
		Assert.Equal(0, Player_Life.instance.deathCount);
	}

	[Fact]
	public void GameOverShowsOnePanelTheFirstRuleThatHoldsPicks()
	{
		Player.StartRun("Sting", false);
		Player.Type("call Player_Life PlayerHit", "wait 1.1");
		Assert.True(UIManager.instance.UIPanels[1].activeSelf);
		Assert.Equal(8, OnlyPanel());
		// canGetGem alone keeps panel 8; adding canSkipRevive switches to 3, so that flag's rule
		// is checked before the others met here.
		Player.Type("set UIManager UIManager.canGetGem true", "call UIManager EnableGameOverUI");
		Assert.Equal(8, OnlyPanel());
		Player.Type("set UIManager UIManager.canSkipRevive true", "call UIManager EnableGameOverUI");
		Assert.Equal(3, OnlyPanel());
	}

	[Fact]
	public void SkippingTheOffersFadesTheMusicAndShowsTheResults()
	{
		Player.StartRun("Sting", false);
		Player.Type("call Player_Life PlayerHit", "wait 1.1", "click Button_NoReviveGO");
		Assert.Equal(0, OnlyPanel());
		Player.Type("click Button_SkipSaveMe", "wait 1.1");
		Assert.Equal(1, OnlyPanel());
		Assert.Equal(0f, AudioMusic.instance.GetComponent<AudioSource>().volume);
		Assert.False(AudioMusic.instance.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void FailedPurchaseLeadsBackToTheOfferAndAPaidFreeReviveRevivesAtOnce()
	{
		Player.StartRun("Sting", false);
		Player.Type("call Player_Life PlayerHit", "wait 1.1");
		// With no paid answer set, the purchase fails onto panel 4 titled with store85's text, and
		// going back restores offer panel 8.
		List<string> lines = Player.Type("click Button_Item2_Revive", "wait 0.1");
		Assert.Contains("shown gameOverPanels[4]", lines);
		Assert.Contains("label purchaseTitle[1]: " + Player.L("store85"), lines);
		Player.Type("click Button_BackToGameOver");
		Assert.Equal(8, OnlyPanel());

		SuperSDK.getInstance().AnswerPaidForTest(true);
		Player.Type("click Button_Item2_Revive", "wait 0.1");
		Assert.True(UIManager.instance.gameOverPanels[2].activeSelf);
		Assert.True(PlayerPrefs.HasKey("FreeRevive"));
		Assert.Equal("Running", Player_Controller.instance.state);
		Assert.Equal(1, Player_Life.instance.lifeCount);
	}

	[Fact]
	public void SaveMeCostsAGemPerDeathOfTheRunAndWithTooFewGemsOffersThem()
	{
		// Worked costs from 3 gems: the first death's Save Me costs 1 (3 to 2) and the second's
		// costs 2 (2 to 0). The third, needing 3, finds too few and shows gem offer panel 3, from
		// which Button_NoGems leads to results panel 1.
		Player.StartRun("Sting", false, () => PlayerPrefs.SetInt("GemTotal", 3));
		Player.Type("call Player_Life PlayerHit", "wait 1.1", "click Button_NoReviveGO", "click Button_SaveMe");
		Assert.Equal(2, PlayerPrefs.GetInt("GemTotal"));
		Assert.Equal(2, OnlyPanel());
		Player.Type("wait 3.2");
		Assert.Equal("Running", Player_Controller.instance.state);

		Player.Type("call Player_Life PlayerHit", "wait 1.1", "click Button_SaveMe", "wait 3.2");
		Assert.Equal(0, PlayerPrefs.GetInt("GemTotal"));
		Assert.Equal(0, CoinManager.instance.gemCount);
		Assert.Equal(2, ChallengesManager.instance.reviveCount);
		Assert.Equal("Running", Player_Controller.instance.state);

		Player.Type("call Player_Life PlayerHit", "wait 1.1", "click Button_SaveMe");
		Assert.Equal(3, OnlyPanel());
		Player.Type("click Button_NoGems", "wait 1.1");
		Assert.Equal(1, OnlyPanel());
	}

	[Fact]
	public void ResultsCountUpSaveTheHighScoreAndPayTheLevelRewardIntoTheTotals()
	{
		Player.StartRun("Sting", false, () =>
		{
			PlayerPrefs.SetInt("Level_Sting", 1);
			PlayerPrefs.SetFloat("Experience_Sting", 0.99f);
			PlayerPrefs.SetInt("CoinTotal", 1200);
		});
		// Level 1 and 0.99 experience level up on the AddExperience call, so the results show
		// reward panel 6 and x50, and CoinTotal goes 1200 + 50 = 1250.
		Player.Type("call XPManager AddExperience", "wait 1");
		List<string> lines = DieToResults();
		int score = ScoreManager.instance.endScore;
		Assert.True(score > 0);
		Assert.Contains("label gameOverAssets[2]: " + score, lines);
		Assert.Contains("label gameOverAssets[7]: 0%", lines);
		Assert.Contains("shown gameOverPanels[6]", lines);
		Assert.Equal(score, PlayerPrefs.GetInt("Score"));
		Assert.Contains("label levelUpAssets[1]: x50", lines);
		Assert.Contains("label gameOverAssets[1]: 1250", lines);
		Assert.Equal(1250, PlayerPrefs.GetInt("CoinTotal"));

		// The reward is there to spend from the menu.
		Player.Type("click Button_BackFromLevelUp", "click Button_MenuGameOver", "click Button_Abilities", "click Button_Ability2");
		// Ability2 takes 250 of the 1250, so the reward is spendable.
		Assert.Equal(1000, PlayerPrefs.GetInt("CoinTotal"));
	}

	[Fact]
	public void RunAgainStartsANewRunWithTheRunsCountersReset()
	{
		Player.StartRun("Sting", false, () => PlayerPrefs.SetInt("FreeRevive", 0));
		// A coin, 4 kills, a fall with its free revive and a death give each counter checked after
		// Run Again a non-zero value to reset.
		Player.Type("set CoinManager CoinManager.enemyLevel 1", "call CoinManager AddEnemyCoins", "set StatsManager StatsManager.killCount 4", "touch DeathSafetyNet Player", "wait 5");
		DieToResults();
		List<string> lines = Player.Type("click Button_RunAgain");
		Assert.Contains("hidden UI_GameOver", lines);
		Assert.Contains("label coinLabel: 0", lines);
		Assert.Equal(0, CoinManager.instance.coinCount);
		Assert.Equal(0, ChallengesManager.instance.reviveCount);
		Assert.False(Player_Life.instance.freeReviveUsed);
		Assert.Equal(0, Player_Life.instance.deathCount);
		Assert.Equal(0, StatsManager.instance.killCount);
		Assert.Equal("Running", Player_Controller.instance.state);
		Assert.True(ScoreManager.instance.endScore < 5);
	}

	[Fact]
	public void OnLevelThreeTheRewardPanelLeadsToTheUpgradeHintAndOnToTheMenu()
	{
		Player.StartRun("Sting", false, () =>
		{
			PlayerPrefs.SetInt("Level_Sting", 2);
			PlayerPrefs.SetFloat("Experience_Sting", 0.99f);
		});
		Player.Type("call XPManager AddExperience");
		DieToResults();
		// The whole list must equal these two lines, in this order, and nothing else.
		Assert.Equal(new[] { "shown gameOverPanels[7]", "hidden gameOverPanels[5]" }, Player.Type("click Button_BackFromLevelUp"));
		List<string> lines = Player.Type("click Button_Upgrade");
		Assert.Contains("shown UI_Menu", lines);
		Assert.Contains("hidden UI_GameOver", lines);
	}

	[Fact]
	public void EachGameOverBanksThatRunsCoinsOnceWithTheRecords()
	{
		Player.StartRun("Sting", false, () =>
		{
			PlayerPrefs.SetInt("CoinTotal", 100);
			PlayerPrefs.SetInt("MostCoins", 2);
			PlayerPrefs.SetInt("TotalCoinsStat", 40);
		});
		// Worked totals: 3 coins at enemy level 1 make CoinTotal 100 + 3 = 103, MostCoins 3 over 2
		// and TotalCoinsStat 40 + 3 = 43. After Run Again one coin gives 104 and 44 while
		// MostCoins stays 3, so each game over banks its own run's coins once.
		Player.Type("set CoinManager CoinManager.enemyLevel 1", "call CoinManager AddEnemyCoins", "call CoinManager AddEnemyCoins", "call CoinManager AddEnemyCoins");
		Assert.Contains("label coinLabelGameOverTotal: 103", DieToResults());
		Assert.Equal(103, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal(3, PlayerPrefs.GetInt("MostCoins"));
		Assert.Equal(43, PlayerPrefs.GetInt("TotalCoinsStat"));

		Player.Type("click Button_RunAgain", "call CoinManager AddEnemyCoins");
		DieToResults();
		Assert.Equal(104, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal(3, PlayerPrefs.GetInt("MostCoins"));
		Assert.Equal(44, PlayerPrefs.GetInt("TotalCoinsStat"));
	}

	[Fact]
	public void GameOverSavesEachAchievementWhoseRuleHoldsAndKeepsThoseSaved()
	{
		Player.StartRun("Sting", false, () =>
		{
			PlayerPrefs.SetInt("Lioness", 1);
			PlayerPrefs.SetInt("Level_Sting", 3);
			PlayerPrefs.SetString("Achievement_StingLevel2", "kept");
			PlayerPrefs.SetInt("KillNimus", 1);
			PlayerPrefs.SetInt("SwampRun", 1);
		});
		// With the saved keys, 10 total kills meet the first list's rules, and each saved value
		// equals its key. The second list stays unsaved, and the StingLevel2 value shows a saved
		// achievement is not rewritten.
		Player.Type("set StatsManager StatsManager.totalKills 10");
		DieToResults();
		foreach (string key in new[] { "2Player", "StingLevel3", "nimus", "world2", "10Kills" })
		{
			Assert.Equal("Achievement_" + key, PlayerPrefs.GetString("Achievement_" + key));
		}
		foreach (string key in new[] { "StingLevel4", "world3", "100Kills", "revive1", "Weapons1" })
		{
			Assert.False(PlayerPrefs.HasKey("Achievement_" + key));
		}
		Assert.Equal("kept", PlayerPrefs.GetString("Achievement_StingLevel2"));
	}
}
