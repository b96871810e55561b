/*
 * Applies in-app purchase results to saved progress and the store UI. payResult parses a JSON
 * result from the pay SDK and grants the item that matches payIndex by writing PlayerPrefs and
 * CoinManager. It then switches the store, panel 1 or panel 13 view to a success or failure
 * message. Coin and gem grants first cache the old totals with CachePrefs, then a coroutine counts
 * the menu label up from the old total to the new one. PromoFirstPurchase grants the
 * first-purchase bundle without going through payResult.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using com.dataeye.apptutti.supersdk;
using LitJson;

public class IAP_Manager : MonoBehaviour, SuperPayCallback
{
    /// <summary>
    /// Assigned in Awake; if several instances wake, the last one is kept.
    /// </summary>
    public static IAP_Manager instance;
    public Transform storeViewCam;
    /// <summary>
    /// The new coin and gem totals, computed in payResult and passed to the count-up coroutines.
    /// </summary>
    private int g, c;
    /// <summary>
    /// Totals from before the current purchase. The coroutines also overwrite them each frame as
    /// the displayed value, and CachePrefs brings them back in line with the saved totals
    /// afterwards.
    /// </summary>
    private int oldG, oldC;
    /// <summary>
    /// buttons and purchaseLabels are indexed by product: 0 is the first-purchase promo, 1 free
    /// revive, 2 the 300-gem pack, 3 the one-hour pack, 4 Lioness and 5 Sting.
    /// </summary>
    public Collider[] buttons;
    public UILabel[] purchaseLabels;
    public UILabel[] menuLabels;
    public Collider buttonBack;
    /// <summary>
    /// ActivatePromotion uses indices 0 to 5, so this array needs at least six entries.
    /// </summary>
    public GameObject[] promoAssets;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Reads the saved totals so grants can be added to them and the count-up animation has a
    /// starting value.
    /// </summary>
    public void CachePrefs()
    {
        oldC = PlayerPrefs.GetInt("CoinTotal");
        oldG = PlayerPrefs.GetInt("GemTotal");
    }

    /// <summary>
    /// Expects JSON with a boolean result and an integer payIndex, plus a failReason string only
    /// when result is false.
    /// </summary>
    public void payResult(string message)
    {
        Debug.Log("payResult");
        JsonData jd = JsonMapper.ToObject(message);
        Boolean result = (Boolean)jd["result"];
        string failReason = string.Empty;
        if (!result)
        {
            failReason = (string)jd["failReason"];
        }
        int payIndex = (int)jd["payIndex"];

        Debug.Log(string.Empty + result + " " + failReason + " " + payIndex);

        if (result)
        {
            // Caching before the switch makes oldC and oldG the pre-purchase totals. For example,
            // 40 saved gems and payIndex 5 give g = 45, and the label counts from 40 to 45.
            CachePrefs();
            // An unknown payIndex grants nothing but still runs the panel updates and the success
            // sound below.
            switch (payIndex)
            {
                case 1: // Buy 1st Purchase Promo
                    // Case 1 and PromoFirstPurchase grant the same bundle through FirstPurchase
                    // and both disable the promo button.
                    UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store97");
                    FirstPurchase();
                    buttons[0].enabled = false;
                    purchaseLabels[0].text = Localization.instance.Get("store62");
                    break;
                case 2: // Buy Free Revive
                    PlayerPrefs.SetInt("FreeRevive", 0);
                    Player_Life.instance.freeRevive = true;
                    UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store98");
                    // Outside panel 1, the store button is disabled. With panel 1 active, the
                    // revive is used at once by starting GameManager's RevivePlayer coroutine by
                    // name.
                    if (!UIManager.instance.UIPanels[1].activeSelf)
                    {
                        buttons[1].enabled = false;
                        purchaseLabels[1].text = Localization.instance.Get("store62");
                    }
                    else
                    {
                        Player_Life.instance.freeReviveUsed = true;
                        GameManager.instance.StartCoroutine("RevivePlayer");
                    }
                    break;
                case 3: // Buy 300 gems
                    g = oldG + 300;
                    PlayerPrefs.SetInt("GemTotal", g);
                    CoinManager.instance.gemCount = PlayerPrefs.GetInt("GemTotal");
                    PlayerPrefs.SetInt("VIP", 0);
                    // The message shows the new saved total, not the amount bought: 40 saved plus
                    // 300 displays 340.
                    UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("GemTotal") + " " + Localization.instance.Get("store75");
                    StartCoroutine("IncreaseGem", g);
                    buttons[2].enabled = false;
                    purchaseLabels[2].text = Localization.instance.Get("store62");
                    break;
                case 4: // Buy 1 Hour of Goodies
                    // The key is written before CacheMultiplier is called, so the new value is
                    // already stored when that call runs.
                    PlayerPrefs.SetInt("DoubleCoins", 2);
                    UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store77");
                    CoinManager.instance.CacheMultiplier();
                    buttons[3].enabled = false;
                    purchaseLabels[3].text = Localization.instance.Get("store62");
                    break;
                case 5: // Buy 5 gems
                    g = oldG + 5;
                    PlayerPrefs.SetInt("GemTotal", g);
                    CoinManager.instance.gemCount = PlayerPrefs.GetInt("GemTotal");
                    // With panel 1 active, the total goes to the second message label and the menu
                    // gem label is not animated.
                    if (!UIManager.instance.UIPanels[1].activeSelf)
                    {
                        UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("GemTotal") + " " + Localization.instance.Get("store75");
                        StartCoroutine("IncreaseGem", g);
                    }
                    else
                    {
                        UIManager.instance.purchaseMessage[1].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("GemTotal") + " " + Localization.instance.Get("store75");
                    }
                    break;
                case 6: // Buy 20 gems
                    g = oldG + 20;
                    PlayerPrefs.SetInt("GemTotal", g);
                    CoinManager.instance.gemCount = PlayerPrefs.GetInt("GemTotal");
                    if (!UIManager.instance.UIPanels[1].activeSelf)
                    {
                        UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("GemTotal") + " " + Localization.instance.Get("store75");
                        StartCoroutine("IncreaseGem", g);
                    }
                    else
                    {
                        UIManager.instance.purchaseMessage[1].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("GemTotal") + " " + Localization.instance.Get("store75");
                    }
                    break;
                case 7: // Buy 100 gems
                    g = oldG + 100;
                    PlayerPrefs.SetInt("GemTotal", g);
                    CoinManager.instance.gemCount = PlayerPrefs.GetInt("GemTotal");
                    if (!UIManager.instance.UIPanels[1].activeSelf)
                    {
                        UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("GemTotal") + " " + Localization.instance.Get("store75");
                        StartCoroutine("IncreaseGem", g);
                    }
                    else
                    {
                        UIManager.instance.purchaseMessage[1].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("GemTotal") + " " + Localization.instance.Get("store75");
                    }
                    break;
                case 8: // Buy 250 coins
                    // Coin packs always use the store message and animate the coin label,
                    // whichever panel is open.
                    c = oldC + 250;
                    PlayerPrefs.SetInt("CoinTotal", c);
                    CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
                    UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("CoinTotal") + " " + Localization.instance.Get("store76");
                    StartCoroutine("IncreaseCoin", c);
                    break;
                case 9: // Buy 750 coins
                    c = oldC + 750;
                    PlayerPrefs.SetInt("CoinTotal", c);
                    CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
                    UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("CoinTotal") + " " + Localization.instance.Get("store76");
                    StartCoroutine("IncreaseCoin", c);
                    break;
                case 10: // Buy 2500 coins
                    c = oldC + 2500;
                    PlayerPrefs.SetInt("CoinTotal", c);
                    CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
                    UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("CoinTotal") + " " + Localization.instance.Get("store76");
                    StartCoroutine("IncreaseCoin", c);
                    break;
                case 11: // Buy Lioness
                    PlayerPrefs.SetInt("Lioness", 1);
                    PlayerPrefs.SetInt("Level_Lioness", 1);
                    UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store79");
                    buttons[4].enabled = false;
                    purchaseLabels[4].text = Localization.instance.Get("store62");
                    break;
                case 12: // Buy Sting
                    PlayerPrefs.SetInt("Sting", 1);
                    PlayerPrefs.SetInt("Level_Sting", 1);
                    UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store80");
                    buttons[5].enabled = false;
                    purchaseLabels[5].text = Localization.instance.Get("store62");
                    break;
            }

            // When neither panel 1 nor panel 13 is open, the store camera is placed according to
            // the resolution flag; if no flag is set, the camera stays where it is.
            if (!UIManager.instance.UIPanels[1].activeSelf && !UIManager.instance.UIPanels[13].activeSelf)
            {
                if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                {
                    storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x, 4398, storeViewCam.localPosition.z);
                }
                else if (UIManager.instance.is1024x768 || UIManager.instance.is960x640)
                {
                    storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x, 4407, storeViewCam.localPosition.z);
                }
                // Shows store asset 2, hides store asset 0 and gives the success title.
                UIManager.instance.storeAssets[2].gameObject.SetActive(true);
                UIManager.instance.storeAssets[0].gameObject.SetActive(false);
                UIManager.instance.purchaseTitle[0].text = Localization.instance.Get("store84");
            }
            else
            {
                // Panels 1 and 13 are checked separately, so both branches run if both are active.
                if (UIManager.instance.UIPanels[1].activeSelf)
                {
                    UIManager.instance.gameOverPanels[4].SetActive(true);
                    UIManager.instance.gameOverPanels[3].SetActive(false);
                    UIManager.instance.purchaseTitle[1].text = Localization.instance.Get("store84");
                }

                if (UIManager.instance.UIPanels[13].activeSelf)
                {
                    // Picks the character by comparing the shown title with localized strings, so
                    // this grant runs for any successful payIndex while panel 13 is open.
                    if (UIManager.instance.characterTitle.text == Localization.instance.Get("char4"))
                    {
                        PlayerPrefs.SetInt("Lioness", 1);
                        PlayerPrefs.SetInt("Level_Lioness", 1);
                        Debug.Log("Lioness Purchase Success from Character UI");
                    }

                    if (UIManager.instance.characterTitle.text == Localization.instance.Get("char3"))
                    {
                        PlayerPrefs.SetInt("Sting", 1);
                        PlayerPrefs.SetInt("Level_Sting", 1);
                        Debug.Log("Sting Purchase Success from Character UI");
                    }

                    // Resets the label of every child button named Button_SelectCharacter, then
                    // hides lock 1 and enables character selection.
                    Button_SubMenu[] ButtonSMs = UIManager.instance.UIPanels[13].GetComponentsInChildren<Button_SubMenu>();
                    foreach (Button_SubMenu ButtonSM in ButtonSMs)
                    {
                        if (ButtonSM.name.Equals("Button_SelectCharacter"))
                        {
                            ButtonSM.characterSelectLabel.text = Localization.instance.Get("char1");
                        }
                    }
                    UIManager.instance.locks[1].SetActive(false);
                    UIManager.instance.selectCharacter.enabled = true;
                }
            }
            // Every successful result ends with the level-up sound, whichever panel is open.
            AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.levelUp);
        }
        else
        {
            // A failure changes no saved values; only the message UI reacts.
            PurchaseFailed();
        }
    }

    /// <summary>
    /// Repeats what payIndex 1 does, but without CachePrefs and with the success sound played
    /// before the grant. The store view is adjusted only when neither panel 1 nor panel 13 is open.
    /// </summary>
    public void PromoFirstPurchase()
    {
        if (!UIManager.instance.UIPanels[1].activeSelf && !UIManager.instance.UIPanels[13].activeSelf)
        {
            if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
            {
                storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x, 4398, storeViewCam.localPosition.z);
            }
            else if (UIManager.instance.is1024x768 || UIManager.instance.is960x640)
            {
                storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x, 4407, storeViewCam.localPosition.z);
            }
            UIManager.instance.storeAssets[2].gameObject.SetActive(true);
            UIManager.instance.storeAssets[0].gameObject.SetActive(false);
            UIManager.instance.purchaseTitle[0].text = Localization.instance.Get("store84");
        }
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.levelUp);
        UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store97");
        FirstPurchase();
        buttons[0].enabled = false;
        purchaseLabels[0].text = Localization.instance.Get("store62");
    }

    /// <summary>
    /// Grants each character only if its key is missing, so an owned character keeps its level. It
    /// then adds 100 coins and 5 gems to both the saved and live totals, so 60 saved coins become
    /// 160, and sets the FirstPurchase flag.
    /// </summary>
    void FirstPurchase()
    {
        if (!PlayerPrefs.HasKey("Sting"))
        {
            PlayerPrefs.SetInt("Sting", 1);
            PlayerPrefs.SetInt("Level_Sting", 1);
        }
        if (!PlayerPrefs.HasKey("Lioness"))
        {
            PlayerPrefs.SetInt("Lioness", 1);
            PlayerPrefs.SetInt("Level_Lioness", 1);
        }
        int coinTotal = PlayerPrefs.GetInt("CoinTotal");
        PlayerPrefs.SetInt("CoinTotal", coinTotal + 100);
        // The live totals are written directly and no count-up coroutine starts, so the menu
        // labels are not animated for this grant.
        CoinManager.instance.coinTotal = coinTotal + 100;
        int gemCount = PlayerPrefs.GetInt("GemTotal");
        PlayerPrefs.SetInt("GemTotal", gemCount + 5);
        CoinManager.instance.gemCount = gemCount + 5;
        PlayerPrefs.SetInt("FirstPurchase", 1);
    }

    /// <summary>
    /// Uses the same panel checks as payResult; with panel 13 open, only a log line is written.
    /// </summary>
    void PurchaseFailed()
    {
        if (!UIManager.instance.UIPanels[1].activeSelf && !UIManager.instance.UIPanels[13].activeSelf)
        {
            if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
            {
                storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x, 4398, storeViewCam.localPosition.z);
            }
            else if (UIManager.instance.is1024x768 || UIManager.instance.is960x640)
            {
                storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x, 4407, storeViewCam.localPosition.z);
            }

            UIManager.instance.purchaseTitle[0].text = Localization.instance.Get("store85");
            UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store69");
            UIManager.instance.storeAssets[2].gameObject.SetActive(true);
            UIManager.instance.storeAssets[0].gameObject.SetActive(false);
        }
        else
        {
            if (UIManager.instance.UIPanels[1].activeSelf)
            {
                UIManager.instance.gameOverPanels[4].SetActive(true);
                UIManager.instance.gameOverPanels[3].SetActive(false);
                UIManager.instance.purchaseTitle[1].text = Localization.instance.Get("store85");
                UIManager.instance.purchaseMessage[1].text = Localization.instance.Get("store69");
            }
            if (UIManager.instance.UIPanels[13].activeSelf)
            {
                Debug.Log("Purchase Failed in Character UI");
            }
        }
            
    }

    /// <summary>
    /// Returns true only during one fixed month of one fixed year, judged by the device's local
    /// date, and false otherwise.
    /// </summary>
    public bool IsPromotionActive()
    {
        bool result = false;

        if (DateTime.Today.Year == 2017)
        {
            if (DateTime.Today.Month == 3)
            {
                result = true;
            }
        }

        return result;
    }

    /// <summary>
    /// Activating enables entries 0 to 2, sets fixed heights for entries 0 to 4 and hides entry 5.
    /// Deactivating only disables entries 0 to 2 and leaves positions and entry 5 as they were.
    /// </summary>
    public void ActivatePromotion(bool activate)
    {
        if (activate)
        {
            for (int i = 0; i < 3; i++)
            {
                promoAssets[i].SetActive(true);
            }
            promoAssets[0].transform.localPosition = new Vector3(promoAssets[0].transform.localPosition.x, 0.525f, promoAssets[0].transform.localPosition.z);
            promoAssets[1].transform.localPosition = new Vector3(promoAssets[1].transform.localPosition.x, 0.475f, promoAssets[1].transform.localPosition.z);
            promoAssets[2].transform.localPosition = new Vector3(promoAssets[2].transform.localPosition.x, 0.425f, promoAssets[2].transform.localPosition.z);
            promoAssets[3].transform.localPosition = new Vector3(promoAssets[3].transform.localPosition.x, 0.67f, promoAssets[3].transform.localPosition.z);
            promoAssets[4].transform.localPosition = new Vector3(promoAssets[4].transform.localPosition.x, 0.6f, promoAssets[4].transform.localPosition.z);

            promoAssets[5].SetActive(false);
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                promoAssets[i].SetActive(false);
            }
        }
    }

    IEnumerator IncreaseCoin(int coin)
    {
        // The back button collider stays disabled for the whole half-second count.
        buttonBack.enabled = false;
        float timer = 0.0f;
        while (timer < 0.5f)
        {
            float progress = timer / 0.5f;
            // Lerping from the already updated oldC compounds the easing: from 100 toward 350 at
            // progress 0.5 gives 225, and the int cast truncates.
            oldC = (int)Mathf.Lerp(oldC, coin, progress);
            menuLabels[0].text = oldC.ToString();
            yield return null;
            timer += Time.deltaTime;
        }
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);
        // Snaps to the exact target after the loop, because truncation and frame-timed progress
        // can stop short of it.
        oldC = coin;
        menuLabels[0].text = coin.ToString();
        buttonBack.enabled = true;
        // Re-reads the saved totals so oldC and oldG match PlayerPrefs for the next grant.
        CachePrefs();
    }

    /// <summary>
    /// Runs the same half-second count-up as IncreaseCoin, applied to the gem label and oldG.
    /// </summary>
    IEnumerator IncreaseGem(int gem)
    {
        buttonBack.enabled = false;
        float timer = 0.0f;
        while (timer < 0.5f)
        {
            float progress = timer / 0.5f;
            oldG = (int)Mathf.Lerp(oldG, gem, progress);
            menuLabels[1].text = oldG.ToString();
            yield return null;
            timer += Time.deltaTime;
        }
        
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);
        oldG = gem;
        menuLabels[1].text = gem.ToString();
        buttonBack.enabled = true;
        CachePrefs();
    }
}
