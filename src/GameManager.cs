using UnityEngine;
using System.Collections;

/// <summary>
/// Starts, revives and ends runs. It sits on the object named "GameManager" beside IAP_Manager, so
/// the SuperSDK's pay results reach IAP_Manager.payResult.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager instance;
	// Hidden 6 seconds after the first level change past level 1 (DeathIntro).
	public GameObject introScenery;

	// "Sting", "Lioness", or null until a hero is chosen.
	[System.NonSerialized]
	public string activePlayer;
	[System.NonSerialized]
	public bool tutorial;
	[System.NonSerialized]
	public bool nightmareMode;
	[System.NonSerialized]
	public Camera mainCam;

	void Awake()
	{
		// Set here, not in Start, because other scripts' Start read them.
		instance = this;
		if(PlayerPrefs.HasKey("ActivePlayer"))
		{
			activePlayer = PlayerPrefs.GetString("ActivePlayer");
		}
		else
		{
			activePlayer = null;
		}
		// UIManager saves the Tutorial key when the tutorial ends.
		tutorial = !PlayerPrefs.HasKey("Tutorial");
		mainCam = Camera.main;
	}

	/// <summary>
	/// Starts a new run. With no hero yet the new-game choice comes first, and PlayerSelect.Move2
	/// calls this again once the hero is confirmed.
	/// </summary>
	public void ResetGame()
	{
		if(activePlayer == null)
		{
			UIManager.instance.StartCoroutine("ChooseCharacter");
			return;
		}

		// An ability still running from a run left through the pause menu would switch off the
		// new run's early.
		RageManager.instance.StopAllCoroutines();
		Player_Particles.instance.DisableAllParticles();
		UndoDeath();
		// The cutscene turns tilt off and nothing else turns it back on.
		Player_Controller.instance.canTilt = true;
		RageManager.instance.rageMeter.sliderValue = 0f;

		CoinManager.instance.ResetCoins();
		// The results' count-ups save GemTotal without telling CoinManager.
		CoinManager.instance.gemCount = PlayerPrefs.GetInt("GemTotal");
		Player_Life.instance.freeReviveUsed = false;
		Player_Life.instance.deathCount = 0;
		StatsManager.instance.killCount = 0;
		XPManager.instance.levelUp = false;
		UIManager.instance.canShowGem = false;
		UIManager.instance.canSkipRevive = false;
		UIManager.instance.revive = false;
		UIManager.instance.canGetGem = false;
		ChallengesManager.instance.reviveCount = 0;
		ScoreManager.instance.endScore = 0;

		if(nightmareMode)
		{
			// Undoes what TriggerCutscene set for nightmare mode.
			TrackPool.instance.Levels[4].lastlevel = false;
			nightmareMode = false;
		}
		NimusBattleManager.instance.ResetFight();
		TrackPool.instance.CurrentLevel = 0;
		TrackPool.instance.RealLevel = 0;
		introScenery.SetActive(true);
		AudioMusic.instance.StartCoroutine("SwitchMusic");
		AudioSound.instance.LoadSound();

		// CameraClip sets the far clip to 0 behind the results and the menu.
		mainCam.farClipPlane = 250f;
		Time.timeScale = 1f;
		UIManager.instance.DisableGameOverUI();
		UIManager.instance.EnableGameUI();
		if(tutorial)
		{
			// The tutorial prompts sit in UI_Tutorial; step 9 hides it again.
			UIManager.instance.EnableTutorialUI();
		}
	}

	/// <summary>
	/// Button_Pause left time at 0.0001 and neither caller restores it. true starts a new run;
	/// false ends this one, dropping its unbanked coins, and the caller shows the menu.
	/// </summary>
	public void ResetFromPause(bool restart)
	{
		Time.timeScale = 1f;
		if(restart)
		{
			ResetGame();
			// Button_YesRestart, unlike Button_YesMenu, does not show the pause button again.
			if(PlayerPrefs.HasKey("ProVersion"))
			{
				UIManager.instance.pauseButtons[0].SetActive(true);
			}
			else
			{
				UIManager.instance.pauseButtons[1].SetActive(true);
			}
		}
		else
		{
			TrackPool.instance.Frozen = true;
			Camera_FollowPlayer.instance.enabled = false;
			Player_Controller.instance.canTrackSpeed = false;
			Player_Controller.instance.running_speed = 0f;
			Player_Controller.instance.state = "Idle";
			ScoreManager.instance.canCount = false;
			CoinManager.instance.ResetCoins();
		}
	}

	/// <summary>
	/// The final results: banks the run, then clears the revive offers so that EnableGameOverUI
	/// shows panel 1 and counts up. endScore is already final, since the death stopped the count.
	/// </summary>
	IEnumerator ShowGameOverUI()
	{
		CoinManager.instance.GameOverAddCoin();
		// The game and kill records, saved beside the coin records before the achievements read them.
		StatsManager stats = StatsManager.instance;
		stats.totalGames++;
		stats.totalKills += stats.killCount;
		if(stats.mostKills < stats.killCount)
		{
			stats.mostKills = stats.killCount;
			PlayerPrefs.SetInt("MostKills", stats.mostKills);
		}
		PlayerPrefs.SetInt("TotalGamesStat", stats.totalGames);
		PlayerPrefs.SetInt("TotalKillsStat", stats.totalKills);
		GameCenterAchievements.instance.SubmitAchievements();
		UIManager.instance.canShowGem = false;
		UIManager.instance.canGetGem = false;
		UIManager.instance.revive = false;
		UIManager.instance.canSkipRevive = true;
		UIManager.instance.EnableGameOverUI();
		yield break;
	}

	/// <summary>
	/// The free revive: the run goes on with its coins, score and level, after UIManager's
	/// countdown, as Button_Resume resumes.
	/// </summary>
	IEnumerator RevivePlayer()
	{
		ChallengesManager.instance.reviveCount++;
		Revive();
		// Time stands until the countdown's third text, which sets it back to 1.
		Time.timeScale = 0.0001f;
		UIManager.instance.canShowGem = false;
		UIManager.instance.canGetGem = false;
		UIManager.instance.revive = true;
		UIManager.instance.EnableGameOverUI();
		UIManager.instance.StartCoroutine("CountDown");
		yield break;
	}

	// The tutorial revives at once, with no game-over screen.
	IEnumerator ReviveTutorial()
	{
		Revive();
		yield break;
	}

	IEnumerator DeactivateIntroScenery(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		introScenery.SetActive(false);
	}

	void Revive()
	{
		UndoDeath();
		Player_Particles.instance.EnableRevive();
		// Player_Life cancels this with the other effects if the hero dies first.
		Player_Particles.instance.Invoke("DisableRevive", 1f);
	}

	/// <summary>
	/// Undoes what Player_Life.OnDeath and DeathSafetyNet leave, lives included, and what an ability
	/// stopped by the game over left on.
	/// </summary>
	void UndoDeath()
	{
		Player_Controller player = Player_Controller.instance;
		Player_Life.instance.StartLife();
		TrackPool.instance.Frozen = false;
		Camera_FollowPlayer.instance.enabled = true;
		if(player.fall_off_cliff)
		{
			// Back on the track over the edge, as CutsceneManager puts the hero back after the
			// cutscene.
			player.transform.position = player.current_piece.StartNode.transform.position + new Vector3(0, 2, 0);
			player.transform.LookAt(player.current_piece.EndNode.transform);
			player.node = 1;
			player.fall_off_cliff = false;
		}
		player.canTrackSpeed = true;
		player.state = "Running";
		// Ends the Die or FallOffCliff clip.
		player.CacheAnimations();
		// The speed CutsceneManager resumes the run at.
		player.running_speed = 40f;
		player.frenziedBlade = false;
		CoinManager.instance.thief = false;
		ScoreManager.instance.canCount = true;
	}
}
