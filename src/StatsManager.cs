using UnityEngine;

/// <summary>
/// Lifetime and per-run counts for the Stats screen and the achievements. CoinManager saves
/// mostCoins and totalCoins, GameManager the game and kill records; all five are loaded here.
/// </summary>
public class StatsManager : MonoBehaviour
{
	public static StatsManager instance;

	[System.NonSerialized]
	public int killCount;
	[System.NonSerialized]
	public int mostCoins;
	[System.NonSerialized]
	public int mostKills;
	[System.NonSerialized]
	public int swingCount;
	[System.NonSerialized]
	public int totalCoins;
	[System.NonSerialized]
	public int totalGames;
	[System.NonSerialized]
	public int totalKills;

	void Awake()
	{
		instance = this;
		// Missing keys give 0.
		mostCoins = PlayerPrefs.GetInt("MostCoins");
		totalCoins = PlayerPrefs.GetInt("TotalCoinsStat");
		// GameManager saves these three at each game over.
		totalGames = PlayerPrefs.GetInt("TotalGamesStat");
		totalKills = PlayerPrefs.GetInt("TotalKillsStat");
		mostKills = PlayerPrefs.GetInt("MostKills");
	}
}
