/*
 * Drives the Nimus fight by calling NimusBattleManager methods by name with call and by setting
 * fields with set, then checks the printed sounds, Nimus_Controller's flags and speed, physics
 * layer collisions and PlayerPrefs. Every test starts a Sting run with the tutorial done through
 * Player.StartRun. Waits are split so an effect is missing before a moment and present after it,
 * which pins down the timing of bombs, vulnerability, hiding and the finishing cutscene.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class NimusJobs
{
	[Fact]
	public void BattleBombsSixTimesThenTwoHitsBringTheLaserAndFinalPhases()
	{
		Player.StartRun("Sting", false);
		NimusBattleManager battle = NimusBattleManager.instance;
		Nimus_Controller nimus = Player.Get<Nimus_Controller>("Nimus");
		// The first bomb ignites within 3 s of the battle starting, and only one bomb is falling
		// at that point.
		Assert.Contains("sound nimusIgnite", Player.Type("call NimusBattleManager InitiateBattle", "wait 3"));
		Assert.True(battle.isBombing);
		Assert.Single(battle.bombs, b => b.activeSelf && b.GetComponent<Rigidbody>().useGravity);
		// 17 more seconds let all six tosses finish, after which Nimus can be hit.
		Player.Type("wait 17");
		Assert.Equal(6, battle.bombTossCount);
		Assert.True(nimus.vulnerable);

		List<string> lines = Player.Type("call NimusBattleManager NimusHit", "wait 7");
		// Only sound lines are compared, in order; other printed lines are ignored.
		Assert.Equal(new[] { "sound nimusHit1", "sound youGotLucky", "sound nimus_StopMe" }, lines.FindAll(l => l.StartsWith("sound")));
		Assert.Equal(60f, nimus.speed);
		// After the first hit, collisions between layers 9 and 10 are ignored; the second hit
		// turns them back on.
		Assert.True(Physics.GetIgnoreLayerCollision(9, 10));

		lines = Player.Type("call NimusBattleManager NimusHit", "wait 2");
		Assert.Equal(new[] { "sound nimusHit2", "sound nimusEnough" }, lines.FindAll(l => l.StartsWith("sound")));
		Assert.False(Player.Get<Renderer>("Laser1Beam").enabled);
		Assert.False(Physics.GetIgnoreLayerCollision(9, 10));
		// The hero's running speed matches Nimus's 60.
		Assert.Equal(60f, Player_Controller.instance.running_speed);
	}

	[Fact]
	public void BombingStopsForGoodWhenTheHeroStopsRunning()
	{
		Player.StartRun("Sting", false);
		// Stopping the hero while bombing ends the bombing: once running resumes, no bomb ignites
		// and the toss count stays 0.
		Player.Type("call NimusBattleManager InitiateBattle", "set Player Player_Controller.state Idle", "wait 4");
		Assert.DoesNotContain("sound nimusIgnite", Player.Type("set Player Player_Controller.state Running", "wait 7"));
		Assert.Equal(0, NimusBattleManager.instance.bombTossCount);
	}

	[Fact]
	public void OnLevelFiveFortySecondsOfRunningAfterTheFirstHitMakeNimusVulnerable()
	{
		Player.StartRun("Sting", false);
		Nimus_Controller nimus = Player.Get<Nimus_Controller>("Nimus");
		// On level 5 only running time after the first hit counts: 39 s is not enough, 5 s idle
		// adds nothing, and 2 more seconds of running passes 40.
		Player.Type("set TrackPool TrackPool.RealLevel 5", "call NimusBattleManager NimusHit", "wait 39");
		Assert.False(nimus.vulnerable);
		Player.Type("set Player Player_Controller.state Idle", "wait 5");
		Assert.False(nimus.vulnerable);
		Player.Type("set Player Player_Controller.state Running", "wait 2");
		Assert.True(nimus.vulnerable);
	}

	[Fact]
	public void ResetFightPutsTheFightBackAndDeactivateNimusHidesHimAfterThreeSeconds()
	{
		Player.StartRun("Sting", false);
		Nimus_Controller nimus = Player.Get<Nimus_Controller>("Nimus");
		Player.Type("call NimusBattleManager NimusHit", "wait 1", "set Nimus Nimus_Controller.vulnerable true", "set Nimus Nimus_Controller.canRun false");
		Player.Type("call NimusBattleManager ResetFight");
		Assert.Equal(0, NimusBattleManager.instance.hitCount);
		Assert.False(nimus.vulnerable);
		Assert.True(nimus.canRun && nimus.inFrontOfPlayer);
		// DeactivateNimus hides him between 2.9 s and 3.1 s, and his speed is 80 in the meantime.
		Assert.DoesNotContain("hidden Nimus", Player.Type("call NimusBattleManager DeactivateNimus", "wait 2.9"));
		Assert.Equal(80f, nimus.speed);
		Assert.Contains("hidden Nimus", Player.Type("wait 0.2"));
	}

	[Fact]
	public void FinishingBlowWaitsForEachSwipeThenSavesTheKillAndRunsOn()
	{
		Player.StartRun("Sting", false);
		Player_Controller hero = Player_Controller.instance;
		// On level 6, touching the cutscene trigger starts the ending, and the screen is nearly
		// opaque within 1 s.
		Player.Type("set TrackPool TrackPool.RealLevel 6", "touch TriggerCutscene Player", "wait 1");
		Assert.True(CameraFade.instance.currentColor.a > 0.9f);
		List<string> lines = Player.Type("wait 8.5");
		Assert.Contains("sound nimus_TheEnd", lines);
		Assert.Contains("shown UI_Cutscene", lines);
		Assert.False(GameManager.instance.mainCam.enabled);
		// During the cutscene the hero has no state and the game camera is off.
		Assert.Null(hero.state);
		// Nothing prints while the scene waits for the first swipe.
		Assert.Empty(Player.Type("wait 4"));

		lines = Player.Type("set Player Player_Controller.swiped_down true", "wait 13");
		Assert.Contains("sound nimusNo", lines);
		Assert.Contains("sound nimus_ShadowsComing", lines);
		Assert.Contains("shown swipes[1]", lines);
		// The punt waits for the second swipe.
		Assert.DoesNotContain("sound nimus_Punt", Player.Type("wait 4"));

		lines = Player.Type("set Player Player_Controller.swiped_up true", "wait 5");
		Assert.Contains("shown panelLevelUp", lines);
		Assert.Contains("sound nimus_Punt", lines);
		Assert.True(PlayerPrefs.HasKey("KillNimus") && PlayerPrefs.HasKey("NimusKing"));
		Assert.Equal("Running", hero.state);
		Assert.Equal(40f, hero.running_speed);
		// After the ending the hero is placed 2 units above the start node of his current piece.
		Assert.Equal(hero.current_piece.StartNode.transform.position + new Vector3(0, 2, 0), hero.transform.position);
		Assert.True(GameManager.instance.mainCam.enabled);
	}

	[Fact]
	public void AfterNimusIsDefeatedTheTriggerTurnsOnNightmareModeWhereLevelFourJumpsBackToTwo()
	{
		Player.StartRun("Sting", false);
		// With nimusDefeated set, the trigger turns on nightmare mode without showing scenery.
		List<string> lines = Player.Type("set NimusBattleManager NimusBattleManager.nimusDefeated true", "touch TriggerCutscene Player");
		Assert.DoesNotContain("shown scenery", lines);
		Assert.True(GameManager.instance.nightmareMode);
		Player.Type("set TrackPool TrackPool.CurrentLevel 4", "touch DeathIntro Player");
		// In nightmare mode, touching DeathIntro on level 4 sends the track back to level 2.
		Assert.Equal(2, TrackPool.instance.CurrentLevel);
	}
}
