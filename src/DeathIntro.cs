using UnityEngine;

public class DeathIntro : MonoBehaviour
{
	
	void OnTriggerEnter(Collider collider)
	{
		if(collider.tag == "Player")
		{    // Must set track to next level here; down below in function the loading method looks first to TrackPool.Instance.CurrentLevel
			// Must run first, since CurrentLevel is read right after and must already be the new
			// level.
			TrackPool.instance.SetupNewLevel();
			AudioSound.instance.LoadSound();
			// Level 1 keeps its current music and intro scenery.
			if (TrackPool.instance.CurrentLevel != 1)
			{
				AudioMusic.instance.StartCoroutine("SwitchMusic");
				GameManager.instance.StartCoroutine("DeactivateIntroScenery", 6f);
			}
		}
	}
}
