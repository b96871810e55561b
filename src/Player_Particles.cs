/*
 * Switches the player's particle effects on and off by index into the inspector-filled particleFX
 * array. Each Enable and Disable pair toggles one fixed slot from 0 to 13, so the array order set
 * in the scene must match these indices. Start hides every effect, and DisableAllParticles does
 * the same on demand.
 */
using UnityEngine;

public class Player_Particles : MonoBehaviour 
{

	public static Player_Particles instance;
	public GameObject[] particleFX;
	/// <summary>
	/// Local position of slot 5's second child as it was at Start; DisableFaedora restores it so
	/// each launch begins from the same spot.
	/// </summary>
	Vector3 startPosition;

	void Awake () 
	{
		instance = this;
	}

	void Start (){

		foreach(GameObject g in particleFX)
		{
			g.SetActive(false);
		}
		// Needs at least six entries and a slot-5 object with two or more children. Deactivating
		// the objects just above does not change the localPosition read here.
		startPosition = particleFX[5].transform.GetChild(1).localPosition;
	}

	public void EnableStars()
	{
		particleFX[0].SetActive(true);
	}

	public void DisableStars()
	{
		particleFX[0].SetActive(false);
	}

	public void EnableLevelUp()
	{
		particleFX[1].SetActive(true);
	}

	public void DisableLevelUp()
	{
		particleFX[1].SetActive(false);
	}

	public void EnableProtection()
	{
		particleFX[2].SetActive(true);
	}

	public void DisableProtection()
	{
		particleFX[2].SetActive(false);
	}

	public void EnableCoins()
	{
		particleFX[3].SetActive(true);
	}

	public void DisableCoins()
	{
		particleFX[3].SetActive(false);
	}

	public void EnableGem()
	{
		particleFX[4].SetActive(true);
	}

	public void DisableGem()
	{
		particleFX[4].SetActive(false);
	}

	public void EnableFaedora()
	{
		particleFX[5].SetActive(true);
		// The child must be active before the push; it is launched straight up along world up with
		// a force of 500.
		particleFX[5].transform.GetChild(1).GetComponent<Rigidbody>().AddForce(Vector3.up*500);
	}
	
	public void DisableFaedora()
	{
		// Position and velocity are reset before hiding, so the next EnableFaedora starts from
		// rest at the stored spot rather than where the last launch ended.
		particleFX[5].transform.GetChild(1).localPosition = startPosition;
		particleFX[5].transform.GetChild(1).GetComponent<Rigidbody>().velocity = Vector3.zero;
		particleFX[5].SetActive(false);
	}

	public void EnableRevive()
	{
		particleFX[6].SetActive(true);
	}

	public void DisableRevive()
	{
		particleFX[6].SetActive(false);
	}

	public void EnableFavorGods()
	{
		particleFX[7].SetActive(true);
	}

	public void DisableFavorGods()
	{
		particleFX[7].SetActive(false);
	}

	public void EnableThief()
	{
		particleFX[8].SetActive(true);
	}

	public void DisableThief()
	{
		particleFX[8].SetActive(false);
	}

	public void EnableLand()
	{
		particleFX[9].SetActive(true);
	}
	
	public void DisableLand()
	{
		particleFX[9].SetActive(false);
	}

	public void EnableSwift()
	{
		particleFX[10].SetActive(true);
	}
	
	public void DisableSwift()
	{
		particleFX[10].SetActive(false);
	}

	public void EnableLeaves()
	{
		particleFX[11].SetActive(true);
	}
	
	public void DisableLeaves()
	{
		particleFX[11].SetActive(false);
	}

	public void EnableBossHalo()
	{
		particleFX[12].SetActive(true);
	}
	
	public void DisableBossHalo()
	{
		particleFX[12].SetActive(false);
	}

	public void EnableParry()
	{
		particleFX[13].SetActive(true);
	}
	
	public void DisableParry()
	{
		particleFX[13].SetActive(false);
	}

	public void DisableAllParticles()
	{
		// Same loop as Start, deactivating every slot including the Faedora one, without resetting
		// that child's position.
		foreach(GameObject g in particleFX)
		{
			g.SetActive(false);
		}
	}

}
