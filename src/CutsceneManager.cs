/*
 * Plays the scripted finish against Nimus on track level 6, then hands control back to normal
 * running. InitiateCutscene moves the player and cameras along named iTween paths. A chain of
 * coroutines started by name (FinishingBlow, Hit, Crawl, Punt, AnimatePunt) then advances the
 * sequence. The coroutines write the state string, and Update reads it every frame to pick the
 * Nimus and character animations. Update also turns the player's swipe flags into the next step.
 * The cameras array needs at least four entries and swipes at least two, one per swipe prompt.
 */
using UnityEngine;
using System.Collections;

public class CutsceneManager : MonoBehaviour 
{

	public static CutsceneManager instance;
	
	public GameObject scenery;
	private GameObject player;
	public Collider triggerCutscene;
	public GameObject nimus;
	private Vector3 nimusStartPos;
	private Quaternion nimusStartRot;
	public Transform playerStart;
	public Animation animatedNimus;
	public Camera[] cameras;
	/// <summary>
	/// Null until InitiateCutscene, then one of Running, Walking, Idle, Attack or NimusHit, matched
	/// by Update.
	/// </summary>
	private string state;
	
	// Attack
	public UISprite[] swipes;
	/// <summary>
	/// Local positions of both prompts, captured in Awake so each prompt loop can snap its sprite
	/// back after sliding it.
	/// </summary>
	private Vector3[] savedSwipePos;
	/// <summary>
	/// canSwipeDown and canSwipeUp open the window in which Update accepts a swipe; they also
	/// decide whether the prompt coroutines restart themselves.
	/// </summary>
	private bool canSwipeDown;
	private bool canSwipeUp;
	
	private Camera cameraMain;


/*------------------------------------------ SETUP ----------------------------------------*/

	void Awake() 
	{
		instance = this;
		cameraMain = Camera.main;		
		savedSwipePos = new Vector3[2]; 
		savedSwipePos[0] = swipes[0].transform.localPosition;
		savedSwipePos[1] = swipes[1].transform.localPosition;	
		player = GameObject.FindWithTag("Player");
	}	
		
	void Start () 
	{
		scenery.SetActive(false);
		// Captured so AnimatePunt can put Nimus back after the punt path has moved him.
		nimusStartPos = nimus.transform.localPosition;
		nimusStartRot = nimus.transform.localRotation;
	}

	
	
/*------------------------------------------ CUTSCENES ----------------------------------------*/	
	
	public IEnumerator InitiateCutscene()
	{
		Player_Particles.instance.DisableBossHalo();
		// Slower than the 40 that AnimatePunt sets when normal play resumes.
		Player_Controller.instance.running_speed = 30;
		Player_Controller.instance.running_speed_cap = 60;
		ScoreManager.instance.canCount = false;
		// Disabled so the trigger cannot start the cutscene again while it plays; it is re-enabled
		// just before the swipe prompt.
		triggerCutscene.enabled = false;
		canSwipeDown = false;
		scenery.SetActive(true);
			
		state = "Running";
		
		foreach(Camera camera in cameras)
		{
			camera.enabled = false;
		}
		
		// Fades from clear to black over 1 s; the wait below lets the fade finish, so the player
		// is teleported out of sight.
		CameraFade.instance.SetScreenOverlayColor(new Color(0,0,0,0));
		CameraFade.instance.StartFade(new Color(0,0,0,1),1);
		yield return new WaitForSeconds(1);
		
		foreach(GameObject button in UIManager.instance.pauseButtons)
		{
			if(button.activeSelf)
			{
				button.SetActive(false);
			}
		}

		player.transform.position = playerStart.position;
		player.transform.rotation = playerStart.rotation;
		Player_Controller.instance.state = null;		
		Player_Controller.instance.canTilt = false;
		
		
		// Fades back in over 2 s while the first cutscene camera shows the 5 s player path.
		CameraFade.instance.SetScreenOverlayColor(new Color(0,0,0,1));
		CameraFade.instance.StartFade(new Color(0,0,0,0),2);
	
		cameraMain.enabled = false;
		cameras[0].enabled = true;
		iTween.MoveTo(player, iTween.Hash("path", iTweenPath.GetPath("playerPath1"), "time", 5, "easeType", iTween.EaseType.linear));
		// After 3 s of the 5 s path the view switches cameras; the following 2 s wait ends with
		// the path, when state becomes Idle.
		yield return new WaitForSeconds(3);
		
		cameras[0].enabled = false;
		cameras[1].enabled = true;
		iTween.MoveTo(cameras[1].gameObject, iTween.Hash("path", iTweenPath.GetPath("camPath"), "time", 3, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(2);
		
		state = "Idle";
		yield return new WaitForSeconds(1);
		
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.nimus_TheEnd);
		yield return new WaitForSeconds(2);		
		
		triggerCutscene.enabled = true;
		// Started by name so that Update can stop it with StopCoroutine("FinishingBlow").
		StartCoroutine("FinishingBlow");
	}
	
	
	/// <summary>
	/// Loops the swipe-down prompt. Each pass resets the sprite and fades its alpha from 0 to
	/// nearly full over 2 s while moving it down one world unit per second. It then resets the
	/// sprite and starts a new pass while canSwipeDown is still true.
	/// </summary>
	IEnumerator FinishingBlow()
	{		
		canSwipeDown = true;
		UIManager.instance.EnableCutsceneUI();
		
		swipes[0].gameObject.SetActive(true);
		swipes[1].gameObject.SetActive(false);		
		swipes[0].transform.localPosition = savedSwipePos[0];
		
		// Setup start/end values
		float duration = 2;
		Color startColor = new Color(swipes[0].color.r, swipes[0].color.g, swipes[0].color.b, 0);
		Color endColor = Color.white;
		
		// Fades our color for 2 seconds
		for (float t=0;t < duration; t += Time.deltaTime)
		{
			swipes[0].color = Color.Lerp(startColor, endColor, t/duration);
			swipes[0].transform.Translate(Vector3.down*Time.deltaTime, Space.World);
			yield return null;
		}
		
		swipes[0].transform.localPosition = savedSwipePos[0];
		swipes[0].color = startColor;

		if(canSwipeDown)
		{
			StartCoroutine("FinishingBlow");
		}
	}
	
	
	void Update()
	{
		// All of the per-frame cutscene logic runs only while the track reports level 6.
		if(TrackPool.instance.RealLevel == 6)
		{
			switch(state)
			{
				case "Running":
					// cameras[3] is enabled only during the punt in AnimatePunt, so Running shows
					// panting in the intro and flailing while Nimus is kicked away.
					if(!cameras[3].enabled)
					{
						animatedNimus.CrossFade("NimusPanting");
					}
					else
					{
						animatedNimus.CrossFade("NimusFlail");				
					}
					if(GameManager.instance.activePlayer == "Lioness")
					{
						Player_Controller.instance.lioness.CrossFade("L_Run");
					}
					else if(GameManager.instance.activePlayer == "Sting")
					{
						Player_Controller.instance.sting.CrossFade("Run");
					}
					break;
					
				case "Walking":
					animatedNimus.CrossFade("NimusLimp");
					if(GameManager.instance.activePlayer == "Lioness")
					{
						Player_Controller.instance.lioness.CrossFade("L_Walk");
					}
					else if(GameManager.instance.activePlayer == "Sting")
					{
						Player_Controller.instance.sting.CrossFade("Walk");
					}
					break;
					
				case "Idle":
					animatedNimus.CrossFade("NimusPanting");
					if(GameManager.instance.activePlayer == "Lioness")
					{
						Player_Controller.instance.lioness.CrossFade("L_BattleIdle");
					}
					else if(GameManager.instance.activePlayer == "Sting")
					{
						Player_Controller.instance.sting.CrossFade("Idle");
				
					}				
					break;
					
				case "Attack":			
					if(GameManager.instance.activePlayer == "Lioness")
					{
						Player_Controller.instance.lioness.CrossFade("L_Attack2");
					}
					else if(GameManager.instance.activePlayer == "Sting")
					{						
						Player_Controller.instance.sting.CrossFade("360Attack");
					}
					break;
				
				case "NimusHit":
					// Quarter speed stretches the stagger across the 2 s fall path.
					animatedNimus["NimusStaggerBack"].speed = 0.25f;
					animatedNimus.CrossFade("NimusStaggerBack");
					if(GameManager.instance.activePlayer == "Lioness")
					{
						Player_Controller.instance.lioness.CrossFade("L_BattleIdle");
					}
					else if(GameManager.instance.activePlayer == "Sting")
					{							
						Player_Controller.instance.sting.CrossFade("Idle");
					}						
					break;
					
			}

			if(canSwipeDown)
			{
				// The swipe flag is cleared here and canSwipeDown set false, so one swipe starts
				// Hit only once.
				if(Player_Controller.instance.swiped_down)
				{
					StopCoroutine("FinishingBlow");
					swipes[0].gameObject.SetActive(false);
					UIManager.instance.DisableCutsceneUI();		
					StartCoroutine("Hit");	
					Player_Controller.instance.swiped_down = false;
					canSwipeDown = false;
				}
			}
			
			if(canSwipeUp)
			{
				if(Player_Controller.instance.swiped_up)
				{
					// Stops the prompt loop before starting the punt, so the prompt cannot restart
					// over it.
					StopCoroutine("Punt");
					swipes[1].gameObject.SetActive(false);
					UIManager.instance.DisableCutsceneUI();		
					StartCoroutine("AnimatePunt");	
					Player_Controller.instance.swiped_up = false;
					canSwipeUp = false;
				}			
			}
		}
	}
	
	/// <summary>
	/// Waits half of the active character's attack clip so Nimus reacts mid-swing; with a character
	/// other than the two named, there is no wait.
	/// </summary>
	IEnumerator Hit()
	{
		state = "Attack";
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);
		
		if(GameManager.instance.activePlayer == "Lioness")
		{
			yield return new WaitForSeconds(Player_Controller.instance.lioness["L_Attack2"].length/2);			
		}
		else if(GameManager.instance.activePlayer == "Sting")
		{						
			yield return new WaitForSeconds(Player_Controller.instance.sting["360Attack"].length/2);
		}		
		
		state = "NimusHit";
		cameras[1].enabled = false;
		cameras[2].enabled = true;
		iTween.MoveTo(nimus, iTween.Hash("path", iTweenPath.GetPath("nimusFallPath"), "time", 2, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(cameras[2].gameObject, iTween.Hash("path", iTweenPath.GetPath("cam3Path"), "time", 2, "easeType", iTween.EaseType.linear));
		
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyHit);	
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.nimusNo);
		yield return new WaitForSeconds(2);
		
		StartCoroutine("Crawl");
	}
	
	/// <summary>
	/// Runs three 10 s paths together; the 3 s and 7 s waits add up to the path time before the
	/// punt prompt starts.
	/// </summary>
	IEnumerator Crawl()
	{
		state = "Walking";
		iTween.MoveTo(nimus, iTween.Hash("path", iTweenPath.GetPath("nimusCrawl"), "time", 10, "easeType", iTween.EaseType.linear, "orientToPath", true, "lookTime", 0.2f));
		iTween.MoveTo(player, iTween.Hash("path", iTweenPath.GetPath("playerPath2"), "time", 10, "easeType", iTween.EaseType.linear, "orientToPath", true, "lookTime", 0.2f));
		iTween.MoveTo(cameras[2].gameObject, iTween.Hash("path", iTweenPath.GetPath("cam3Path2"), "time", 10, "easeType", iTween.EaseType.linear));
		
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.nimus_BreatheHeavy);
		yield return new WaitForSeconds(3);
		
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.nimus_ShadowsComing);
		yield return new WaitForSeconds(7);
		
		state = "Idle";
		StartCoroutine("Punt");
	}
	
	
	/// <summary>
	/// Same loop as FinishingBlow, but for the swipe-up prompt: the sprite slides up instead of
	/// down, and the loop restarts while canSwipeUp is true.
	/// </summary>
	IEnumerator Punt()
	{
		canSwipeUp = true;
		UIManager.instance.EnableCutsceneUI();
		
		swipes[0].gameObject.SetActive(false);
		swipes[1].gameObject.SetActive(true);
		swipes[1].transform.localPosition = savedSwipePos[1];
		
		float duration = 2;
		Color startColor = new Color(swipes[1].color.r, swipes[1].color.g, swipes[1].color.b, 0);
		Color endColor = Color.white;
		
		for (float t=0;t < duration; t += Time.deltaTime)
		{
			swipes[1].color = Color.Lerp(startColor, endColor, t/duration);
			swipes[1].transform.Translate(Vector3.up*Time.deltaTime, Space.World);
			yield return null;
		}
		
		swipes[1].transform.localPosition = savedSwipePos[1];
		swipes[1].color = startColor;

		if(canSwipeUp)
		{
			StartCoroutine("Punt");
		}
	}
	
	IEnumerator AnimatePunt()
	{
		// Each key is written only once; NimusKing also requires reviveCount to be zero.
		if(!PlayerPrefs.HasKey("KillNimus"))
		{
			PlayerPrefs.SetString("KillNimus", "KillNimus");
		}
		
		if(ChallengesManager.instance.reviveCount == 0)
		{
			if(!PlayerPrefs.HasKey("NimusKing"))
			{
				PlayerPrefs.SetString("NimusKing", "NimusKing");
			}
		}

		NimusBattleManager.instance.nimusDefeated = true;
		
		UIManager.instance.StartCoroutine("LowerLevelUp");	
		
		// Attack, then Running once cameras[3] is on, which Update shows as the flail animation.
		state = "Attack";
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);
		
		if(GameManager.instance.activePlayer == "Lioness")
		{
			yield return new WaitForSeconds(Player_Controller.instance.lioness["L_Attack2"].length/2);			
		}
		else if(GameManager.instance.activePlayer == "Sting")
		{						
			yield return new WaitForSeconds(Player_Controller.instance.sting["360Attack"].length/2);
		}
		
		cameras[2].enabled = false;
		cameras[3].enabled = true;
		
		iTween.MoveTo(nimus, iTween.Hash("path", iTweenPath.GetPath("nimusPunt"), "time", 2, "easeType", iTween.EaseType.linear, "orientToPath", true, "lookTime", 0.2f));
		iTween.MoveTo(player, iTween.Hash("path", iTweenPath.GetPath("playerPath3"), "time", 3, "easeType", iTween.EaseType.linear, "orientToPath", true, "lookTime", 0.2f));
		
		state = "Running";
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.nimus_Punt);

		// A 2 s punt, then a 2 s fade to black; everything below is reset while the screen is
		// black.
		yield return new WaitForSeconds(2);
		
		CameraFade.instance.SetScreenOverlayColor(new Color(0,0,0,0));
		CameraFade.instance.StartFade(new Color(0,0,0,1),2);
		yield return new WaitForSeconds(2);
		
		// One of the first two pause buttons comes back, depending on whether the ProVersion key
		// exists.
		if(PlayerPrefs.HasKey("ProVersion"))
		{
			UIManager.instance.pauseButtons[0].SetActive(true);
		}
		else
		{
			UIManager.instance.pauseButtons[1].SetActive(true);
		}
		
		// iTween.Stop with no target stops every running tween, so leftover path moves cannot drag
		// Nimus or the player after they are reset.
		iTween.Stop();
		nimus.transform.localPosition = nimusStartPos;
		nimus.transform.localRotation = nimusStartRot;
		// Places the player 2 units above the current track piece's start node, facing its end
		// node, and restarts at node 1.
		player.transform.position = Player_Controller.instance.current_piece.StartNode.transform.position + new Vector3(0,2,0);
		player.transform.LookAt(Player_Controller.instance.current_piece.EndNode.transform);
		Player_Controller.instance.GetComponent<CharacterController>().enabled = true;				
		Player_Controller.instance.node = 1;
		Player_Controller.instance.running_speed = 40;
		Player_Controller.instance.state = "Running";
		CameraFade.instance.SetScreenOverlayColor(new Color(0,0,0,1));
		CameraFade.instance.StartFade(new Color(0,0,0,0),2);
		cameras[3].enabled = false;
		cameraMain.enabled = true;
		scenery.SetActive(false);
		ScoreManager.instance.canCount = true;
	}
	
	/// <summary>
	/// Runs after Update, so the cameras aim at positions already moved this frame.
	/// </summary>
	void LateUpdate()
	{
		if(TrackPool.instance.RealLevel == 6)
		{
			if(cameras[1].gameObject.activeSelf && cameras[1].enabled)
			{
				// Aims 2 units above the player and 0.25 units toward negative z.
				cameras[1].transform.LookAt(player.transform.position + new Vector3(0,2,-0.25f));
			}
			
			if(cameras[2].gameObject.activeSelf && cameras[2].enabled)
			{
				// During the crawl this camera follows the player instead of Nimus.
				if(state != "Walking")
				{
					cameras[2].transform.LookAt(nimus.transform);
				}
				else
				{
					cameras[2].transform.LookAt(Player_Controller.instance.transform);
				}
			}
		}
	}
	
}
