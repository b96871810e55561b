/*
 * Boots the intro scene (0) or the main scene (1) through Player's typed commands, then checks the
 * printed lines, the saved PlayerPrefs and which objects exist. Most tests start fresh with
 * Player.Start or StartAs, whose seed callback sets PlayerPrefs and Engine.Output before the
 * scene's startup code reads them. Waits are split so that a line missing after one wait and
 * present after the next pins down when it appears. One test runs Game.dll as its own process,
 * because quitting through the SDK ends the program.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class IntroJobs
{
	/// <summary>
	/// The first English story text, which the story test waits for before its first click.
	/// </summary>
	const string EnglishStory = "label story: Long ago, the tyrant Nimus seized the kingdom and filled it with monsters.";

	[Fact]
	public void StartLogsInAndTheSavedLanguagesStoryBeginsASecondLater()
	{
		// Player.Start returns nothing, so lines printed while the scene boots can only be
		// collected through a sink set up inside the seed.
		List<string> boot = new List<string>();
		Player.Start(0, () =>
		{
			// Set inside the seed so that startup lines such as the SDK login reach boot instead
			// of being printed before the test can collect them.
			Engine.Output = boot.Add;
			PlayerPrefs.SetString("Language", "German");
		});
		Assert.Contains("sdk: login PluginsManager", boot);
		Assert.Contains(boot, line => line.StartsWith("log: login success: "));
		Assert.Equal("German", Localization.instance.currentLanguage);
		// The split waits bracket the story's start: panels[1] is not shown at 0.9 s, and the
		// German label has appeared by 1.6 s (0.9 + 0.2 + 0.5).
		Assert.DoesNotContain("shown panels[1]", Player.Type("wait 0.9"));
		Assert.Contains("label story: Vor langer Zeit riss der Tyrann Nimus das Königreich an sich und füllte es mit Monstern.", Player.Type("wait 0.2", "wait 0.5"));

		// A saved language that does not load: the story begins in the fallback, Chinese.
		Player.Start(0, () => PlayerPrefs.SetString("Language", "Klingon"));
		Assert.Equal("Chinese", Localization.instance.currentLanguage);
		// The expected text is read through Localization with L, so it follows whatever the
		// Chinese table holds instead of a literal string.
		Assert.Contains("label story: " + Player.L("cutscene2"), Player.Type("wait 1.7"));
	}

	[Fact]
	public void FirstLaunchPickerSavesTheChosenLanguageAndStartsTheStoryInIt()
	{
		// With no seed there is no Language key, so Chinese is current but no key is written until
		// the player picks one.
		Player.Start(0);
		Assert.Equal("Chinese", Localization.instance.currentLanguage);
		Assert.False(PlayerPrefs.HasKey("Language"));
		List<string> picker = Player.Type("wait 1.2");
		// Equal checks the exact sequence, so within 1.2 s the picker shows with one sound and no
		// other line is printed.
		Assert.Equal(new[] { "shown panels[0]", "sound weaponSwoosh" }, picker);
		// Even at 3.2 s, panels[1] stays hidden while no language is chosen, unlike the
		// saved-language start.
		Assert.DoesNotContain("shown panels[1]", Player.Type("wait 2"));
		// The flag click prints only its sound; hiding the picker and starting the story follow in
		// the next wait.
		Assert.Equal(new[] { "sound weaponSwoosh" }, Player.Type("click Button_Italy"));
		List<string> story = Player.Type("wait 1.5");
		Assert.Contains("hidden panels[0]", story);
		Assert.Contains("label story: Tanto tempo fa, il tiranno Nimus conquistò il regno e lo riempì di mostri.", story);
		// The chosen language is saved under the same key that the other tests seed.
		Assert.Equal("Italian", PlayerPrefs.GetString("Language"));
	}

	[Fact]
	public void StoryStepsThroughItsTextsIgnoresAClickMidTransitionAndLoadsTheMainScene()
	{
		Player.Start(0, () => PlayerPrefs.SetString("Language", "English"));
		// 1.7 s covers the delay before the first text.
		Assert.Contains(EnglishStory, Player.Type("wait 1.7"));
		Player.Type("click Button_ContinueCutscene");
		// A second click right after the first prints nothing while the first click's transition
		// is still under way, which is why each later click follows a 1.2 s wait.
		Assert.Empty(Player.Type("click Button_ContinueCutscene"));
		Assert.Contains("label story: Two heroes, Sting and Lioness, swore to fight their way to his fortress.", Player.Type("wait 1.2"));
		Player.Type("click Button_ContinueCutscene");
		Assert.Contains("label story: Run, fight and build up your rage to defeat Nimus once and for all!", Player.Type("wait 1.2"));
		// A click on the last text hides the continue button and starts the change to the main
		// scene.
		Assert.Contains("hidden Button_ContinueCutscene", Player.Type("click Button_ContinueCutscene"));
		List<string> load = Player.Type("wait 1.6");
		// IndexOf returns -1 for a missing line, so this order check would also pass if the
		// loading label never printed; the Contains on the next line covers that case.
		Assert.True(load.IndexOf("label loading: Loading...") < load.IndexOf("scene 1 loaded"));
		Assert.Contains("label loading: Loading...", load);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		// The SDK object made in scene 0 can still be found after scene 1 has loaded.
		Assert.NotNull(Player.Find("PluginsManager"));
		// The language chosen during the intro is still current after the scene change.
		Assert.Equal("English", Localization.instance.currentLanguage);
	}

	[Fact]
	public void MainScreenFlagSwitchesLaterTextsAndTheIconAndCancelKeepsTheLanguage()
	{
		Player.Start(1, () => PlayerPrefs.SetString("Language", "Chinese"));
		Assert.Contains("shown mainUIPanels[1]", Player.Type("click Button_SetLocalization"));
		// Cancel goes back to the main panel and leaves the saved language unchanged.
		Assert.Contains("shown mainUIPanels[0]", Player.Type("click Button_CancelLocalization"));
		Assert.Equal("Chinese", PlayerPrefs.GetString("Language"));
		// Opening the picker and choosing the USA flag swaps the icon, closes the picker and saves
		// English.
		List<string> usa = Player.Type("click Button_SetLocalization", "click Button_USA");
		Assert.Contains("sprite languageIcon: united_states_of_america_square_icon_64", usa);
		Assert.Contains("hidden mainUIPanels[1]", usa);
		Assert.Equal("English", PlayerPrefs.GetString("Language"));
		// Texts shown later use the new language: the stats label reads in English.
		Assert.Contains("label statLabels[0]: High Score: 0", Player.Type("click Button_Menu", "click Button_Stats"));
	}

	[Fact]
	public void MainSceneLoadShowsTheFlagOfTheCurrentLanguage()
	{
		List<string> boot = new List<string>();
		Player.Start(1, () =>
		{
			Engine.Output = boot.Add;
			PlayerPrefs.SetString("Language", "Taiwan");
		});
		// The icon is set during boot, so its line is only seen because Output was redirected in
		// the seed; the sprite name is also checked on the object.
		Assert.Contains("sprite languageIcon: republic_of_china_square_icon_64", boot);
		Assert.Equal("republic_of_china_square_icon_64", UIManager.instance.languageIcon.spriteName);
	}

	[Fact]
	public void ButtonLabelsArePlacedPerLanguageWhenTheyShow()
	{
		Player.Start(1, () => PlayerPrefs.SetString("Language", "French"));
		Player.Type("click Button_Menu");
		Transform buyMore = Player.Find("Label_BuyMoreCoin").transform;
		Transform restore = Player.Find("Label_RestorePurchases").transform;
		// In French, opening the menu places and scales both labels.
		Assert.Equal(new Vector3(-7f, 0f, 0f), buyMore.localPosition);
		Assert.Equal(new Vector3(25f, 25f, 1f), buyMore.localScale);
		Assert.Equal(new Vector3(-8f, 0f, 0f), restore.localPosition);
		Assert.Equal(new Vector3(30f, 30f, 1f), restore.localScale);

		// A second start in Chinese leaves the buy label at zero, so French placement does not
		// carry over.
		Player.Start(1, () => PlayerPrefs.SetString("Language", "Chinese"));
		Player.Type("click Button_Menu");
		Assert.Equal(new Vector3(0f, 0f, 0f), Player.Find("Label_BuyMoreCoin").transform.localPosition);
	}

	[Fact]
	public void EscapeQuitsThroughTheSdkSavingThePrefs()
	{
		// Each run gets its own temporary prefs file so runs don't share saved state; it is passed
		// to Game.dll as the argument after the dll path.
		string prefs = Path.Combine(Path.GetTempPath(), "intro-jobs-" + Guid.NewGuid().ToString("N") + ".prefs");
		ProcessStartInfo info = new ProcessStartInfo("dotnet")
		{
			WorkingDirectory = AppContext.BaseDirectory,
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Game.dll"));
		info.ArgumentList.Add(prefs);
		using (Process game = Process.Start(info))
		{
			try
			{
				// stdin stays open: only the quit through the SDK ends the program.
				game.StandardInput.Write("wait 1.7\nclick Button_Italy\nkey Escape\nwait 1\n");
				game.StandardInput.Flush();
				// WaitForExit returns false after 60 s, so a game that never quits fails here
				// instead of hanging the test run.
				Assert.True(game.WaitForExit(60000));
				Assert.Contains("sdk: exit PluginsManager", game.StandardOutput.ReadToEnd());
				// The prefs file holds the Italian choice as a tab-separated key and value, so the
				// prefs were written before the process ended.
				Assert.Contains("Language\tItalian", File.ReadAllText(prefs));
			}
			finally
			{
				// Only a process that is still running, for example after a failed assert, is
				// killed; the prefs file is deleted in every case.
				if (!game.HasExited)
				{
					game.Kill();
				}
				File.Delete(prefs);
			}
		}
	}

	[Fact]
	public void MenuArrowPulsesWhileShownAndTheOrbHolderMovesWhenTheRunStarts()
	{
		Player.StartAs("Sting", true);
		Transform arrow = Player.Find("NotificationArrow").transform;
		Player.Type("click Button_Menu", "wait 0.45");
		// Sampling at two moments shows the pulse: scale x above 59 at 0.45 s and below 53 half a
		// second later.
		Assert.True(arrow.localScale.x > 59f);
		Player.Type("wait 0.5");
		Assert.True(arrow.localScale.x < 53f);
		Player.Type("click Button_PlayGameFromMenu");
		Assert.Equal(new Vector3(-5f, 4f, 0f), Player.Find("RageOrbHolder").transform.localPosition);
	}

	[Fact]
	public void DontDestroyKeepsOneGarbageCollectorThatCollectsEveryFrameFreqFrames()
	{
		Player.Start(1);
		// Going back to scene 0 after scene 1 runs its startup again; one frame lets the load
		// finish before counting.
		SceneManager.LoadScene(0);
		Engine.Frame();
		// The null check skips destroyed entries in AllObjects.
		Assert.Single(Engine.AllObjects, go => go != null && go.name == "GarbageCollectManager");
		// The count of generation-2 collections rises within one second of play, which this test
		// reads as the manager collecting.
		int collections = GC.CollectionCount(2);
		Player.Type("wait 1");
		Assert.True(GC.CollectionCount(2) > collections);
	}

	[Fact]
	public void NGUIDebugKeepsTheLast21LinesOnOnePersistentObject()
	{
		Player.Start(0);
		for (int i = 0; i < 25; i++)
		{
			NGUIDebug.Log("line " + i);
		}
		SceneManager.LoadScene(1);
		Engine.Frame();
		Assert.Single(Engine.AllObjects, go => go != null && go.name == "_NGUI Debug" && go.GetComponent<NGUIDebug>() != null);
		// mLines is private and static, so it is read through reflection and is the same list
		// before and after the scene change.
		List<string> lines = (List<string>)typeof(NGUIDebug).GetField("mLines", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		Assert.Equal(21, lines.Count);
		Assert.Equal("line 4", lines[0]);
	}
}
