using UnityEngine;

public class TreasureBox : MonoBehaviour
{
	public ParticleRenderer lightFX;
	private bool scoreTreasure = true;
	
	/// <summary>
	/// OnTriggerStay rather than enter, so an attack started while already inside the box still
	/// opens it.
	/// </summary>
	void OnTriggerStay(Collider collider)
	{
		if(collider.tag == "Player")
		{
			// Only play animation when an attack is engaged, if Treasure Box has not been opened
			if ((Player_Controller.instance.sub_state == "Attack" && scoreTreasure) || (Player_Controller.instance.jumpAttack && scoreTreasure) || (Player_Controller.instance.frenziedBlade && scoreTreasure))
			{
				GetComponent<Animation>().Play("box_open");
				// The payout depends on the object name; only a box named exactly AnimatedBox
				// gives the normal treasure.
				if (gameObject.name == "AnimatedBox")
				{
					CoinManager.instance.StartCoroutine("AddTreasure");
				}
				else
				{
					CoinManager.instance.StartCoroutine("AddNimusTreasure");
				}
				lightFX.enabled = false;
				// Cleared so the payout happens once per enable.
				scoreTreasure = false;
			}
		}
	}
	
	/* Reset to closed position */
	void OnEnable()
	{
		// Re-enabling a pooled box closes it, lights it and allows a new payout.
		GetComponent<Animation>().Play("box_close");
		lightFX.enabled = true;
		scoreTreasure = true;
	}
}
