/*
 * Tests that drive a running game through Player: StartRun begins a run for a hero, with or
 * without the tutorial, after an optional action seeds PlayerPrefs. Player.Type then feeds text
 * commands (click, wait, touch, set, call) and returns the lines the game printed, such as "shown
 * X", "label X: text" or "sound X", which the assertions match. Player.L looks up a localized
 * string by key, so expected labels follow the text tables. A Time.timeScale of 0.0001f is how the
 * tests recognize the game as paused, and 1f as running again. Each test starts its own run, so
 * none depends on another's state.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RunJobs
{
	[Fact]
	public void PauseCountsDownToResumeAndItsConfirmPanelsLeadToMenuOrNewRun()
	{
		// RageAbility is seeded before the run starts so that filling rage later fires the thief
		// ability, whose effect is particleFX[8] and whose flag is CoinManager.thief.
		Player.StartRun("Sting", false, () => PlayerPrefs.SetString("RageAbility", "KingOfThieves"));
		Assert.Contains("shown UI_Pause", Player.Type("click Button_Pause"));
		Assert.Equal(0.0001f, Time.timeScale);
		// While paused the pause button is hidden, so a second click is refused rather than
		// pausing twice.
		Assert.Contains("Button_Pause is not on screen", Player.Type("click Button_Pause"));
		// Resume does not unpause at once. It starts a countdown whose label steps through
		// pause10, pause11 and pause12 a second apart. Time stays slowed for the whole countdown,
		// and the game-over panel stays off.
		Assert.Contains("label countDownNumber: " + Player.L("pause10"), Player.Type("click Button_Resume"));
		Assert.False(Player.Find("gameOverPanels[8]").activeSelf);
		Assert.Contains("label countDownNumber: " + Player.L("pause11"), Player.Type("wait 1"));
		Assert.Contains("label countDownNumber: " + Player.L("pause12"), Player.Type("wait 1"));
		Assert.Equal(0.0001f, Time.timeScale);
		// The button comes back between 3 and 3.2 seconds after Resume, and only then does
		// timeScale return to 1.
		Assert.Contains("shown Button_Pause", Player.Type("wait 1.2"));
		Assert.Equal(1f, Time.timeScale);

		// An ability fired four seconds before a restart ends with that run.
		GameObject thiefEffect = Player_Particles.instance.particleFX[8];
		// The closing pause click leaves UI_Pause open, which the confirm-panel clicks below need.
		Player.Type("set RageManager RageManager.rageMultiplier 10", "call RageManager AddRage", "wait 4", "click Button_Pause");
		// Menu and Restart each open their own confirm panel, and answering No hides only that
		// panel, with no other output.
		Assert.Equal(new[] { "shown pauseUIPanel[2]" }, Player.Type("click Button_MenuPause"));
		Assert.Equal(new[] { "hidden pauseUIPanel[2]" }, Player.Type("click Button_NoMenu"));
		Assert.Equal(new[] { "shown pauseUIPanel[3]" }, Player.Type("click Button_Restart"));
		Assert.Equal(new[] { "hidden pauseUIPanel[3]" }, Player.Type("click Button_NoRestart"));
		// Confirming the restart closes the pause UI and restores normal speed. The ability that
		// was running must not carry over into the new run.
		Assert.Contains("hidden UI_Pause", Player.Type("click Button_Restart", "click Button_YesRestart"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(thiefEffect.activeSelf);
		Assert.False(CoinManager.instance.thief);
		// In the new run the ability can fire again: after one more AddRage and seven seconds, its
		// effect is active.
		Player.Type("call RageManager AddRage", "wait 7");
		Assert.True(thiefEffect.activeSelf);
		Assert.Contains("shown UI_Menu", Player.Type("click Button_Pause", "click Button_MenuPause", "click Button_YesMenu"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TutorialPromptsRunInTurnThenTheTutorialIsSavedAndItsPanelCloses()
	{
		// With the tutorial flag set, the tutorial panel opens as the run starts.
		Assert.Contains("shown UI_Tutorial", Player.StartRun("Sting", true));
		// Each EnableTutorialObjects call shows the next prompt, tutorialObjects[0] to [3], with
		// four seconds between calls.
		for (int i = 0; i < 4; i++)
		{
			Assert.Contains("shown tutorialObjects[" + i + "]", Player.Type("call UIManager EnableTutorialObjects", "wait 4"));
		}
		// The fifth call shows index 5, not 4, and pauses the game. Index 4 belongs to the first
		// rage orb, tested separately.
		Assert.Contains("shown tutorialObjects[5]", Player.Type("call UIManager EnableTutorialObjects"));
		Assert.Equal(0.0001f, Time.timeScale);
		// The attack button resumes play, and three seconds later the shared label has moved on to
		// tutorial8.
		Assert.Contains("label tutorial6Label: " + Player.L("tutorial8"), Player.Type("click Button_AttackTutorial", "wait 3"));
		Assert.Equal(1f, Time.timeScale);
		// Two more calls, three seconds apart, bring the same label to tutorial10.
		Assert.Contains("label tutorial6Label: " + Player.L("tutorial10"), Player.Type("call UIManager EnableTutorialObjects", "wait 3", "call UIManager EnableTutorialObjects", "wait 3"));
		Assert.Contains("shown tutorialObjects[8]", Player.Type("call UIManager EnableTutorialObjects", "wait 3"));
		Assert.Contains("shown tutorialObjects[9]", Player.Type("call UIManager EnableTutorialObjects", "wait 2.1"));
		// By the time the last prompt shows, the tutorial is saved to PlayerPrefs and the
		// GameManager flag is cleared. The panel itself closes three seconds later.
		Assert.Equal("Tutorial", PlayerPrefs.GetString("Tutorial"));
		Assert.False(GameManager.instance.tutorial);
		Assert.Contains("hidden UI_Tutorial", Player.Type("wait 3"));
	}

	[Fact]
	public void RageOrbFillsTheMeterAndTheFirstTutorialOrbWaitsForItsButton()
	{
		Player.StartRun("Sting", true);
		// In the tutorial, the first orb also shows tutorialObjects[4] and pauses until its button
		// is pressed. The second orb only plays the collect sound.
		Assert.Equal(new[] { "shown tutorialObjects[4]", "sound powerCollect" }, Player.Type("touch Player RageOrb"));
		Assert.Equal(0.0001f, Time.timeScale);
		Player.Type("click Button_RageTutorial");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new[] { "sound powerCollect" }, Player.Type("touch Player RageOrb"));
		Player.Type("touch Player AnimatedBox");
		// After two orbs and one treasure box, the meter reads 0.2.
		Assert.Equal(0.2f, RageManager.instance.rageMeter.sliderValue, 4);

		// A second orb taken while the first is still flying: each goes back to its own place.
		Transform first = Player.Find("RageOrbModel").transform;
		// The first model is moved to z 10 so that its place differs from the second model's place
		// at z 30.
		first.position = new Vector3(0f, 1f, 10f);
		// The second orb is built by hand with what the pickup uses: a collider, the "Rage" tag
		// and a child model with an Animation.
		GameObject orb = new GameObject("RageOrb2");
		orb.AddComponent<BoxCollider>();
		orb.tag = "Rage";
		GameObject model = new GameObject("RageOrbModel2");
		model.AddComponent<Animation>();
		model.transform.parent = orb.transform;
		model.transform.position = new Vector3(0f, 1f, 30f);
		// The second orb is touched 0.2 seconds into the first one's flight. A second later, each
		// model must be back at its own position, not the other's.
		Player.Type("touch Player RageOrb", "wait 0.2", "touch Player RageOrb2", "wait 1");
		Assert.Equal(new Vector3(0f, 1f, 10f), first.position);
		Assert.Equal(new Vector3(0f, 1f, 30f), model.transform.position);
	}

	[Fact]
	public void EnemyLevelHintShowsASecondLaterUnlessTheHeroIsStunned()
	{
		Player.StartRun("Sting", false);
		// The hint waits about a second after the trigger: nothing shows at 0.9 seconds, and it
		// shows by 1.1 seconds, pausing the game.
		Assert.DoesNotContain("shown tutorialObjects[7]", Player.Type("touch EnemyLevelTriggerTutorial Player", "wait 0.9"));
		Assert.Contains("shown tutorialObjects[7]", Player.Type("wait 0.2"));
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.Contains("hidden tutorialObjects[7]", Player.Type("click Button_EnemyLevelHint"));
		Assert.Equal(1f, Time.timeScale);
		// If the hero is stunned before that second is up, the hint never shows.
		Assert.Empty(Player.Type("touch EnemyLevelTriggerTutorial Player", "set Player Player_Controller.state Stunned", "wait 1.1"));
	}

	[Fact]
	public void TreasureBoxPaysOncePerOpeningWhileTheHeroAttacks()
	{
		Player.StartRun("Sting", false);
		CoinManager coins = CoinManager.instance;
		// A box touched while the hero is not attacking gives no output at all.
		Assert.Empty(Player.Type("touch AnimatedBox Player"));
		// With sub_state set to Attack the box opens and pays a roll of 5 to 9 coins, and the coin
		// label shows the new count.
		List<string> lines = Player.Type("set Player Player_Controller.sub_state Attack", "touch AnimatedBox Player");
		Assert.Contains("anim AnimatedBox: box_open", lines);
		Assert.Contains("sound coinsBattle", lines);
		Assert.InRange(coins.coinCount, 5, 9);
		Assert.Contains("label coinLabel: " + coins.coinCount, lines);
		int first = coins.coinCount;
		// A second touch on the same opening pays nothing.
		Player.Type("touch AnimatedBox Player");
		Assert.Equal(first, coins.coinCount);
		// OnEnable closes the box again, so the next attacking touch pays another 5 to 9 coins.
		Assert.Contains("anim AnimatedBox: box_close", Player.Type("call AnimatedBox OnEnable", "touch AnimatedBox Player"));
		Assert.InRange(coins.coinCount - first, 5, 9);

		int before = coins.coinCount;
		// The larger box pays 50 to 99 coins and 1 to 4 gems. The 5 is the gem total a fresh run
		// starts with, which is also why one gem makes 6 in the tests below.
		Player.Type("touch NimusTreasureBox Player");
		Assert.InRange(coins.coinCount - before, 50, 99);
		Assert.InRange(PlayerPrefs.GetInt("GemTotal"), 5 + 1, 5 + 4);
	}

	[Fact]
	public void TreasureBoxGivesFiveCoinsInTheTutorialAndOnARareRollAGem()
	{
		Player.StartRun("Sting", true);
		// In the tutorial a jump attack counts as attacking, and the box pays exactly 5 coins
		// instead of a roll.
		Player.Type("set Player Player_Controller.jumpAttack true", "touch AnimatedBox Player");
		Assert.Equal(5, CoinManager.instance.coinCount);
		Player.StartRun("Sting", false);
		// A fixed seed makes the roll come out as a gem: the gem sound plays, no coins are paid
		// and the gem total goes from 5 to 6.
		Random.InitState(35);
		Assert.Contains("sound gemPowerup", Player.Type("set Player Player_Controller.frenziedBlade true", "touch AnimatedBox Player"));
		Assert.Equal(0, CoinManager.instance.coinCount);
		Assert.Equal(6, PlayerPrefs.GetInt("GemTotal"));
	}

	[Fact]
	public void EnemyCoinsCountWithThieveryMultiplierAndThiefAndResetDropsThem()
	{
		Player.StartRun("Sting", false, () =>
		{
			PlayerPrefs.SetInt("CoinTotal", 100);
			PlayerPrefs.SetInt("Thievery_Sting", 2);
			PlayerPrefs.SetInt("DoubleCoins", 1);
		});
		// Level 1 rolls 1: (1 + 2) x 2, then tripled for a thief.
		Assert.Contains("label coinLabel: 6", Player.Type("set CoinManager CoinManager.enemyLevel 1", "call CoinManager AddEnemyCoins"));
		// With the thief flag on, the same roll pays 18, which is 6 tripled, so the label reads 6
		// + 18 = 24.
		Assert.Contains("label coinLabel: 24", Player.Type("set CoinManager CoinManager.thief true", "call CoinManager AddEnemyCoins"));
		// The run's 24 coins are added to the saved 100 as they come in, giving 124.
		Assert.Equal(124, CoinManager.instance.coinTotal);
		Player.Type("call CoinManager AddGem");
		Assert.Equal(6, PlayerPrefs.GetInt("GemTotal"));
		// ResetCoins empties the run's count and takes those 24 back off the total, leaving 100.
		Assert.Contains("label coinLabel: 0", Player.Type("call CoinManager ResetCoins"));
		Assert.Equal(100, CoinManager.instance.coinTotal);
	}

	[Fact]
	public void ExperienceGrowsByTheLevelsStepTimesItsMultiplierUntilLevelTen()
	{
		Player.StartRun("Sting", false, () =>
		{
			PlayerPrefs.SetInt("Level_Sting", 2);
			PlayerPrefs.SetFloat("Experience_Sting", 0.85f);
			PlayerPrefs.SetInt("XPMod5", 1);
		});
		GameObject particle = Player_Particles.instance.particleFX[1];
		// Level 2's step 0.02 times 5.
		Player.Type("call XPManager AddExperience");
		Assert.Equal(0.95f, PlayerPrefs.GetFloat("Experience_Sting"), 4);
		Assert.Equal(0.95f, XPManager.instance.xpSlider.sliderValue, 4);
		// The level-up is saved at once; its particle goes off three seconds later.
		Assert.Contains("sound levelUp", Player.Type("call XPManager AddExperience"));
		Assert.Equal(3, PlayerPrefs.GetInt("Level_Sting"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("Experience_Sting"));
		Assert.True(particle.activeSelf);
		// The level-up particle is still on at 2.8 seconds and off by 3.1 seconds.
		Player.Type("wait 2.8");
		Assert.True(particle.activeSelf);
		Player.Type("wait 0.3");
		Assert.False(particle.activeSelf);
		// At level 10, AddExperience adds nothing.
		Player.Type("set XPManager XPManager.level 10", "call XPManager AddExperience");
		Assert.Equal(0f, PlayerPrefs.GetFloat("Experience_Sting"));
	}

	[Fact]
	public void HitTakesALifeAndTheLastOneStartsTheDeath()
	{
		Player.StartRun("Sting", false, () => PlayerPrefs.SetInt("Life_Sting", 2));
		// With two lives saved, the first hit only updates the lives label, to 1.
		Assert.Equal(new[] { "label labelHP: " + Player.L("armor2") + 1 }, Player.Type("call Player_Life PlayerHit"));
		// The hit that leaves 0 lives also sets the controller state to Dead.
		Assert.Contains("label labelHP: " + Player.L("armor2") + 0, Player.Type("call Player_Life PlayerHit"));
		Assert.Equal("Dead", Player_Controller.instance.state);
	}

	[Fact]
	public void LevelChangeSwitchesMusicOffLevelOneAndDropsTheIntroScenery()
	{
		Player.StartRun("Sting", false);
		AudioSource music = AudioMusic.instance.GetComponent<AudioSource>();
		// The first level change keeps level 1 and its music, and leaves the intro scenery in
		// place for at least 6.1 seconds.
		Assert.DoesNotContain("hidden introScenery", Player.Type("touch DeathIntro Player", "wait 6.1"));
		Assert.Equal(1, TrackPool.instance.CurrentLevel);
		Assert.Equal("levelMusic[0]", music.clip.name);
		Player.Type("touch DeathIntro Player");
		// The second change reaches level 2 and switches to levelMusic[2]. The intro scenery is
		// hidden between 5.9 and 6.1 seconds after it.
		Assert.Equal(2, TrackPool.instance.RealLevel);
		Assert.Equal("levelMusic[2]", music.clip.name);
		Assert.DoesNotContain("hidden introScenery", Player.Type("wait 5.9"));
		Assert.Contains("hidden introScenery", Player.Type("wait 0.2"));
		// Past the boss level, the seventh change goes back to level 2.
		List<string> lines = Player.Type("touch DeathIntro Player", "touch DeathIntro Player", "touch DeathIntro Player", "touch DeathIntro Player", "touch DeathIntro Player");
		// None of the five further changes may print an error line.
		Assert.DoesNotContain(lines, line => line.StartsWith("error:"));
		Assert.Equal(2, TrackPool.instance.CurrentLevel);
		Assert.Equal("levelMusic[2]", music.clip.name);
	}

	[Fact]
	public void NimusVoiceLinesOnItsOwnColliderOnly()
	{
		Player.StartRun("Sting", false);
		// The trigger plays its line only when Nimus enters it. The hero entering plays nothing.
		Assert.Equal(new[] { "sound nimbotsAttack" }, Player.Type("touch SoundTrigger Nimus"));
		Assert.Empty(Player.Type("touch SoundTrigger Player"));
		// On level 6 the trigger plays a different line, followed by a second line one second
		// later.
		Assert.Equal(new[] { "sound nimus_Fool" }, Player.Type("set TrackPool TrackPool.CurrentLevel 6", "touch SoundTrigger Nimus"));
		Assert.Equal(new[] { "sound nimus_SpeedGrave" }, Player.Type("wait 1"));
	}

	[Fact]
	public void EachParticlePairShowsAndHidesItsEffect()
	{
		Player.StartRun("Sting", false);
		string[] names = { "Stars", "LevelUp", "Protection", "Coins", "Gem", "Faedora", "Revive", "FavorGods", "Thief", "Land", "Swift", "Leaves", "BossHalo", "Parry" };
		// The names are listed in particleFX index order, so each Enable/Disable pair must show
		// and hide exactly the effect at index i and nothing else.
		for (int i = 0; i < names.Length; i++)
		{
			Assert.Equal(new[] { "shown particleFX[" + i + "]" }, Player.Type("call Player_Particles Enable" + names[i]));
			Assert.Equal(new[] { "hidden particleFX[" + i + "]" }, Player.Type("call Player_Particles Disable" + names[i]));
		}
		// Child "1" of the Faedora effect, particleFX[5], carries a Rigidbody set to push upward
		// with a force of 500.
		Transform hat = Player.Find("particleFX[5]/1").transform;
		Assert.Equal(500f, hat.GetComponent<Rigidbody>().force.y);
		// What the push would do; no physics runs here.
		hat.localPosition = new Vector3(0, 3, 0);
		hat.GetComponent<Rigidbody>().velocity = Vector3.up;
		// DisableFaedora must put the child back at its local origin and stop it, so that the next
		// enable starts from rest.
		Player.Type("call Player_Particles DisableFaedora");
		Assert.Equal(Vector3.zero, hat.localPosition);
		Assert.Equal(Vector3.zero, hat.GetComponent<Rigidbody>().velocity);
		// DisableAllParticles prints hides only for the two effects that are on, in index order.
		Assert.Equal(new[] { "shown particleFX[0]", "shown particleFX[13]", "hidden particleFX[0]", "hidden particleFX[13]" },
			Player.Type("call Player_Particles EnableStars", "call Player_Particles EnableParry", "call Player_Particles DisableAllParticles"));
	}
}
