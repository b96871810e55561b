/*
 * Registers itself as the static instance on Awake, then on Start loads the active hero's saved
 * damage.
 */
using UnityEngine;

public class Player_Battle : MonoBehaviour
{
	public static Player_Battle instance;
	[System.NonSerialized]
	public int damage;
	
	#region Initialization
	void Awake()
	{
		instance = this;	
	}
	
	void Start() 
	{
		if(PlayerPrefs.HasKey("Damage_" + GameManager.instance.activePlayer))
		{
			damage = PlayerPrefs.GetInt("Damage_" + GameManager.instance.activePlayer);
		}
		else
		{
			// Default used when no damage is saved.
			damage = 1;
		}
	}	
	#endregion
}
