using UnityEngine;

/// <summary>
/// The hero's runner state, on the object tagged "Player" (with Player_Life and a
/// CharacterController). Other scripts read and write these fields; sting or lioness is the Animation
/// of the armor model that is shown.
/// </summary>
public class Player_Controller : MonoBehaviour
{
	public static Player_Controller instance;
	// Trails of the equipped weapon; Sting holds one weapon, so meleeWeaponTrail2 may be null.
	public static MeleeWeaponTrail meleeWeaponTrail;
	public static MeleeWeaponTrail meleeWeaponTrail2;

	[System.NonSerialized]
	public Animation sting;
	[System.NonSerialized]
	public Animation lioness;

	[System.NonSerialized]
	public string state;
	[System.NonSerialized]
	public string sub_state;
	[System.NonSerialized]
	public bool canTilt;
	[System.NonSerialized]
	public bool canTrackSpeed;
	[System.NonSerialized]
	public bool fall_off_cliff;
	[System.NonSerialized]
	public bool frenziedBlade;
	[System.NonSerialized]
	public bool jumpAttack;
	[System.NonSerialized]
	public bool swiped_down;
	[System.NonSerialized]
	public bool swiped_up;
	[System.NonSerialized]
	public float running_speed;
	[System.NonSerialized]
	public float running_speed_cap;
	// The track piece under the hero and the waypoint on it.
	public PiecePrefab current_piece;
	[System.NonSerialized]
	public int node;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Takes the shown model's Animation and plays its idle clip. UIManager.Start calls this, so it
	/// must not rely on this script's Start; the armor screen calls it after showing another model
	/// without setting sting or lioness itself.
	/// </summary>
	public void CacheAnimations()
	{
		if(GameManager.instance.activePlayer == "Sting")
		{
			sting = ShownModel(UIManager.instance.playerArmorS);
			sting.CrossFade("Idle");
		}
		else if(GameManager.instance.activePlayer == "Lioness")
		{
			lioness = ShownModel(UIManager.instance.playerArmorL);
			lioness.CrossFade("L_BattleIdle");
		}
	}

	Animation ShownModel(GameObject[] models)
	{
		foreach(GameObject model in models)
		{
			if(model.activeSelf)
			{
				return model.GetComponent<Animation>();
			}
		}
		return null;
	}
}
