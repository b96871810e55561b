/*
 * When a Player-tagged collider enters, waits one second and, unless the player is Stunned or
 * Dead, shows the tutorial UI with only tutorial object 7 active and near-freezes time. A click
 * restores normal time and hides that object.
 */
using UnityEngine;
using System.Collections;

public class EnemyLevelTriggerTutorial : MonoBehaviour {
	
	void OnTriggerEnter(Collider collider) {
			if (collider.tag == "Player") {
			StartCoroutine(ShowUI(1f));
		}
	}
	
	IEnumerator ShowUI(float time) {
		yield return new WaitForSeconds(time);
		if (Player_Controller.instance.state != "Stunned" && Player_Controller.instance.state != "Dead") {
			UIManager.instance.EnableTutorialUI();
			foreach (GameObject tut in UIManager.instance.tutorialObjects) {
				if (!object.ReferenceEquals(UIManager.instance.tutorialObjects[7], tut)) {
					tut.SetActive(false);
				}
			}
			UIManager.instance.tutorialObjects[7].SetActive(true);
			Time.timeScale = 0.0001f;
		}
	}

	void OnClick() {
		Time.timeScale = 1f;
		UIManager.instance.tutorialObjects[7].SetActive(false);
	}
}
