/*
 * Tracks the coins earned in one run and the saved coin and gem totals, reading and writing them
 * through PlayerPrefs. Awake publishes the static instance. Start then loads the saved totals via
 * StartRun, reads the active character's thievery bonus and caches the coin multiplier, all of
 * which AddEnemyCoins relies on. Run coins go to both coinCount and coinTotal, but coinTotal is
 * saved only in GameOverAddCoin, while gem changes are saved at once. AddTreasure and
 * AddNimusTreasure are coroutines that also drive sounds and particle effects.
 */
using UnityEngine;
using System.Collections;

public class CoinManager : MonoBehaviour 
{	

	// File
	public static CoinManager instance;
	
	// UI
	public UILabel coinLabel;
	public UILabel coinLabelGameOverTotal;
	
	// Variables
	[System.NonSerialized]	public int coinTotal;
	/// <summary>
	/// coinCount is this run's coins, shown on coinLabel; coinTotal is the saved total plus this
	/// run's coins.
	/// </summary>
	[System.NonSerialized]	public int coinCount;
	int enemyCoins;
	/// <summary>
	/// Added to every enemy roll before the multiplier is applied; any character other than the two
	/// named in Start keeps 0.
	/// </summary>
	[System.NonSerialized]	public int thievery; // Will be set in Start()
	[System.NonSerialized]	public int gemCount;	
	[System.NonSerialized]	public int enemyLevel;
	/// <summary>
	/// When true, enemy coins are tripled on top of the multiplier.
	/// </summary>
	[System.NonSerialized]	public bool thief;		
	/// <summary>
	/// 1, 2 or 3, as chosen by CacheMultiplier.
	/// </summary>
	[System.NonSerialized]	public int multiplier;
	
	
	
/*---------------------------------------- SETUP -----------------------------------------*/
	
	void Awake()
	{
		instance = this;
	}
	
	void Start () 
	{
		StartRun();
		// Setting the initial thievery stat for our player
		if(GameManager.instance.activePlayer == "Sting")
		{		
			if(PlayerPrefs.HasKey("Thievery_Sting"))
			{		
				thievery = PlayerPrefs.GetInt("Thievery_Sting");
			}
			else
			{
				thievery = 0;
			}			
		}
		else if(GameManager.instance.activePlayer == "Lioness")
		{
			if(PlayerPrefs.HasKey("Thievery_Lioness"))
			{		
				thievery = PlayerPrefs.GetInt("Thievery_Lioness");
			}
			else
			{
				thievery = 0;
			}					
		}

		CacheMultiplier();
	}
	
	/// <summary>
	/// TripleCoins takes precedence: with both keys set, the first branch gives 3. It is public, so
	/// calling it again rereads the keys.
	/// </summary>
	public void CacheMultiplier()
	{
		if(PlayerPrefs.HasKey("TripleCoins"))
		{
			multiplier = 3;
		}
		else if(PlayerPrefs.HasKey("DoubleCoins") && !PlayerPrefs.HasKey("TripleCoins"))
		{
			multiplier = 2;
		}
		else
		{
			multiplier = 1;
		}
	}

	/// <summary>
	/// coinTotal is read back from the saved key rather than carried over, so any run coins not
	/// saved by GameOverAddCoin are dropped. A missing GemTotal key starts the player with 5 gems.
	/// </summary>
	void StartRun()
	{
		coinCount = 0;
		
		if(PlayerPrefs.HasKey("CoinTotal"))
		{
			coinTotal = PlayerPrefs.GetInt("CoinTotal");
		}
		else
		{
			coinTotal = 0;
			PlayerPrefs.SetInt("CoinTotal", 0);
		}
		

		if(PlayerPrefs.HasKey("GemTotal"))
		{
			gemCount = PlayerPrefs.GetInt("GemTotal");	
			
			// VIP Check - Let's see if he's logged in today
			if(PlayerPrefs.HasKey("VIP"))
			{
				// The key embeds today's date in yyyy/MM/dd form, so the 25-gem bonus is granted
				// at most once per calendar day, and only when GemTotal already exists.
				if(!PlayerPrefs.HasKey("VIP_"+System.DateTime.Today.Date.ToString("yyyy/MM/dd")))
				{
					gemCount += 25;
					PlayerPrefs.SetInt("GemTotal", gemCount);
					PlayerPrefs.SetInt("VIP_"+System.DateTime.Today.Date.ToString("yyyy/MM/dd"), 0);
				}
			}		
		}
		else
		{
			gemCount = 5;
			PlayerPrefs.SetInt("GemTotal", 5);		
		}
	}
	
	public void AddEnemyCoins()
	{
		// Integer Random.Range excludes its upper bound, so level n rolls 1 to n and level 1
		// always rolls 1. Example: level 3, roll 3, thievery 2, multiplier 2 gives (3+2)*2 = 10,
		// or 30 with thief. Any other level leaves enemyCoins at its last value.
		switch (enemyLevel)
		{
		case 1:
			enemyCoins = (Random.Range(1,2) + thievery) * multiplier;
			break;
		case 2:
			enemyCoins = (Random.Range(1,3) + thievery) * multiplier;
			break;
		case 3:
			enemyCoins = (Random.Range(1,4) + thievery) * multiplier;
			break;
		case 4:
			enemyCoins = (Random.Range(1,5) + thievery) * multiplier;
			break;
		case 5:
			enemyCoins = (Random.Range(1,6) + thievery) * multiplier;
			break;		
		}

		
		if(!thief)
		{
			coinCount = coinCount + enemyCoins;
			coinTotal = coinTotal + enemyCoins;
		}
		else
		{
			coinCount = coinCount + (enemyCoins * 3);
			coinTotal = coinTotal + (enemyCoins * 3);		
		}
		
		coinLabel.text = coinCount.ToString();
	}
	
	public void AddGem()
	{
		gemCount++;
		PlayerPrefs.SetInt("GemTotal", gemCount);
	}
	
	public IEnumerator AddTreasure()
	{
		if(GameManager.instance.tutorial)
		{
			coinCount+=5;
			coinTotal+=5;
			
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.equipSound);
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.coinsBattle);
			coinLabel.text = coinCount.ToString();
			yield return new WaitForSeconds(1);	
			Player_Particles.instance.DisableCoins();
		}
		else
		{
			// The roll is 0 to 49, so a gem drops on 1 roll in 50 and coins drop otherwise; these
			// rewards ignore multiplier and thief.
			int treasure = Random.Range(0,50);
			
			if(treasure != 0)
			{
				Player_Particles.instance.EnableCoins();
				
				if(!GameManager.instance.tutorial)
				{				
					// Adds 5 to 9 coins.
					int randomCoin = Random.Range(5,10);
					coinCount = coinCount + randomCoin;
					coinTotal = coinTotal + randomCoin;
					
					AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.equipSound);
					AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.coinsBattle);
					coinLabel.text = coinCount.ToString();
					yield return new WaitForSeconds(1);	
					Player_Particles.instance.DisableCoins();
				}			
			}	
			else
			{
				Player_Particles.instance.EnableGem();
				
				gemCount++;
				PlayerPrefs.SetInt("GemTotal", gemCount);
				AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
				yield return new WaitForSeconds(1);
				Player_Particles.instance.DisableGem();
			}			
		}
	}	
	
	public IEnumerator AddNimusTreasure()
	{
		// Adds 50 to 99 coins and, further down, 1 to 4 gems.
		int treasure = Random.Range(50,100);		
		Player_Particles.instance.EnableCoins();
		
		// Coins
		coinCount = coinCount + treasure;
		coinTotal = coinTotal + treasure;
		
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.equipSound);
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.coinsBattle);
		coinLabel.text = coinCount.ToString();
		
		// Gems
		int gem = Random.Range(1,5);
		Player_Particles.instance.EnableGem();
		gemCount = gemCount + gem;
		PlayerPrefs.SetInt("GemTotal", gemCount);
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
		yield return new WaitForSeconds(1);	
		Player_Particles.instance.DisableGem();
		Player_Particles.instance.DisableCoins();
	}	

	/// <summary>
	/// Adds coinCount to the lifetime stat each time it runs, so it belongs once per run end; it is
	/// also where coinTotal gets saved.
	/// </summary>
	public void GameOverAddCoin()
	{
		if(StatsManager.instance.mostCoins < coinCount)
		{
			StatsManager.instance.mostCoins = coinCount;	
			PlayerPrefs.SetInt("MostCoins", coinCount);
		}
		
		StatsManager.instance.totalCoins += coinCount;
		PlayerPrefs.SetInt("TotalCoinsStat", StatsManager.instance.totalCoins);
		
		PlayerPrefs.SetInt("CoinTotal",coinTotal);
		
		coinLabelGameOverTotal.text = coinTotal.ToString();
	}
	
	public void ResetCoins()
	{
		// Discards unsaved run coins by reloading the saved total.
		coinTotal = PlayerPrefs.GetInt("CoinTotal");
		coinCount = 0;
		coinLabel.text = coinCount.ToString();
	}
	
}
