using UnityEngine;

public class TriggerCutscene : MonoBehaviour
{
	void OnTriggerEnter(Collider collider)
	{
		// Start the battle cutscene if Nimus has not been defeated yet
		if(collider.tag == "Player" && !NimusBattleManager.instance.nimusDefeated)
		{
			CutsceneManager.instance.StartCoroutine("InitiateCutscene");
		}
		// Fool-proof scoring, if you've defeated Nimus and he's sleeping, then you can't trigger the battle cutscene.
		else if (collider.tag == "Player" && NimusBattleManager.instance.nimusDefeated)
		{
			GameManager.instance.nightmareMode = true;
			// Index 4 must exist in Levels; it becomes the last level and jumps back to 2.
			TrackPool.instance.Levels[4].lastlevel = true;
			TrackPool.instance.Levels[4].jumpbacklevel = 2;
		}
	}
}
