/*
 * Unlocks achievements by writing marker keys into PlayerPrefs. Each check compares a counter, a
 * score or the presence of other keys against a fixed threshold. When the threshold is met and the
 * marker is absent, the marker is stored with its own name as the value. Awake publishes the
 * component as a static instance, and SubmitAchievements reads the StatsManager, ScoreManager and
 * ChallengesManager instances, so those must exist whenever it runs. Markers are only added here
 * and never removed, so a repeated call rewrites nothing already unlocked.
 */
using UnityEngine;

public class GameCenterAchievements : MonoBehaviour 
{
	/// <summary>
	/// Holds whichever component ran Awake last; callers reach SubmitAchievements through it.
	/// </summary>
	public static GameCenterAchievements instance;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Every check is independent and runs on each call, so one call can unlock several tiers at
	/// once. For example, with totalKills at 150 the 10- and 100-kill markers are both written,
	/// while the 1000 and 10000 checks fail. Each marker is written at most once, because its own
	/// HasKey test comes first in its condition.
	/// </summary>
	public void SubmitAchievements()
	{

		//KILLS
		if(!PlayerPrefs.HasKey("Achievement_10Kills") && StatsManager.instance.totalKills>=10)
		{
			// These four tiers are driven by StatsManager.totalKills; the _1 tiers below use the
			// separate killCount counter.
			PlayerPrefs.SetString("Achievement_10Kills","Achievement_10Kills");
		}
		if(!PlayerPrefs.HasKey("Achievement_100Kills") && StatsManager.instance.totalKills>=100)
		{
			PlayerPrefs.SetString("Achievement_100Kills","Achievement_100Kills");
		}
		if(!PlayerPrefs.HasKey("Achievement_1000Kills") && StatsManager.instance.totalKills>=1000)
		{
			PlayerPrefs.SetString("Achievement_1000Kills","Achievement_1000Kills");
		}
		if(!PlayerPrefs.HasKey("Achievement_10000Kills") && StatsManager.instance.totalKills>=10000)
		{
			PlayerPrefs.SetString("Achievement_10000Kills","Achievement_10000Kills");
		}

		//KILL COUNT
		if(!PlayerPrefs.HasKey("Achievement_10Kills_1") && StatsManager.instance.killCount>=10)
		{
			// These tiers read killCount rather than totalKills. Their keys carry a _1 suffix so
			// they stay distinct from the totalKills marker of the same number, as with
			// Achievement_10Kills and Achievement_10Kills_1.
			PlayerPrefs.SetString("Achievement_10Kills_1","Achievement_10Kills_1");
		}
		if(!PlayerPrefs.HasKey("Achievement_25Kills_1") && StatsManager.instance.killCount>=25)
		{
			PlayerPrefs.SetString("Achievement_25Kills_1","Achievement_25Kills_1");
		}
		if(!PlayerPrefs.HasKey("Achievement_50Kills_1") && StatsManager.instance.killCount>=50)
		{
			PlayerPrefs.SetString("Achievement_50Kills_1","Achievement_50Kills_1");
		}
		if(!PlayerPrefs.HasKey("Achievement_100Kills_1") && StatsManager.instance.killCount>=100)
		{
			PlayerPrefs.SetString("Achievement_100Kills_1","Achievement_100Kills_1");
		}

		//2 PLAYER
		if(!PlayerPrefs.HasKey("Achievement_2Player") && PlayerPrefs.HasKey("Sting") && PlayerPrefs.HasKey("Lioness"))
		{
			// Unlocked once both the Sting and Lioness keys exist; only the keys' presence is
			// tested, not their values.
			PlayerPrefs.SetString("Achievement_2Player","Achievement_2Player");
		}

		//WEAPONS UPDGRADE
		if(!PlayerPrefs.HasKey("Achievement_Weapons1"))
		{
			// Weapons1 needs all five weapon keys of either character, while Weapons2 below needs
			// all ten. With only the five Sting keys set, Weapons1 is written and Weapons2 is not.
			if((PlayerPrefs.HasKey("Weapon1_Sting") && PlayerPrefs.HasKey("Weapon2_Sting") && PlayerPrefs.HasKey("Weapon3_Sting") && PlayerPrefs.HasKey("Weapon4_Sting") && PlayerPrefs.HasKey("Weapon5_Sting")) ||
			   (PlayerPrefs.HasKey("Weapon1_Lioness") && PlayerPrefs.HasKey("Weapon2_Lioness") && PlayerPrefs.HasKey("Weapon3_Lioness") && PlayerPrefs.HasKey("Weapon4_Lioness") && PlayerPrefs.HasKey("Weapon5_Lioness")))
			{
				PlayerPrefs.SetString("Achievement_Weapons1","Achievement_Weapons1");
			}
		}
		if(!PlayerPrefs.HasKey("Achievement_Weapons2") && PlayerPrefs.HasKey("Weapon1_Sting") && PlayerPrefs.HasKey("Weapon2_Sting") && PlayerPrefs.HasKey("Weapon3_Sting") && PlayerPrefs.HasKey("Weapon4_Sting") && PlayerPrefs.HasKey("Weapon5_Sting") &&
		  PlayerPrefs.HasKey("Weapon1_Lioness") && PlayerPrefs.HasKey("Weapon2_Lioness") && PlayerPrefs.HasKey("Weapon3_Lioness") && PlayerPrefs.HasKey("Weapon4_Lioness") && PlayerPrefs.HasKey("Weapon5_Lioness"))
		{
			PlayerPrefs.SetString("Achievement_Weapons2","Achievement_Weapons2");
		}

		//STING LEVEL

	
		if(!PlayerPrefs.HasKey("Achievement_StingLevel2") && PlayerPrefs.HasKey("Level_Sting") && PlayerPrefs.GetInt("Level_Sting")>=2)
		{
			// HasKey is tested before GetInt, so a missing Level_Sting never counts; GetInt would
			// also return 0 for it, which fails every tier from 2 to 10. A stored level of 6
			// writes tiers 2 through 6 in one call.
			PlayerPrefs.SetString("Achievement_StingLevel2","Achievement_StingLevel2");
		}
		if(!PlayerPrefs.HasKey("Achievement_StingLevel3") && PlayerPrefs.HasKey("Level_Sting") && PlayerPrefs.GetInt("Level_Sting")>=3)
		{
			PlayerPrefs.SetString("Achievement_StingLevel3","Achievement_StingLevel3");
		}
		if(!PlayerPrefs.HasKey("Achievement_StingLevel4") && PlayerPrefs.HasKey("Level_Sting") && PlayerPrefs.GetInt("Level_Sting")>=4)
		{
			PlayerPrefs.SetString("Achievement_StingLevel4","Achievement_StingLevel4");
		}
		if(!PlayerPrefs.HasKey("Achievement_StingLevel5") && PlayerPrefs.HasKey("Level_Sting") && PlayerPrefs.GetInt("Level_Sting")>=5)
		{
			PlayerPrefs.SetString("Achievement_StingLevel5","Achievement_StingLevel5");
		}
		if(!PlayerPrefs.HasKey("Achievement_StingLevel6") && PlayerPrefs.HasKey("Level_Sting") && PlayerPrefs.GetInt("Level_Sting")>=6)
		{
			PlayerPrefs.SetString("Achievement_StingLevel6","Achievement_StingLevel6");
		}
		if(!PlayerPrefs.HasKey("Achievement_StingLevel7") && PlayerPrefs.HasKey("Level_Sting") && PlayerPrefs.GetInt("Level_Sting")>=7)
		{
			PlayerPrefs.SetString("Achievement_StingLevel7","Achievement_StingLevel7");
		}
		if(!PlayerPrefs.HasKey("Achievement_StingLevel8") && PlayerPrefs.HasKey("Level_Sting") && PlayerPrefs.GetInt("Level_Sting")>=8)
		{
			PlayerPrefs.SetString("Achievement_StingLevel8","Achievement_StingLevel8");
		}
		if(!PlayerPrefs.HasKey("Achievement_StingLevel9") && PlayerPrefs.HasKey("Level_Sting") && PlayerPrefs.GetInt("Level_Sting")>=9)
		{
			PlayerPrefs.SetString("Achievement_StingLevel9","Achievement_StingLevel9");
		}
		if(!PlayerPrefs.HasKey("Achievement_StingLevel10") && PlayerPrefs.HasKey("Level_Sting") && PlayerPrefs.GetInt("Level_Sting")>=10)
		{
			PlayerPrefs.SetString("Achievement_StingLevel10","Achievement_StingLevel10");
		}

		//LIONESS LEVEL

		
		if(!PlayerPrefs.HasKey("Achievement_LionessLevel2") && PlayerPrefs.HasKey("Level_Lioness") && PlayerPrefs.GetInt("Level_Lioness")>=2)
		{
			// Same ladder of tiers from 2 to 10 as for Sting, but reading Level_Lioness, with one
			// marker per tier.
			PlayerPrefs.SetString("Achievement_LionessLevel2","Achievement_LionessLevel2");
		}
		if(!PlayerPrefs.HasKey("Achievement_LionessLevel3") && PlayerPrefs.HasKey("Level_Lioness") && PlayerPrefs.GetInt("Level_Lioness")>=3)
		{
			PlayerPrefs.SetString("Achievement_LionessLevel3","Achievement_LionessLevel3");
		}
		if(!PlayerPrefs.HasKey("Achievement_LionessLevel4") && PlayerPrefs.HasKey("Level_Lioness") && PlayerPrefs.GetInt("Level_Lioness")>=4)
		{
			PlayerPrefs.SetString("Achievement_LionessLevel4","Achievement_LionessLevel4");
		}
		if(!PlayerPrefs.HasKey("Achievement_LionessLevel5") && PlayerPrefs.HasKey("Level_Lioness") && PlayerPrefs.GetInt("Level_Lioness")>=5)
		{
			PlayerPrefs.SetString("Achievement_LionessLevel5","Achievement_LionessLevel5");
		}
		if(!PlayerPrefs.HasKey("Achievement_LionessLevel6") && PlayerPrefs.HasKey("Level_Lioness") && PlayerPrefs.GetInt("Level_Lioness")>=6)
		{
			PlayerPrefs.SetString("Achievement_LionessLevel6","Achievement_LionessLevel6");
		}
		if(!PlayerPrefs.HasKey("Achievement_LionessLevel7") && PlayerPrefs.HasKey("Level_Lioness") && PlayerPrefs.GetInt("Level_Lioness")>=7)
		{
			PlayerPrefs.SetString("Achievement_LionessLevel7","Achievement_LionessLevel7");
		}
		if(!PlayerPrefs.HasKey("Achievement_LionessLevel8") && PlayerPrefs.HasKey("Level_Lioness") && PlayerPrefs.GetInt("Level_Lioness")>=8)
		{
			PlayerPrefs.SetString("Achievement_LionessLevel8","Achievement_LionessLevel8");
		}
		if(!PlayerPrefs.HasKey("Achievement_LionessLevel9") && PlayerPrefs.HasKey("Level_Lioness") && PlayerPrefs.GetInt("Level_Lioness")>=9)
		{
			PlayerPrefs.SetString("Achievement_LionessLevel9","Achievement_LionessLevel9");
		}
		if(!PlayerPrefs.HasKey("Achievement_LionessLevel10") && PlayerPrefs.HasKey("Level_Lioness") && PlayerPrefs.GetInt("Level_Lioness")>=10)
		{
			PlayerPrefs.SetString("Achievement_LionessLevel10","Achievement_LionessLevel10");
		}

		//POINTS

		if(!PlayerPrefs.HasKey("Achievement_points25k") && ScoreManager.instance.endScore>=25000)
		{
			// The first four tiers read ScoreManager.endScore, while the four higher tiers read
			// the stored ChallengeScore int instead. The two groups can therefore unlock from
			// different values in the same call.
			PlayerPrefs.SetString("Achievement_points25k","Achievement_points25k");
		}
		if(!PlayerPrefs.HasKey("Achievement_points100k") && ScoreManager.instance.endScore>=100000)
		{
			PlayerPrefs.SetString("Achievement_points100k","Achievement_points100k");
		}
		if(!PlayerPrefs.HasKey("Achievement_points500k") && ScoreManager.instance.endScore>=500000)
		{
			PlayerPrefs.SetString("Achievement_points500k","Achievement_points500k");
		}
		if(!PlayerPrefs.HasKey("Achievement_points1000k") && ScoreManager.instance.endScore>=1000000)
		{
			PlayerPrefs.SetString("Achievement_points1000k","Achievement_points1000k");
		}
		if(!PlayerPrefs.HasKey("Achievement_points2000k") && PlayerPrefs.GetInt("ChallengeScore")>=2000000)
		{
			// ChallengeScore is read with GetInt, so a missing key gives 0 and none of these tiers
			// unlock; the highest threshold, 100000000, still fits in an int.
			PlayerPrefs.SetString("Achievement_points2000k","Achievement_points2000k");
		}
		if(!PlayerPrefs.HasKey("Achievement_points5000k") && PlayerPrefs.GetInt("ChallengeScore")>=5000000)
		{
			PlayerPrefs.SetString("Achievement_points5000k","Achievement_points5000k");
		}
		if(!PlayerPrefs.HasKey("Achievement_points10000k") && PlayerPrefs.GetInt("ChallengeScore")>=10000000)
		{
			PlayerPrefs.SetString("Achievement_points10000k","Achievement_points10000k");
		}
		if(!PlayerPrefs.HasKey("Achievement_points100000k") && PlayerPrefs.GetInt("ChallengeScore")>=100000000)
		{
			PlayerPrefs.SetString("Achievement_points100000k","Achievement_points100000k");
		}

		//REVIVES 
		
		if(!PlayerPrefs.HasKey("Achievement_revive1") && ChallengesManager.instance.reviveCount>=1)
		{
			// reviveCount comes from ChallengesManager; a count of 9 or more writes both revive
			// markers in one call when neither exists yet.
			PlayerPrefs.SetString("Achievement_revive1","Achievement_revive1");
		}
		if(!PlayerPrefs.HasKey("Achievement_revive9") && ChallengesManager.instance.reviveCount>=9)
		{
			PlayerPrefs.SetString("Achievement_revive9","Achievement_revive9");
		}

		//SWINGS
		if(!PlayerPrefs.HasKey("Achievement_swing10") && StatsManager.instance.swingCount>=10)
		{
			// The swing tiers sit at 10, 50 and 100, so a swingCount of 60 writes the first two
			// markers.
			PlayerPrefs.SetString("Achievement_swing10","Achievement_swing10");
		}
		if(!PlayerPrefs.HasKey("Achievement_swing50") && StatsManager.instance.swingCount>=50)
		{
			PlayerPrefs.SetString("Achievement_swing50","Achievement_swing50");
		}
		if(!PlayerPrefs.HasKey("Achievement_swing100") && StatsManager.instance.swingCount>=100)
		{
			PlayerPrefs.SetString("Achievement_swing100","Achievement_swing100");
		}

		//WORLD COMPLETE
		if(!PlayerPrefs.HasKey("Achievement_world2") && PlayerPrefs.HasKey("SwampRun"))
		{
			// Each world marker depends only on whether one key exists: SwampRun, ClockRun or
			// FactoryRun. The markers are independent of each other and of the order in which
			// those keys appeared.
			PlayerPrefs.SetString("Achievement_world2","Achievement_world2");
		}
		if(!PlayerPrefs.HasKey("Achievement_world3") && PlayerPrefs.HasKey("ClockRun"))
		{
			PlayerPrefs.SetString("Achievement_world3","Achievement_world3");
		}
		if(!PlayerPrefs.HasKey("Achievement_world4") && PlayerPrefs.HasKey("FactoryRun"))
		{
			PlayerPrefs.SetString("Achievement_world4","Achievement_world4");
		}

		//KILL NIMUS
		if(!PlayerPrefs.HasKey("Achievement_nimus") && PlayerPrefs.HasKey("KillNimus"))
		{
			// Written once the KillNimus key is present. No PlayerPrefs.Save call is made in this
			// method; Unity writes PlayerPrefs to disk on a normal application quit.
			PlayerPrefs.SetString("Achievement_nimus","Achievement_nimus");
		}

	}
	
}
