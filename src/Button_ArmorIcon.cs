/*
 * Runs the armor selection panel for two playable characters, Sting and Lioness, and chooses what
 * a click does from the name of its GameObject, which Start reads once. Button_Left and
 * Button_Right step a per-character armor index held in UIManager between 0 and 2. Each step
 * redraws the stat labels, icon, title and the price or equipped text from PlayerPrefs.
 * Button_Buy_Equip equips the selected armor if it is owned, writing rage multiplier and life
 * values. If it is not owned, the click goes through BuyArmor, which sets a price, and
 * DeterminePurchase, which spends coins and records ownership or opens the store screen.
 */
using UnityEngine;

/// <summary>
/// Per-character state lives outside this component: the selected armor index is in
/// UIManager.armorCountSting and armorCountLioness, while ownership, upgrade levels and the worn
/// armor are in PlayerPrefs. This component holds only cached labels and the last price.
/// </summary>
public class Button_ArmorIcon : MonoBehaviour {

    /// <summary>
    /// Copied from the GameObject name in Start and compared in OnClick against Button_Buy_Equip,
    /// Button_Left and Button_Right. Any other name makes clicks do nothing, so renaming the object
    /// in the scene changes its behaviour.
    /// </summary>
    string buttonName;
    /// <summary>
    /// Its collider is re-enabled on every Left/Right step, and its second child holds the label
    /// that is cached as childLabel.
    /// </summary>
    public GameObject button_Buy_Equip;
    /// <summary>
    /// Shows the armor14 text for armor that is owned or free, or the char2 text for armor not yet
    /// bought.
    /// </summary>
    UILabel childLabel;
    /// <summary>
    /// Gets a localized title for each character and index. Sting uses armor15, armor16 and
    /// armor17, and Lioness uses armor1, armor6 and armor7, for indices 0, 1 and 2.
    /// </summary>
    public GameObject armorTitle;
    public GameObject labelLevelGO;
    /// <summary>
    /// Shows one of three things: the price line for unowned armor, the weapon17 text for the armor
    /// currently worn, or nothing. DeterminePurchase clears it after a sale.
    /// </summary>
    UILabel labelLevel;
    public GameObject coinPopUp;
    /// <summary>
    /// Set by BuyArmor just before DeterminePurchase reads it: 1000 for index 1 and 10000 for index
    /// 2. These amounts are also written literally into the price text by the Left/Right handlers,
    /// so the two places have to agree.
    /// </summary>
    int price;
    /// <summary>
    /// Only entries 0 and 1 are written. For every armor and level pair, the first value equals the
    /// Life_ value that equipping writes, and the second is one less than the rage multiplier
    /// written. For example, armor 1 at level 2 shows 4 and 2, and equipping it writes life 4 and
    /// multiplier 3.
    /// </summary>
    public GameObject[] statLabel;
    /// <summary>
    /// Refreshed from CoinManager.coinTotal after a successful purchase, so the menu shows the
    /// reduced balance.
    /// </summary>
    public GameObject menuCoinLabel;
    /// <summary>
    /// Indexed by armor for Sting (0 to 2) and by armor plus three for Lioness (3 to 5). Each entry
    /// needs an IconAnimation_Idle component with coroutines named Taunt and PlayerAudio.
    /// </summary>
    public GameObject[] playerIconGO;

    /// <summary>
    /// Caches references once. OnClick and DeterminePurchase dereference childLabel and labelLevel,
    /// so Start has to run before any click is handled.
    /// </summary>
    void Start()
    {
        buttonName = this.gameObject.name;

        // GetChild(1) takes the second child in hierarchy order, so button_Buy_Equip must have at
        // least two children, with the label kept at that position.
        childLabel = button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>();

        // When labelLevelGO is unassigned, labelLevel stays null.
        if (labelLevelGO != null)
            labelLevel = labelLevelGO.GetComponent<UILabel>();
    }

    /// <summary>
    /// Picks the price from the active character's selected armor index and passes control to
    /// DeterminePurchase. Index 0, or any value other than 1 or 2, matches no case and charges
    /// nothing. OnClick never calls this for index 0, because that case equips without an ownership
    /// check.
    /// </summary>
    void BuyArmor()
    {
        if (GameManager.instance.activePlayer == "Sting")
        {
            switch (UIManager.instance.armorCountSting)
            {
                // Example: Sting with armorCountSting 2 gets price 10000, and with 1 gets price
                // 1000. The price field is overwritten before each DeterminePurchase call, so an
                // earlier value is never reused.
                case 1:
                    price = 1000;
                    DeterminePurchase();
                    break;
                case 2:
                    price = 10000;
                    DeterminePurchase();
                    break;
            }
        }
        else if (GameManager.instance.activePlayer == "Lioness")
        {
            // Same price table as Sting, keyed on the Lioness index.
            switch (UIManager.instance.armorCountLioness)
            {
                case 1:
                    price = 1000;
                    DeterminePurchase();
                    break;
                case 2:
                    price = 10000;
                    DeterminePurchase();
                    break;
            }
        }
    }

    /// <summary>
    /// Spends coins and records ownership of the armor at the active character's current index, or
    /// sends the player to the store screen if the balance is too low. It does not equip the armor:
    /// CurrentArmor_, the rage multiplier and life stay unchanged. OnClick then continues with
    /// ResetLife, CacheAnimations and EquipCurrentWeapon.
    /// </summary>
    void DeterminePurchase()
    {
        // The test is >=, so an exact balance is enough. For example, 1000 coins against price
        // 1000 succeeds and leaves 0.
        if (CoinManager.instance.coinTotal >= price)
        {
            // The in-memory total changes first and is then written under CoinTotal, so
            // CoinManager and the stored value agree after the sale.
            CoinManager.instance.coinTotal -= price;
            PlayerPrefs.SetInt("CoinTotal", CoinManager.instance.coinTotal);
            // The button now shows the same armor14 text the Left/Right handlers use for owned
            // armor.
            childLabel.text = Localization.instance.Get("armor14");
            AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.coinsMenu);

            // The ownership key is Armor_ plus the character name plus the index; for example,
            // Sting at index 2 writes Armor_Sting2 = 1. Elsewhere these keys are only tested with
            // HasKey, so their presence matters and the stored number is not read.
            if (GameManager.instance.activePlayer == "Sting")
            {
                PlayerPrefs.SetInt("Armor_" + GameManager.instance.activePlayer
                    + UIManager.instance.armorCountSting, 1);
            }
            else if (GameManager.instance.activePlayer == "Lioness")
            {
                PlayerPrefs.SetInt("Armor_" + GameManager.instance.activePlayer
                    + UIManager.instance.armorCountLioness, 1);
            }

            // Clears the price line that was shown for the armor just bought.
            labelLevel.text = null;

            menuCoinLabel.GetComponent<UILabel>().text = CoinManager.instance.coinTotal.ToString();

            // Every active icon in playerIconGO plays its Taunt and PlayerAudio coroutines, not
            // only the icon for the armor just bought.
            foreach (GameObject playIconGO in playerIconGO)
            {
                if (playIconGO.activeSelf)
                {
                    // StartCoroutine with a string looks the coroutine up by name on that
                    // IconAnimation_Idle component, so renaming those methods breaks this call
                    // without a compile error.
                    playIconGO.GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
                    playIconGO.GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");
                }
            }

            // Initialize runs before UpdateArmorAndWeapons, and both run only after a successful
            // purchase.
            ChallengesManager.instance.Initialize();
            ChallengesManager.instance.UpdateArmorAndWeapons();
        }
        else
        {
            // Reached when coins fall short: nothing is deducted or recorded, and the armor screen
            // is replaced by the store screen.
            UIManager.instance.EnableStoreUI();
            UIManager.instance.DisableArmorUI();
        }
    }

    /// <summary>
    /// Branches on the name cached in Start. Button_Buy_Equip equips the armor at the active
    /// character's index, or starts a purchase if that armor is not owned. Button_Left and
    /// Button_Right move the index one step within 0 to 2 and redraw the panel. If the active
    /// player is neither Sting nor Lioness, no branch does anything.
    /// </summary>
    void OnClick()
    {
        switch (buttonName)
        {
            // The equip logic for both characters follows one table. Armor N sets rage multiplier
            // N+1 and life 2N+1 when no level key exists. Level 1 raises the multiplier to N+2.
            // Level 2 also raises life to 2N+2.
            case "Button_Buy_Equip":
                
                if (GameManager.instance.activePlayer == "Sting")
                {
                    switch (UIManager.instance.armorCountSting)
                    {
                        // Armor 0 needs no ownership key and is equipped straight away.
                        case 0:
                            // ReferenceEquals compares object identity, so every entry except the
                            // one at index 0 is hidden, and that entry is then activated
                            // explicitly. If the same GameObject appeared twice in the array, both
                            // occurrences would be skipped.
                            foreach (GameObject playerArmor in UIManager.instance.playerArmorS)
                            {
                                if (!System.Object.ReferenceEquals(UIManager.instance.playerArmorS[0], playerArmor))
                                {
                                    playerArmor.SetActive(false);
                                }
                            }
                            UIManager.instance.playerArmorS[0].SetActive(true);
                            AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.equipSound);
                            playerIconGO[0].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
                            playerIconGO[0].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");

                            // Records which armor is worn. The Left/Right handlers compare this
                            // value with the selected index to decide whether to show the weapon17
                            // text.
                            PlayerPrefs.SetInt("CurrentArmor_Sting", 0);

                            labelLevel.text = Localization.instance.Get("weapon17");

                            // The missing-key case is tested with HasKey, so armor that was never
                            // upgraded gives multiplier 1 and life 1. A stored level 1 gives 2 and
                            // 1, and level 2 gives 2 and 2. RageManager is updated in memory and
                            // the same values are persisted per character.
                            if (!PlayerPrefs.HasKey("Armor0Level_Sting"))
                            {
                                RageManager.instance.rageMultiplier = 1;
                                PlayerPrefs.SetInt("RageMultiplier_Sting", 1);
                                PlayerPrefs.SetInt("Life_Sting", 1);
                            }
                            else
                            {
                                // A level key that exists but holds a value other than 1 or 2
                                // matches no case. RageManager and the stored rage and life then
                                // keep their previous values, which may belong to a different
                                // armor.
                                switch (PlayerPrefs.GetInt("Armor0Level_Sting"))
                                {
                                    case 1:
                                        RageManager.instance.rageMultiplier = 2;
                                        PlayerPrefs.SetInt("RageMultiplier_Sting", 2);
                                        PlayerPrefs.SetInt("Life_Sting", 1);
                                        break;

                                    case 2:
                                        RageManager.instance.rageMultiplier = 2;
                                        PlayerPrefs.SetInt("RageMultiplier_Sting", 2);
                                        PlayerPrefs.SetInt("Life_Sting", 2);
                                        break;
                                }
                            }
                           
                            break;

                        case 1:

                            // Armor 1 is equipped only if Armor_Sting1 exists, which
                            // DeterminePurchase writes on a successful buy. Otherwise the click
                            // becomes a purchase attempt through BuyArmor.
                            if (PlayerPrefs.HasKey("Armor_Sting1"))
                            {
                                foreach (GameObject playerArmor in UIManager.instance.playerArmorS)
                                {
                                    if (!System.Object.ReferenceEquals(UIManager.instance.playerArmorS[1], playerArmor))
                                    {
                                        playerArmor.SetActive(false);
                                    }
                                }
                                UIManager.instance.playerArmorS[1].SetActive(true);

                                PlayerPrefs.SetInt("CurrentArmor_Sting", 1);

                                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.equipSound);
                                // The icon index equals the armor index for Sting, so armor 1
                                // animates playerIconGO[1].
                                playerIconGO[1].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
                                playerIconGO[1].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");

                                labelLevel.text = Localization.instance.Get("weapon17");

                                // Worked example: with Armor1Level_Sting absent, equipping writes
                                // multiplier 2 and life 3. At level 1 it writes 3 and 3, and at
                                // level 2 it writes 3 and 4.
                                if (!PlayerPrefs.HasKey("Armor1Level_Sting"))
                                {
                                    RageManager.instance.rageMultiplier = 2;
                                    PlayerPrefs.SetInt("RageMultiplier_Sting", 2);
                                    PlayerPrefs.SetInt("Life_Sting", 3);
                                }
                                else
                                {
                                    switch (PlayerPrefs.GetInt("Armor1Level_Sting"))
                                    {
                                        case 1:
                                            RageManager.instance.rageMultiplier = 3;
                                            PlayerPrefs.SetInt("RageMultiplier_Sting", 3);
                                            PlayerPrefs.SetInt("Life_Sting", 3);
                                            break;

                                        case 2:
                                            RageManager.instance.rageMultiplier = 3;
                                            PlayerPrefs.SetInt("RageMultiplier_Sting", 3);
                                            PlayerPrefs.SetInt("Life_Sting", 4);
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // A successful purchase here only marks the armor as owned, so a
                                // second click on the same button is needed to equip it.
                                BuyArmor();
                            }
                            break;

                        case 2:

                            // Armor 2 follows the same pattern, with the Armor_Sting2 ownership
                            // key and the 10000 price set in BuyArmor.
                            if (PlayerPrefs.HasKey("Armor_Sting2"))
                            {
                                foreach (GameObject playerArmor in UIManager.instance.playerArmorS)
                                {
                                    if (!System.Object.ReferenceEquals(UIManager.instance.playerArmorS[2], playerArmor))
                                    {
                                        playerArmor.SetActive(false);
                                    }
                                }
                                UIManager.instance.playerArmorS[2].SetActive(true);
                                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.equipSound);
                                playerIconGO[2].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
                                playerIconGO[2].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");

                                PlayerPrefs.SetInt("CurrentArmor_Sting", 2);

                                labelLevel.text = Localization.instance.Get("weapon17");

                                // Armor 2 values: no level key gives multiplier 3 and life 5,
                                // level 1 gives 4 and 5, and level 2 gives 4 and 6.
                                if (!PlayerPrefs.HasKey("Armor2Level_Sting"))
                                {
                                    RageManager.instance.rageMultiplier = 3;
                                    PlayerPrefs.SetInt("RageMultiplier_Sting", 3);
                                    PlayerPrefs.SetInt("Life_Sting", 5);
                                }
                                else
                                {
                                    switch (PlayerPrefs.GetInt("Armor2Level_Sting"))
                                    {
                                        case 1:
                                            RageManager.instance.rageMultiplier = 4;
                                            PlayerPrefs.SetInt("RageMultiplier_Sting", 4);
                                            PlayerPrefs.SetInt("Life_Sting", 5);
                                            break;

                                        case 2:
                                            RageManager.instance.rageMultiplier = 4;
                                            PlayerPrefs.SetInt("RageMultiplier_Sting", 4);
                                            PlayerPrefs.SetInt("Life_Sting", 6);
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                BuyArmor();
                            }
                            break;
                    }

                    // These three calls run after every Sting Buy/Equip click, including one that
                    // only attempted a purchase, failed for lack of coins, or matched no index.
                    // They come after the prefs and RageManager updates above, so those writes are
                    // already done when they run.
                    Player_Life.instance.ResetLife();
                    Player_Controller.instance.CacheAnimations();
                    UIManager.instance.EquipCurrentWeapon();
                }
                else if (GameManager.instance.activePlayer == "Lioness")
                {
                    // Mirrors the Sting branch, using the _Lioness keys, the playerArmorL objects
                    // and playerIconGO entries 3 to 5.
                    switch (UIManager.instance.armorCountLioness)
                    {
                        case 0:
                            foreach (GameObject playerArmor in UIManager.instance.playerArmorL)
                            {
                                // Same identity test as for Sting, applied to playerArmorL, so
                                // only index 0 survives the loop.
                                if (!System.Object.ReferenceEquals(UIManager.instance.playerArmorL[0], playerArmor))
                                {
                                    playerArmor.SetActive(false);
                                }
                            }

                            UIManager.instance.playerArmorL[0].SetActive(true);
                            AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.equipSound);
                            // Lioness icons are offset by three, so armor 0 uses playerIconGO[3].
                            playerIconGO[3].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
                            playerIconGO[3].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");

                            PlayerPrefs.SetInt("CurrentArmor_Lioness", 0);

                            labelLevel.text = Localization.instance.Get("weapon17");

                            // Same level table as Sting armor 0, written under the _Lioness keys:
                            // 1/1 without a key, 2/1 at level 1, and 2/2 at level 2.
                            if (!PlayerPrefs.HasKey("Armor0Level_Lioness"))
                            {
                                RageManager.instance.rageMultiplier = 1;
                                PlayerPrefs.SetInt("RageMultiplier_Lioness", 1);
                                PlayerPrefs.SetInt("Life_Lioness", 1);
                            }
                            else
                            {
                                switch (PlayerPrefs.GetInt("Armor0Level_Lioness"))
                                {
                                    case 1:
                                        RageManager.instance.rageMultiplier = 2;
                                        PlayerPrefs.SetInt("RageMultiplier_Lioness", 2);
                                        PlayerPrefs.SetInt("Life_Lioness", 1);
                                        break;
                                    case 2:
                                        RageManager.instance.rageMultiplier = 2;
                                        PlayerPrefs.SetInt("RageMultiplier_Lioness", 2);
                                        PlayerPrefs.SetInt("Life_Lioness", 2);
                                        break;
                                }
                            }
                            break;

                        case 1:

                            // Armor_Lioness1 is the key DeterminePurchase writes for Lioness at
                            // index 1, so it appears only after a paid purchase.
                            if (PlayerPrefs.HasKey("Armor_Lioness1"))
                            {
                                foreach (GameObject playerArmor in UIManager.instance.playerArmorL)
                                {
                                    if (!System.Object.ReferenceEquals(UIManager.instance.playerArmorL[1], playerArmor))
                                    {
                                        playerArmor.SetActive(false);
                                    }
                                }
                                UIManager.instance.playerArmorL[1].SetActive(true);
                                PlayerPrefs.SetInt("CurrentArmor_Lioness", 1);
                                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.equipSound);
                                // Lioness armor 1 animates playerIconGO[4].
                                playerIconGO[4].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
                                playerIconGO[4].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");

                                labelLevel.text = Localization.instance.Get("weapon17");

                                // Without Armor1Level_Lioness the values are multiplier 2 and life
                                // 3, the same as Sting armor 1.
                                if (!PlayerPrefs.HasKey("Armor1Level_Lioness"))
                                {
                                    RageManager.instance.rageMultiplier = 2;
                                    PlayerPrefs.SetInt("RageMultiplier_Lioness", 2);
                                    PlayerPrefs.SetInt("Life_Lioness", 3);
                                }
                                else
                                {
                                    switch (PlayerPrefs.GetInt("Armor1Level_Lioness"))
                                    {
                                        case 1:
                                            RageManager.instance.rageMultiplier = 3;
                                            PlayerPrefs.SetInt("RageMultiplier_Lioness", 3);
                                            PlayerPrefs.SetInt("Life_Lioness", 3);
                                            break;
                                        case 2:
                                            RageManager.instance.rageMultiplier = 3;
                                            PlayerPrefs.SetInt("RageMultiplier_Lioness", 3);
                                            PlayerPrefs.SetInt("Life_Lioness", 4);
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // Not owned yet, so BuyArmor sets price 1000 for this index and
                                // attempts the purchase.
                                BuyArmor();
                            }
                            break;

                        case 2:

                            // Armor 2 for Lioness is guarded by Armor_Lioness2 and costs 10000
                            // when bought.
                            if (PlayerPrefs.HasKey("Armor_Lioness2"))
                            {
                                foreach (GameObject playerArmor in UIManager.instance.playerArmorL)
                                {
                                    if (!System.Object.ReferenceEquals(UIManager.instance.playerArmorL[2], playerArmor))
                                    {
                                        playerArmor.SetActive(false);
                                    }
                                }

                                UIManager.instance.playerArmorL[2].SetActive(true);
                                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.equipSound);
                                // playerIconGO[5] is the Lioness armor 2 icon, the last entry the
                                // array needs.
                                playerIconGO[5].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
                                playerIconGO[5].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");

                                PlayerPrefs.SetInt("CurrentArmor_Lioness", 2);

                                labelLevel.text = Localization.instance.Get("weapon17");

                                // Values match Sting armor 2: 3/5, 4/5 and 4/6 for no key, level 1
                                // and level 2.
                                if (!PlayerPrefs.HasKey("Armor2Level_Lioness"))
                                {
                                    RageManager.instance.rageMultiplier = 3;
                                    PlayerPrefs.SetInt("RageMultiplier_Lioness", 3);
                                    PlayerPrefs.SetInt("Life_Lioness", 5);
                                }
                                else
                                {
                                    switch (PlayerPrefs.GetInt("Armor2Level_Lioness"))
                                    {
                                        case 1:
                                            RageManager.instance.rageMultiplier = 4;
                                            PlayerPrefs.SetInt("RageMultiplier_Lioness", 4);
                                            PlayerPrefs.SetInt("Life_Lioness", 5);
                                            break;
                                        case 2:
                                            RageManager.instance.rageMultiplier = 4;
                                            PlayerPrefs.SetInt("RageMultiplier_Lioness", 4);
                                            PlayerPrefs.SetInt("Life_Lioness", 6);
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // If coins are short, DeterminePurchase swaps to the store screen,
                                // but the calls after this switch still run.
                                BuyArmor();
                            }
                            break;
                    }


                    // Run after every Lioness Buy/Equip click, as in the Sting branch, whatever
                    // happened in the switch.
                    Player_Life.instance.ResetLife();
                    Player_Controller.instance.CacheAnimations();
                    UIManager.instance.EquipCurrentWeapon();
                }
               
                break;

            // Moves the selection one step down. At index 0 no case matches, so the index never
            // goes below zero and the panel is not redrawn.
            case "Button_Left":

                if (GameManager.instance.activePlayer == "Sting")
                {
                    switch (UIManager.instance.armorCountSting)
                    {
                        case 1:
                            // The index is decremented before the panel is redrawn, so everything
                            // below describes armor 0.
                            UIManager.instance.armorCountSting--;

                            // GetInt returns 0 for a missing key, so case 0 here also covers armor
                            // that was never upgraded; the equip branch tests this with HasKey
                            // instead. Example: level 2 shows 2 and 1, matching life 2 and
                            // multiplier 2.
                            switch (PlayerPrefs.GetInt("Armor0Level_Sting"))
                            {
                                case 0:
                                    statLabel[0].GetComponent<UILabel>().text = "1";
                                    statLabel[1].GetComponent<UILabel>().text = "0";
                                    break;
                                case 1:
                                    statLabel[0].GetComponent<UILabel>().text = "1";
                                    statLabel[1].GetComponent<UILabel>().text = "1";
                                    break;
                                case 2:
                                    statLabel[0].GetComponent<UILabel>().text = "2";
                                    statLabel[1].GetComponent<UILabel>().text = "1";
                                    break;
                            }

                            // Each step shows the controls again: locks[0] is hidden, the
                            // Buy/Equip collider and the armorUpgrades[10] collider are enabled,
                            // and that entry's first child sprite is tinted white.
                            UIManager.instance.locks[0].SetActive(false);
                            button_Buy_Equip.GetComponent<Collider>().enabled = true;
                            UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = true;
                            UIManager.instance.armorUpgrades[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;

                            // Armor 0 is never sold, so the button shows the owned text and no
                            // price line is built.
                            childLabel.text = Localization.instance.Get("armor14");

                            // Only the neighbouring icon is switched off. The icons stay one at a
                            // time only while the selection moves one step at a time from a state
                            // with a single icon shown.
                            UIManager.instance.iconArmor[0].SetActive(true);
                            UIManager.instance.iconArmor[1].SetActive(false);

                            string armor0Title = Localization.instance.Get("armor15");
                            // The title goes into labelLevel too, but the check just below
                            // overwrites labelLevel in both of its branches.
                            labelLevel.text = armor0Title;
                            armorTitle.GetComponent<UILabel>().text = armor0Title;

                            // The weapon17 text marks the armor currently worn; any other armor
                            // gets an empty line.
                            if (PlayerPrefs.GetInt("CurrentArmor_Sting") == 0)
                            {
                                labelLevel.text = Localization.instance.Get("weapon17");
                            }
                            else
                            {
                                labelLevel.text = null;
                            }
                            break;

                        case 2:
                            // Stepping left from 2 lands on armor 1, which may still be unowned
                            // and needs the price check below.
                            UIManager.instance.armorCountSting--;

                            // Armor 1 stat pairs: level 0 or missing shows 3/1, level 1 shows 3/2,
                            // and level 2 shows 4/2.
                            switch (PlayerPrefs.GetInt("Armor1Level_Sting"))
                            {
                                case 0:
                                    statLabel[0].GetComponent<UILabel>().text = "3";
                                    statLabel[1].GetComponent<UILabel>().text = "1";
                                    break;
                                case 1:
                                    statLabel[0].GetComponent<UILabel>().text = "3";
                                    statLabel[1].GetComponent<UILabel>().text = "2";
                                    break;
                                case 2:
                                    statLabel[0].GetComponent<UILabel>().text = "4";
                                    statLabel[1].GetComponent<UILabel>().text = "2";
                                    break;
                            }

                            // Shows the armor 1 icon and hides the armor 2 icon, the one being
                            // left.
                            UIManager.instance.iconArmor[1].SetActive(true);
                            UIManager.instance.iconArmor[2].SetActive(false);

                            string armor1Title = Localization.instance.Get("armor16");
                            labelLevel.text = armor1Title;
                            armorTitle.GetComponent<UILabel>().text = armor1Title;

                            button_Buy_Equip.GetComponent<Collider>().enabled = true;
                            UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = true;
                            UIManager.instance.armorUpgrades[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;


                            // Unowned armor 1 shows a price line with the literal 1000, which must
                            // match BuyArmor, and the button switches to the char2 text.
                            if (!PlayerPrefs.HasKey("Armor_Sting1"))
                            {
                                labelLevel.text = Localization.instance.Get("store6") + ": 1000 " + Localization.instance.Get("store76");
                                childLabel.text = Localization.instance.Get("char2");
                            }
                            else
                            {
                                // Owned armor gets the armor14 button text, and labelLevel shows
                                // whether it is the one worn.
                                childLabel.text = Localization.instance.Get("armor14");

                                if (PlayerPrefs.GetInt("CurrentArmor_Sting") == 1)
                                {
                                    labelLevel.text = Localization.instance.Get("weapon17");
                                }
                                else
                                {
                                    labelLevel.text = null;
                                }
                            }

                            // Index 1 is reachable from both directions, so each path hides
                            // locks[0] again.
                            UIManager.instance.locks[0].SetActive(false);
                            break;
                    }
                }
                else if (GameManager.instance.activePlayer == "Lioness")
                {
                    // Lioness mirror of the left step, using iconArmor 3 to 5 and the titles
                    // armor1, armor6 and armor7.
                    switch (UIManager.instance.armorCountLioness)
                    {
                        case 1:
                            UIManager.instance.armorCountLioness--;

                            // Same stat table as Sting armor 0, read from Armor0Level_Lioness.
                            switch (PlayerPrefs.GetInt("Armor0Level_Lioness"))
                            {
                                case 0:
                                    statLabel[0].GetComponent<UILabel>().text = "1";
                                    statLabel[1].GetComponent<UILabel>().text = "0";
                                    break;
                                case 1:
                                    statLabel[0].GetComponent<UILabel>().text = "1";
                                    statLabel[1].GetComponent<UILabel>().text = "1";
                                    break;
                                case 2:
                                    statLabel[0].GetComponent<UILabel>().text = "2";
                                    statLabel[1].GetComponent<UILabel>().text = "1";
                                    break;
                            }



                            UIManager.instance.locks[0].SetActive(false);
                            button_Buy_Equip.GetComponent<Collider>().enabled = true;
                            UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = true;
                            UIManager.instance.armorUpgrades[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;

                            childLabel.text = Localization.instance.Get("armor14");

                            UIManager.instance.iconArmor[3].SetActive(true);
                            UIManager.instance.iconArmor[4].SetActive(false);

                            // Unlike the Sting branch, only armorTitle receives the title here;
                            // labelLevel is set only by the check just below.
                            armorTitle.GetComponent<UILabel>().text = Localization.instance.Get("armor1");

                            // Compares CurrentArmor_Lioness with 0 to mark the worn armor.
                            if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == 0)
                            {
                                labelLevel.text = Localization.instance.Get("weapon17");
                            }
                            else
                            {
                                labelLevel.text = null;
                            }
                            break;

                        case 2:
                            UIManager.instance.armorCountLioness--;

                            // Armor 1 stats for Lioness use the same 3/1, 3/2, 4/2 pairs as Sting.
                            switch (PlayerPrefs.GetInt("Armor1Level_Lioness"))
                            {
                                case 0:
                                    statLabel[0].GetComponent<UILabel>().text = "3";
                                    statLabel[1].GetComponent<UILabel>().text = "1";
                                    break;
                                case 1:
                                    statLabel[0].GetComponent<UILabel>().text = "3";
                                    statLabel[1].GetComponent<UILabel>().text = "2";
                                    break;
                                case 2:
                                    statLabel[0].GetComponent<UILabel>().text = "4";
                                    statLabel[1].GetComponent<UILabel>().text = "2";
                                    break;
                            }

                            UIManager.instance.iconArmor[4].SetActive(true);
                            UIManager.instance.iconArmor[5].SetActive(false);

                            // Title key armor6 is the Lioness counterpart of Sting's armor16.
                            armorTitle.GetComponent<UILabel>().text = Localization.instance.Get("armor6");

                            button_Buy_Equip.GetComponent<Collider>().enabled = true;
                            UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = true;
                            UIManager.instance.armorUpgrades[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;


                            // The ownership check uses Armor_Lioness1; the price text must stay in
                            // step with the 1000 in BuyArmor.
                            if (!PlayerPrefs.HasKey("Armor_Lioness1"))
                            {
                                labelLevel.text = Localization.instance.Get("store6") + ": 1000 " + Localization.instance.Get("store76");
                                childLabel.text = Localization.instance.Get("char2");
                            }
                            else
                            {
                                childLabel.text = Localization.instance.Get("armor14");

                                // Shows the weapon17 text only when CurrentArmor_Lioness equals
                                // the selected index 1.
                                if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == 1)
                                {
                                    labelLevel.text = Localization.instance.Get("weapon17");
                                }
                                else
                                {
                                    labelLevel.text = null;
                                }
                            }

                            UIManager.instance.locks[0].SetActive(false);
                            break;
                    }
                }

                break;

            // Moves the selection one step up. At index 2 no case matches, so the index never
            // exceeds 2.
            case "Button_Right":

                if (GameManager.instance.activePlayer == "Sting")
                {
                    switch (UIManager.instance.armorCountSting)
                    {
                        case 0:
                            // After incrementing, the panel describes armor 1, and its price check
                            // tests Armor_Sting1.
                            UIManager.instance.armorCountSting++;

                            // Reads the level of the armor being moved to, not the one being left.
                            switch (PlayerPrefs.GetInt("Armor1Level_Sting"))
                            {
                                case 0:
                                    statLabel[0].GetComponent<UILabel>().text = "3";
                                    statLabel[1].GetComponent<UILabel>().text = "1";
                                    break;
                                case 1:
                                    statLabel[0].GetComponent<UILabel>().text = "3";
                                    statLabel[1].GetComponent<UILabel>().text = "2";
                                    break;
                                case 2:
                                    statLabel[0].GetComponent<UILabel>().text = "4";
                                    statLabel[1].GetComponent<UILabel>().text = "2";
                                    break;
                            }


                            // Hides the armor 0 icon and shows the armor 1 icon.
                            UIManager.instance.iconArmor[0].SetActive(false);
                            UIManager.instance.iconArmor[1].SetActive(true);

                            armorTitle.GetComponent<UILabel>().text = Localization.instance.Get("armor16");

                            button_Buy_Equip.GetComponent<Collider>().enabled = true;
                            UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = true;
                            UIManager.instance.armorUpgrades[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;


                            // Unowned armor 1 shows the 1000 price line and the char2 button text.
                            if (!PlayerPrefs.HasKey("Armor_Sting1"))
                            {
                                labelLevel.text = Localization.instance.Get("store6") + ": 1000 " + Localization.instance.Get("store76");
                                childLabel.text = Localization.instance.Get("char2");
                            }
                            else
                            {
                                childLabel.text = Localization.instance.Get("armor14");

                                // Only the armor recorded in CurrentArmor_Sting gets the weapon17
                                // text.
                                if (PlayerPrefs.GetInt("CurrentArmor_Sting") == 1)
                                {
                                    labelLevel.text = Localization.instance.Get("weapon17");
                                }
                                else
                                {
                                    labelLevel.text = null;
                                }
                            }


                            UIManager.instance.locks[0].SetActive(false);
                            break;

                        case 1:
                            UIManager.instance.armorCountSting++;

                            // Armor 2 stat pairs: missing or 0 shows 5/2, level 1 shows 5/3, and
                            // level 2 shows 6/3, matching life 5, 5, 6 and multipliers 3, 4, 4.
                            switch (PlayerPrefs.GetInt("Armor2Level_Sting"))
                            {
                                case 0:
                                    statLabel[0].GetComponent<UILabel>().text = "5";
                                    statLabel[1].GetComponent<UILabel>().text = "2";
                                    break;
                                case 1:
                                    statLabel[0].GetComponent<UILabel>().text = "5";
                                    statLabel[1].GetComponent<UILabel>().text = "3";
                                    break;
                                case 2:
                                    statLabel[0].GetComponent<UILabel>().text = "6";
                                    statLabel[1].GetComponent<UILabel>().text = "3";
                                    break;
                            }


                            UIManager.instance.iconArmor[1].SetActive(false);
                            UIManager.instance.iconArmor[2].SetActive(true);

                            // Title key armor17 belongs to Sting armor 2.
                            armorTitle.GetComponent<UILabel>().text = Localization.instance.Get("armor17");

                            button_Buy_Equip.GetComponent<Collider>().enabled = true;
                            UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = true;
                            UIManager.instance.armorUpgrades[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;

                            // Armor 2 costs 10000 in both this text and BuyArmor, so the two must
                            // be changed together.
                            if (!PlayerPrefs.HasKey("Armor_Sting2"))
                            {
                                labelLevel.text = Localization.instance.Get("store6") + ": 10000 " + Localization.instance.Get("store76");
                                childLabel.text = Localization.instance.Get("char2");
                            }
                            else
                            {
                                childLabel.text = Localization.instance.Get("armor14");

                                // Shows the weapon17 text only when CurrentArmor_Sting is 2.
                                if (PlayerPrefs.GetInt("CurrentArmor_Sting") == 2)
                                {
                                    labelLevel.text = Localization.instance.Get("weapon17");
                                }
                                else
                                {
                                    labelLevel.text = null;
                                }
                            }

                            UIManager.instance.locks[0].SetActive(false);
                            break;
                    }
                }
                else if (GameManager.instance.activePlayer == "Lioness")
                {
                    switch (UIManager.instance.armorCountLioness)
                    {
                        case 0:
                            // Lioness step from 0 to 1; the panel now describes Lioness armor 1.
                            UIManager.instance.armorCountLioness++;

                            // Same armor 1 stat table as Sting, read from Armor1Level_Lioness.
                            switch (PlayerPrefs.GetInt("Armor1Level_Lioness"))
                            {
                                case 0:
                                    statLabel[0].GetComponent<UILabel>().text = "3";
                                    statLabel[1].GetComponent<UILabel>().text = "1";
                                    break;
                                case 1:
                                    statLabel[0].GetComponent<UILabel>().text = "3";
                                    statLabel[1].GetComponent<UILabel>().text = "2";
                                    break;
                                case 2:
                                    statLabel[0].GetComponent<UILabel>().text = "4";
                                    statLabel[1].GetComponent<UILabel>().text = "2";
                                    break;
                            }


                            UIManager.instance.iconArmor[3].SetActive(false);
                            // iconArmor[4] is the Lioness armor 1 icon, offset by three like
                            // playerIconGO.
                            UIManager.instance.iconArmor[4].SetActive(true);

                            armorTitle.GetComponent<UILabel>().text = Localization.instance.Get("armor6");

                            button_Buy_Equip.GetComponent<Collider>().enabled = true;
                            UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = true;
                            UIManager.instance.armorUpgrades[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;


                            // Unowned Lioness armor 1 shows the 1000 price and the char2 button
                            // text.
                            if (!PlayerPrefs.HasKey("Armor_Lioness1"))
                            {
                                labelLevel.text = Localization.instance.Get("store6") + ": 1000 " + Localization.instance.Get("store76");
                                childLabel.text = Localization.instance.Get("char2");
                            }
                            else
                            {
                                childLabel.text = Localization.instance.Get("armor14");

                                if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == 1)
                                {
                                    labelLevel.text = Localization.instance.Get("weapon17");
                                }
                                else
                                {
                                    labelLevel.text = null;
                                }
                            }


                            UIManager.instance.locks[0].SetActive(false);
                            break;

                        case 1:
                            // Lioness step from 1 to 2; the panel now describes Lioness armor 2.
                            UIManager.instance.armorCountLioness++;

                            // Same armor 2 stat table as Sting: 5/2, 5/3 and 6/3.
                            switch (PlayerPrefs.GetInt("Armor2Level_Lioness"))
                            {
                                case 0:
                                    statLabel[0].GetComponent<UILabel>().text = "5";
                                    statLabel[1].GetComponent<UILabel>().text = "2";
                                    break;
                                case 1:
                                    statLabel[0].GetComponent<UILabel>().text = "5";
                                    statLabel[1].GetComponent<UILabel>().text = "3";
                                    break;
                                case 2:
                                    statLabel[0].GetComponent<UILabel>().text = "6";
                                    statLabel[1].GetComponent<UILabel>().text = "3";
                                    break;
                            }


                            UIManager.instance.iconArmor[4].SetActive(false);
                            UIManager.instance.iconArmor[5].SetActive(true);

                            // Title key armor7 belongs to Lioness armor 2.
                            armorTitle.GetComponent<UILabel>().text = Localization.instance.Get("armor7");

                            button_Buy_Equip.GetComponent<Collider>().enabled = true;
                            UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = true;
                            UIManager.instance.armorUpgrades[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;

                            // Unowned Lioness armor 2 shows the 10000 price, which must stay equal
                            // to the BuyArmor price for index 2.
                            if (!PlayerPrefs.HasKey("Armor_Lioness2"))
                            {
                                labelLevel.text = Localization.instance.Get("store6") + ": 10000 " + Localization.instance.Get("store76");
                                childLabel.text = Localization.instance.Get("char2");
                            }
                            else
                            {
                                childLabel.text = Localization.instance.Get("armor14");

                                // Shows the weapon17 text only when CurrentArmor_Lioness is 2;
                                // otherwise the line is cleared.
                                if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == 2)
                                {
                                    labelLevel.text = Localization.instance.Get("weapon17");
                                }
                                else
                                {
                                    labelLevel.text = null;
                                }
                            }

                            UIManager.instance.locks[0].SetActive(false);
                            break;
                    }
                }

                break;
        }
    }
}
