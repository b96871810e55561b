/*
 * Grants a 50-coin reward when the app resumes with rewardFacebook or rewardTwitter set, saving a
 * marker key for each reward and updating the store screen. OnApplicationPause starts RewardCoin
 * once per set flag. RewardCoin writes the new coin total through CoinManager.instance and
 * PlayerPrefs before changing labels, buttons and the store camera.
 */
using UnityEngine;
using System.Collections;

public class FreeOffersManager : MonoBehaviour 
{
	
	public static FreeOffersManager instance;

	public UILabel coinLabel;
	
	[System.NonSerialized] public bool rewardFacebook, rewardTwitter;
	public Transform[] socialButtons;

	void Awake() 
	{
		instance = this;
	}	
	
	void OnApplicationPause(bool paused)
	{
		// paused is false on resume; if both flags are set, two coroutines run and 100 coins are
		// added.
		if(!paused)
		{
			if(rewardFacebook)
			{
				PlayerPrefs.SetString("fb1101","fb1101");
				StartCoroutine(RewardCoin(false));
			}
			if(rewardTwitter)
			{
				PlayerPrefs.SetString("twitter1101","twitter1101");	
				StartCoroutine(RewardCoin(false));
			}			
		}
	}
	
	
	IEnumerator RewardCoin(bool video)
	{
		// Saved at once, unlike coins earned during a run.
		PlayerPrefs.SetInt("CoinTotal", CoinManager.instance.coinTotal + 50);
		CoinManager.instance.coinTotal += 50;
		
		yield return new WaitForSeconds(0.1f);
		coinLabel.text = CoinManager.instance.coinTotal.ToString();
	
		// Passing true skips all of the store UI changes below and only grants the coins.
		if(!video)
		{
			// Clearing the flag here keeps a second running coroutine from redoing this button.
			if(PlayerPrefs.HasKey("fb1101") && rewardFacebook)
			{
				socialButtons[0].GetComponent<Collider>().enabled = false;
				socialButtons[0].GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("store61");
				UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store64");
				rewardFacebook = false;
			}
			
			if(PlayerPrefs.HasKey("twitter1101") && rewardTwitter)
			{			
				socialButtons[1].GetComponent<Collider>().enabled = false;
				socialButtons[1].GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("store61");
				UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store65");
				rewardTwitter = false;
			}

			// The store camera height depends on the screen-size flag; sizes not listed leave it
			// unchanged.
			if(UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
			{
				IAP_Manager.instance.storeViewCam.localPosition = new Vector3(IAP_Manager.instance.storeViewCam.localPosition.x, 4398, IAP_Manager.instance.storeViewCam.localPosition.z);			
			}
			else if(UIManager.instance.is1024x768 || UIManager.instance.is960x640)
			{
				IAP_Manager.instance.storeViewCam.localPosition = new Vector3(IAP_Manager.instance.storeViewCam.localPosition.x, 4407, IAP_Manager.instance.storeViewCam.localPosition.z);			
			}

			UIManager.instance.purchaseTitle[0].text = Localization.instance.Get("store63");
			UIManager.instance.storeAssets[2].gameObject.SetActive(true);	
			UIManager.instance.storeAssets[1].gameObject.SetActive(false);		
		}
	}

}
