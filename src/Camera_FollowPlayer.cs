using UnityEngine;

/// <summary>
/// Keeps the main camera at offset from the hero during a run. It follows in LateUpdate, so
/// disabling it (Player_Life.OnDeath) leaves the camera where it is.
/// </summary>
public class Camera_FollowPlayer : MonoBehaviour
{
	public static Camera_FollowPlayer instance;
	public Vector3 offset = new Vector3(0f, 3f, -6f);

	void Awake()
	{
		instance = this;
		// Off until GameManager starts a run; before that the menus move the camera along their
		// own iTween paths.
		enabled = false;
	}

	void LateUpdate()
	{
		transform.position = Player_Controller.instance.transform.position + offset;
	}
}
