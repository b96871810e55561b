using UnityEngine;

/// <summary>
/// Puts Nimus back where a fight starts; NimusBattleManager.ResetFight calls it first.
/// </summary>
public class NimusReset : MonoBehaviour
{
	public Transform startPosition;

	// Unity also sends Reset in the editor, where startPosition may still be unset.
	public void Reset()
	{
		if(startPosition == null)
		{
			return;
		}
		transform.position = startPosition.position;
		transform.rotation = startPosition.rotation;
		// NimusPanting is the clip CutsceneManager plays for Nimus standing idle.
		NimusBattleManager.instance.animatedNimus.CrossFade("NimusPanting");
	}
}
