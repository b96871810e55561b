using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps a piece's invincible collider on for a moment after the piece is enabled.
/// </summary>
public class SpawnAssets : MonoBehaviour
{
	public Collider invincibleCollider;

	void OnEnable()
	{
		if(invincibleCollider != null)
		{
			invincibleCollider.enabled = true;
			// Started by name, because Player_Life stops it by name when the hero dies.
			StartCoroutine("FadeCollider");
		}
	}

	IEnumerator FadeCollider()
	{
		yield return new WaitForSeconds(1f);
		invincibleCollider.enabled = false;
	}
}
