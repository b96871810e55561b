using UnityEngine;

/// <summary>
/// The challenges that the shop's saved keys can tell: own every ability, every armor and every
/// weapon of both heroes. UpdateAbilities and UpdateArmorAndWeapons count what is owned,
/// Initialize works out which challenges are done, DisplayUpdates and DetermineMenu show it.
/// </summary>
public class ChallengesManager : MonoBehaviour
{
	public static ChallengesManager instance;
	// One progress label per challenge on the Legendary page: abilities, armor, weapons.
	public UILabel[] progressLabels;
	// The menu's count of challenges done.
	public UILabel menuLabel;

	// Revives in this run.
	[System.NonSerialized]
	public int reviveCount;

	string[] abilityKeys = { "FrenziedBlade", "KingOfThieves", "SwiftRunner", "FavorOfGods", "Faedora" };
	string[] heroes = { "Sting", "Lioness" };
	// Protection, armor 0 and weapon 0 come free, so they are not counted.
	int[] goals = { 5, 4, 10 };
	int[] owned = new int[3];
	int done;

	void Awake()
	{
		instance = this;
	}

	public void UpdateAbilities()
	{
		owned[0] = 0;
		foreach(string key in abilityKeys)
		{
			if(PlayerPrefs.HasKey(key))
			{
				owned[0]++;
			}
		}
	}

	public void UpdateArmorAndWeapons()
	{
		owned[1] = 0;
		owned[2] = 0;
		foreach(string hero in heroes)
		{
			// Saved by the shop as Armor_<hero><n> (armor 1 and 2) and Weapon<n>_<hero> (weapons 1 to 5).
			for(int n = 1; n <= 2; n++)
			{
				if(PlayerPrefs.HasKey("Armor_" + hero + n))
				{
					owned[1]++;
				}
			}
			for(int n = 1; n <= 5; n++)
			{
				if(PlayerPrefs.HasKey("Weapon" + n + "_" + hero))
				{
					owned[2]++;
				}
			}
		}
	}

	public void Initialize()
	{
		done = 0;
		for(int i = 0; i < goals.Length; i++)
		{
			if(owned[i] >= goals[i])
			{
				done++;
			}
		}
	}

	public void DisplayUpdates()
	{
		for(int i = 0; i < goals.Length; i++)
		{
			progressLabels[i].text = owned[i] + "/" + goals[i];
		}
	}

	public void DetermineMenu()
	{
		menuLabel.text = done + "/" + goals.Length;
	}
}
