/*
 * Handles clicks for many menu, store, pause, game-over, character, armor, weapon, ability,
 * challenge, language and cutscene buttons. One handler switches on the clicked GameObject's name,
 * and most cases toggle panels through the UIManager singleton, move a panel's view camera to a
 * fixed height chosen by screen-size flags, and read or write PlayerPrefs keys for coins, gems,
 * the chosen hero, gear levels and settings. After most screen changes, UpdateCollectibles reloads
 * the coin and gem labels from PlayerPrefs. Two coroutines slide the character icons between fixed
 * slots, reading UIManager.positionInt, which the arrow cases flip before starting them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// The same component sits on each clickable button, and the GameObject's name picks the case in
/// OnClick. The serialized fields are needed only on buttons whose case uses them. Cases that share
/// screens depend on the same UIManager arrays, so index meanings must stay aligned across all
/// buttons.
/// </summary>
public class Button_SubMenu : MonoBehaviour {

    /// <summary>
    /// Optional label for the saved gem total; UpdateCollectibles writes to it only when it is
    /// assigned.
    /// </summary>
    public UILabel gems;
    /// <summary>
    /// Optional label for the saved coin total. UpdateCollectibles skips it when it is null, but
    /// the armor purchase branches write to it directly, so it must be assigned on the confirm
    /// button that runs them.
    /// </summary>
    public UILabel coins;

    public GameObject storeBackButton;
    /// <summary>
    /// Status text on the character screens. The carousel coroutines set it from key char1 or char2
    /// depending on whether the centred hero is unlocked. The new-game hero picks set it from
    /// intro5 or intro4.
    /// </summary>
    public UILabel characterSelectLabel;

    /// <summary>
    /// Runs once per click. The name of this GameObject selects the case, so renaming a button in
    /// the scene changes which case it runs, and a name that matches no case does nothing. The
    /// cases use singletons such as UIManager, GameManager and Localization through their static
    /// instance fields, so those must be set before any button is clicked.
    /// </summary>
    void OnClick() {

        // Each case ends in break and none falls through. Cases that open a screen mostly enable
        // the new UI first, then fill it, refresh the labels, and disable the old UI last.
        switch (this.gameObject.name) {

            //Main UI

            case "Button_Abilities":
                
                // Opens the abilities screen from the menu. The abilities UI is enabled before the
                // menu is disabled, so the two overlap for the rest of this call.
                UIManager.instance.EnableAbilitiesUI();

                // Only the camera's height is set. X and Z are copied from its current local
                // position.
                Transform abilitiesCamPos = UIManager.instance.abilityViewCam;
        
                // 960x640 and 1024x768 put the camera at Y 2829, and the five other listed sizes
                // put it at 2700. If none of the seven flags is set, the camera keeps whatever
                // height it had.
                if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {
                    abilitiesCamPos.localPosition = new Vector3(abilitiesCamPos.localPosition.x, 2829, abilitiesCamPos.localPosition.z);
                } else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                    abilitiesCamPos.localPosition = new Vector3(abilitiesCamPos.localPosition.x, 2700, abilitiesCamPos.localPosition.z);
                }

                // The label refresh reads PlayerPrefs, so it reflects totals that have been saved,
                // not unsaved in-memory counters.
                UpdateCollectibles();

                // The menu is turned off last, after the new screen and its labels are ready.
                UIManager.instance.DisableMenuUI();

                break;

            // Reverses Button_Abilities: the menu comes back, labels refresh, and the abilities UI
            // is turned off last.
            case "Button_BackAbilities":
                
                UIManager.instance.EnableMenuUI();
                UpdateCollectibles();

                UIManager.instance.DisableAbilitiesUI();

                break;

            // Opens the store from the menu on its first tab. storeAssets[0] holds that tab's
            // content, and [1] and [2] are the other views that Button_Free and
            // Button_BackPurchase move between.
            case "Button_Store":
                
                UIManager.instance.EnableStoreUI();

                UpdateCollectibles();

                // [0] is shown and [1] and [2] are hidden, so the store always opens on the first
                // tab regardless of where it was left.
                UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                // The first tab's view camera comes from the GUI_Position component on
                // storeAssets[0]. That component must be present on it.
                Transform menuStoreCamPos = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
                
                // The store camera uses Y 4809 for 960x640 and 1024x768, and 4470 for the other
                // five listed sizes. The same pair recurs in every branch here that opens the
                // store.
                if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {
                    menuStoreCamPos.localPosition = new Vector3(menuStoreCamPos.localPosition.x, 4809, menuStoreCamPos.localPosition.z);
                } else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                    menuStoreCamPos.localPosition = new Vector3(menuStoreCamPos.localPosition.x, 4470, menuStoreCamPos.localPosition.z);
                }

                // Tab highlight: the selected tab's first child sprite is white, and the other
                // gets 128/255, about 0.502 on each channel, a mid grey at full alpha. Button_Free
                // swaps the two colours.
                UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
                UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);

                UIManager.instance.DisableMenuUI();

                break;

            // Same store setup as Button_Store, but reached from the main UI. It calls CameraClip
            // and disables the main UI instead of the menu UI.
            case "Button_StoreMenu":
                
                UIManager.instance.EnableStoreUI();
                UpdateCollectibles();

                UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                Transform menuStoreCamPos2 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;

                if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {
                    menuStoreCamPos2.localPosition = new Vector3(menuStoreCamPos2.localPosition.x, 4809, menuStoreCamPos2.localPosition.z);
                } else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                    menuStoreCamPos2.localPosition = new Vector3(menuStoreCamPos2.localPosition.x, 4470, menuStoreCamPos2.localPosition.z);
                }

                UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
                UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);

                // CameraClip runs before the main UI is disabled. Button_Menu and Button_YesMenu
                // call it in the same place.
                UIManager.instance.CameraClip();

                UIManager.instance.DisableMainUI();

                break;

            // Leaves the game-over screen for the menu, with the same steps as Button_MenuGameOver
            // and Button_MenuUpgrade.
            case "Button_Upgrade":
                
                UIManager.instance.EnableMenuUI();
                UpdateCollectibles();

                UIManager.instance.DisableGameOverUI();

                break;

            // Switches to the first tab inside a store that is already open. There are no Enable
            // or Disable calls, and storeAssets[2] keeps its current state.
            case "Button_Shop":
                
                // Only [0] and [1] are toggled here, unlike the cases that open the store, which
                // also hide [2].
                UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                UIManager.instance.storeAssets[1].gameObject.SetActive(false);

                Transform storeCamPos = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
                
                if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {
                    storeCamPos.localPosition = new Vector3(storeCamPos.localPosition.x, 4809, storeCamPos.localPosition.z);
                } else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                    storeCamPos.localPosition = new Vector3(storeCamPos.localPosition.x, 4470, storeCamPos.localPosition.z);
                }

                UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
                UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);

                break;

            // Second store tab: shows storeAssets[1], hides [0], and swaps the tab colours so that
            // [4]'s sprite is white and [3]'s is grey. The camera height is not changed.
            case "Button_Free":
                UIManager.instance.storeAssets[1].gameObject.SetActive(true);
                UIManager.instance.storeAssets[0].gameObject.SetActive(false);
                // Same mid grey, 128/255 per channel, as the unselected tab elsewhere.
                UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = Color.white;
                UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);
                break;
                
            // Returns from the storeAssets[2] view to the first tab. [0] is shown and its camera
            // placed before [2] is hidden. [1] and the tab colours are not touched.
            case "Button_BackPurchase":
                
                UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                
                Transform menuStoreCamPos3 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;

                if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {
                    menuStoreCamPos3.localPosition = new Vector3(menuStoreCamPos3.localPosition.x, 4809, menuStoreCamPos3.localPosition.z);
                } else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                    menuStoreCamPos3.localPosition = new Vector3(menuStoreCamPos3.localPosition.x, 4470, menuStoreCamPos3.localPosition.z);
                }

                // [2] is hidden last, after [0] is already active, so there is no frame with
                // neither view shown.
                UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                break;
                
            // Leaves the store for the menu. Labels refresh before the store UI is disabled.
            case "Button_BackStore":
                
                UIManager.instance.EnableMenuUI();
                UpdateCollectibles();

                UIManager.instance.DisableStoreUI();

                break;
            
            // Opens the armor screen and shows the icon of the hero's saved armor. iconArmor holds
            // Sting's three armors at 0 to 2 and Lioness's at 3 to 5. Each branch also sets the
            // armorCount field that the upgrade cases later read to know which armor is on screen.
            case "Button_Armor":
                
                UIManager.instance.EnableArmorUI();

                // Each time the screen opens, any leftover upgrade pop-up is closed, and
                // armorUpgrades[10] gets its collider on and its sprite white.
                UIManager.instance.armorUpgrades[0].SetActive(false);
                UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = true;
                UIManager.instance.armorUpgrades[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;

                // Only the two hero names are handled. With any other activePlayer, including
                // null, no icon changes and both armor counters keep their old values.
                if (GameManager.instance.activePlayer == "Sting") {
                    if (PlayerPrefs.HasKey("CurrentArmor_Sting")) {
                        // Stored values 0, 1 and 2 are handled. Any other value matches no case,
                        // so the icons and armorCountSting stay as they were.
                        switch (PlayerPrefs.GetInt("CurrentArmor_Sting")) {

                            case 0:
                                // Each icon is compared with the target by reference and every
                                // other one is hidden. The target is then shown, which leaves
                                // exactly one armor icon active.
                                foreach(GameObject icon in UIManager.instance.iconArmor) {
                                    if (icon != UIManager.instance.iconArmor[0]) {
                                        icon.SetActive(false);
                                    }
                                }
                                // The target is activated after the loop, so it ends up visible
                                // even if it was hidden before.
                                UIManager.instance.iconArmor[0].SetActive(true);
                                UIManager.instance.armorCountSting = 0;
                                break;

                            case 1:
                                foreach(GameObject icon in UIManager.instance.iconArmor) {
                                    if (icon != UIManager.instance.iconArmor[1]) {
                                        icon.SetActive(false);
                                    }
                                }
                                UIManager.instance.iconArmor[1].SetActive(true);
                                UIManager.instance.armorCountSting = 1;
                                break;

                            case 2:
                                foreach(GameObject icon in UIManager.instance.iconArmor) {
                                    if (icon != UIManager.instance.iconArmor[2]) {
                                        icon.SetActive(false);
                                    }
                                }
                                UIManager.instance.iconArmor[2].SetActive(true);
                                UIManager.instance.armorCountSting = 2;
                                break;
                        }
                    } else {
                        // No saved armor for Sting: falls back to armor 0, the same result as a
                        // stored 0.
                        foreach(GameObject icon in UIManager.instance.iconArmor) {
                            if (icon != UIManager.instance.iconArmor[0]) {
                                icon.SetActive(false);
                            }
                        }
                        UIManager.instance.iconArmor[0].SetActive(true);
                        UIManager.instance.armorCountSting = 0;
                    }
                } else if (GameManager.instance.activePlayer == "Lioness") {
                    // Same pattern offset by 3: a stored armor n shows iconArmor[n + 3] and sets
                    // armorCountLioness to n. For example, a stored 2 shows iconArmor[5] and sets
                    // the counter to 2.
                    if (PlayerPrefs.HasKey("CurrentArmor_Lioness")) {
                        switch (PlayerPrefs.GetInt("CurrentArmor_Lioness")) {

                            // A stored 0 for Lioness maps to iconArmor[3], the first of her three
                            // icons.
                            case 0:
                                foreach(GameObject icon in UIManager.instance.iconArmor) {
                                    if (icon != UIManager.instance.iconArmor[3]) {
                                        icon.SetActive(false);
                                    }
                                }
                                
                                UIManager.instance.iconArmor[3].SetActive(true);
                                UIManager.instance.armorCountLioness = 0;
                                break;

                            case 1:
                                foreach(GameObject icon in UIManager.instance.iconArmor) {
                                    if (icon != UIManager.instance.iconArmor[4]) {
                                        icon.SetActive(false);
                                    }
                                }
                                
                                UIManager.instance.iconArmor[4].SetActive(true);
                                UIManager.instance.armorCountLioness = 1;
                                break;

                            case 2:
                                foreach(GameObject icon in UIManager.instance.iconArmor) {
                                    if (icon != UIManager.instance.iconArmor[5]) {
                                        icon.SetActive(false);
                                    }
                                }
                                
                                UIManager.instance.iconArmor[5].SetActive(true);
                                UIManager.instance.armorCountLioness = 2;
                                break;
                        }
                    } else {
                        // No saved armor for Lioness: same as a stored 0, iconArmor[3] and counter
                        // 0.
                        foreach(GameObject icon in UIManager.instance.iconArmor) {
                            if (icon != UIManager.instance.iconArmor[3]) {
                                icon.SetActive(false);
                            }
                        }
                        
                        UIManager.instance.iconArmor[3].SetActive(true);
                        UIManager.instance.armorCountLioness = 0;
                    }
                }


                // Labels refresh and the menu turns off after the icon and counter are set, in
                // both hero branches.
                UpdateCollectibles();
                UIManager.instance.DisableMenuUI();

                break;
            
            // Returns to the menu from the armor screen. Here the armor UI is disabled before the
            // labels refresh.
            case "Button_BackArmor":
                
                UIManager.instance.EnableMenuUI();
                UIManager.instance.DisableArmorUI();

                UpdateCollectibles();

                break;
            
            // Opens the stats screen. UIManager.Stats runs last, after the stats UI is enabled and
            // the menu disabled.
            case "Button_Stats":
                
                UIManager.instance.EnableStatsUI();
                UIManager.instance.DisableMenuUI();

                UpdateCollectibles();

                // Stats is called on every opening, so the panel is filled again each time rather
                // than once.
                UIManager.instance.Stats();

                break;
            
            // Returns to the menu from the stats screen.
            case "Button_BackStats":
                
                UIManager.instance.EnableMenuUI();
                UIManager.instance.DisableStatsUI();

                UpdateCollectibles();

                break;
            
            // Opens the weapon screen and shows the active hero's saved weapon. weaponLabels[0]
            // gets a localized weapon name, [1] and [2] get two numbers per tier, and weaponCount
            // records the tier on screen.
            case "Button_Weapons":
                
                UIManager.instance.EnableWeaponsUI();

                // weaponLabels[3] gets the same localized key, weapon17, for both heroes, before
                // any hero branch runs.
                UIManager.instance.weaponLabels[3].text = Localization.instance.Get("weapon17");
                
                // Only Sting and Lioness are handled. Any other activePlayer leaves the weapon
                // objects and weaponCount untouched.
                if (GameManager.instance.activePlayer == "Sting") {
                    if (PlayerPrefs.HasKey("CurrentWeapon_Sting")) {
                        // Sting's stored values 0 to 5 are handled. Any other value matches no
                        // case and leaves the screen as it was.
                        switch (PlayerPrefs.GetInt("CurrentWeapon_Sting")) {

                            case 0:
                                // Sting's weapons are single objects at weapons[0] to [5]. A
                                // stored n shows weapons[n] and hides every other entry, including
                                // Lioness's pairs.
                                foreach(GameObject icon in UIManager.instance.weapons) {
                                    if (icon != UIManager.instance.weapons[0]) {
                                        icon.SetActive(false);
                                    }
                                }
                                UIManager.instance.weapons[0].SetActive(true);

                                // Sting's number labels by tier 0 to 5 are 1/0, 1/1, 2/1, 3/1, 3/2
                                // and 4/3, and the names come from keys weapon11 to weapon16.
                                UIManager.instance.weaponCount = 0;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon11");
                                UIManager.instance.weaponLabels[1].text = "1";
                                UIManager.instance.weaponLabels[2].text = "0";
                                break;

                            case 1:
                                foreach(GameObject icon in UIManager.instance.weapons) {
                                    if (icon != UIManager.instance.weapons[1]) {
                                        icon.SetActive(false);
                                    }
                                }
                                UIManager.instance.weapons[1].SetActive(true);

                                UIManager.instance.weaponCount = 1;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon12");
                                UIManager.instance.weaponLabels[1].text = "1";
                                UIManager.instance.weaponLabels[2].text = "1";
                                break;

                            case 2:
                                foreach(GameObject icon in UIManager.instance.weapons) {
                                    if (icon != UIManager.instance.weapons[2]) {
                                        icon.SetActive(false);
                                    }
                                }
                                UIManager.instance.weapons[2].SetActive(true);

                                UIManager.instance.weaponCount = 2;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon13");
                                UIManager.instance.weaponLabels[1].text = "2";
                                UIManager.instance.weaponLabels[2].text = "1";
                                break;

                            case 3:
                                foreach(GameObject icon in UIManager.instance.weapons) {
                                    if (icon != UIManager.instance.weapons[3]) {
                                        icon.SetActive(false);
                                    }
                                }
                                UIManager.instance.weapons[3].SetActive(true);

                                UIManager.instance.weaponCount = 3;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon14");
                                UIManager.instance.weaponLabels[1].text = "3";
                                UIManager.instance.weaponLabels[2].text = "1";
                                break;

                            case 4:
                                foreach(GameObject icon in UIManager.instance.weapons) {
                                    if (icon != UIManager.instance.weapons[4]) {
                                        icon.SetActive(false);
                                    }
                                }
                                UIManager.instance.weapons[4].SetActive(true);

                                UIManager.instance.weaponCount = 4;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon15");
                                UIManager.instance.weaponLabels[1].text = "3";
                                UIManager.instance.weaponLabels[2].text = "2";
                                break;

                            case 5:
                                foreach(GameObject icon in UIManager.instance.weapons) {
                                    if (icon != UIManager.instance.weapons[5]) {
                                        icon.SetActive(false);
                                    }
                                }
                                UIManager.instance.weapons[5].SetActive(true);

                                UIManager.instance.weaponCount = 5;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon16");
                                UIManager.instance.weaponLabels[1].text = "4";
                                UIManager.instance.weaponLabels[2].text = "3";
                                break;
                        }
                    } else {
                        // No saved weapon for Sting: same display as tier 0, with weapons[0],
                        // weapon11 and labels 1 and 0.
                        foreach(GameObject icon in UIManager.instance.weapons) {
                            if (icon != UIManager.instance.weapons[0]) {
                                icon.SetActive(false);
                            }
                        }
                        UIManager.instance.weapons[0].SetActive(true);

                        UIManager.instance.weaponCount = 0;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon11");
                                UIManager.instance.weaponLabels[1].text = "1";
                                UIManager.instance.weaponLabels[2].text = "0";
                    }
                } else if (GameManager.instance.activePlayer == "Lioness") {
                    // Lioness's weapons are pairs: a stored n shows weapons[6 + 2n] and weapons[7
                    // + 2n]. For example, n = 3 shows 12 and 13. Names come from keys weapon1 to
                    // weapon6, and the number labels follow the same 1/0 to 4/3 table as Sting's.
                    if (PlayerPrefs.HasKey("CurrentWeapon_Lioness")) {
                        switch (PlayerPrefs.GetInt("CurrentWeapon_Lioness")) {

                            case 0:
                                foreach(GameObject icon in UIManager.instance.weapons) {
                                    // Both objects of the pair are excluded from hiding, so they
                                    // are not switched off and back on within the same click.
                                    if (icon != UIManager.instance.weapons[6] && icon != UIManager.instance.weapons[7]) {
                                        icon.SetActive(false);
                                    }
                                }
                                UIManager.instance.weapons[6].SetActive(true);
                                UIManager.instance.weapons[7].SetActive(true);

                                // weaponCount is shared by both heroes and holds the tier index 0
                                // to 5, not the array index of the shown object.
                                UIManager.instance.weaponCount = 0;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon1");
                                UIManager.instance.weaponLabels[1].text = "1";
                                UIManager.instance.weaponLabels[2].text = "0";
                                break;

                            case 1:
                                foreach(GameObject icon in UIManager.instance.weapons) {
                                    if (icon != UIManager.instance.weapons[8] && icon != UIManager.instance.weapons[9]) {
                                        icon.SetActive(false);
                                    }
                                }
                                UIManager.instance.weapons[8].SetActive(true);
                                UIManager.instance.weapons[9].SetActive(true);

                                UIManager.instance.weaponCount = 1;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon2");
                                UIManager.instance.weaponLabels[1].text = "1";
                                UIManager.instance.weaponLabels[2].text = "1";
                                break;

                            case 2:
                                foreach(GameObject icon in UIManager.instance.weapons) {
                                    if (icon != UIManager.instance.weapons[10] && icon != UIManager.instance.weapons[11]) {
                                        icon.SetActive(false);
                                    }
                                }
                                UIManager.instance.weapons[10].SetActive(true);
                                UIManager.instance.weapons[11].SetActive(true);

                                UIManager.instance.weaponCount = 2;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon3");
                                UIManager.instance.weaponLabels[1].text = "2";
                                UIManager.instance.weaponLabels[2].text = "1";
                                break;

                            case 3:
                                foreach(GameObject icon in UIManager.instance.weapons) {
                                    if (icon != UIManager.instance.weapons[12] && icon != UIManager.instance.weapons[13]) {
                                        icon.SetActive(false);
                                    }
                                }
                                UIManager.instance.weapons[12].SetActive(true);
                                UIManager.instance.weapons[13].SetActive(true);

                                UIManager.instance.weaponCount = 3;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon4");
                                UIManager.instance.weaponLabels[1].text = "3";
                                UIManager.instance.weaponLabels[2].text = "1";
                                break;

                            case 4:
                                foreach(GameObject icon in UIManager.instance.weapons) {
                                    if (icon != UIManager.instance.weapons[14] && icon != UIManager.instance.weapons[15]) {
                                        icon.SetActive(false);
                                    }
                                }
                                UIManager.instance.weapons[14].SetActive(true);
                                UIManager.instance.weapons[15].SetActive(true);

                                UIManager.instance.weaponCount = 4;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon5");
                                UIManager.instance.weaponLabels[1].text = "3";
                                UIManager.instance.weaponLabels[2].text = "2";
                                break;

                            case 5:
                                foreach(GameObject icon in UIManager.instance.weapons) {
                                    if (icon != UIManager.instance.weapons[16] && icon != UIManager.instance.weapons[17]) {
                                        icon.SetActive(false);
                                    }
                                }
                                UIManager.instance.weapons[16].SetActive(true);
                                UIManager.instance.weapons[17].SetActive(true);

                                UIManager.instance.weaponCount = 5;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon6");
                                UIManager.instance.weaponLabels[1].text = "4";
                                UIManager.instance.weaponLabels[2].text = "3";
                                break;
                        }
                    } else {
                        // No saved weapon for Lioness: same as tier 0, showing weapons[6] and [7]
                        // with key weapon1.
                        foreach(GameObject icon in UIManager.instance.weapons) {
                            if (icon != UIManager.instance.weapons[6] && icon != UIManager.instance.weapons[7]) {
                                icon.SetActive(false);
                            }
                        }
                        UIManager.instance.weapons[6].SetActive(true);
                        UIManager.instance.weapons[7].SetActive(true);

                        UIManager.instance.weaponCount = 0;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon1");
                                UIManager.instance.weaponLabels[1].text = "1";
                                UIManager.instance.weaponLabels[2].text = "0";
                    }
                }
                
                // The menu is disabled after the weapon objects are set, as on the other gear
                // screens.
                UpdateCollectibles();
                UIManager.instance.DisableMenuUI();

                break;

            // Returns to the menu from the weapon screen. The weapons UI is disabled last.
            case "Button_BackWeapons":
                
                UIManager.instance.EnableMenuUI();
                UpdateCollectibles();

                UIManager.instance.DisableWeaponsUI();

                break;

            // Opens options. UIManager.Options runs after the options UI is enabled.
            case "Button_Options":
                
                UIManager.instance.EnableOptionsUI();
                UpdateCollectibles();

                UIManager.instance.Options();

                // Options always opens on optionsPanels[0]. [1] is the panel that Button_Credits
                // shows.
                UIManager.instance.optionsPanels[0].SetActive(true);
                UIManager.instance.optionsPanels[1].SetActive(false);

                UIManager.instance.DisableMenuUI();

                break;

            // Leaves options for the menu. The three slider values are written to PlayerPrefs
            // here, on leaving, not while they are dragged.
            case "Button_BackOptions":
                
                UIManager.instance.EnableMenuUI();
                UpdateCollectibles();

                // optionSliders[0], [1] and [2] are saved under Sensitivity, MusicVolume and
                // SoundVolume. Reordering that array changes which setting each slider stores.
                PlayerPrefs.SetFloat("Sensitivity", UIManager.instance.optionSliders[0].sliderValue);
                PlayerPrefs.SetFloat("MusicVolume", UIManager.instance.optionSliders[1].sliderValue);
                PlayerPrefs.SetFloat("SoundVolume", UIManager.instance.optionSliders[2].sliderValue);

                UIManager.instance.DisableOptionsUI();

                break;

            // Swaps to optionsPanels[1] inside the options screen. The new panel is shown before
            // the old one is hidden.
            case "Button_Credits":
                
                UIManager.instance.optionsPanels[1].SetActive(true);
                UpdateCollectibles();

                UIManager.instance.optionsPanels[0].SetActive(false);

                break;

            // Swaps back from optionsPanels[1] to [0], again showing the target before hiding the
            // other.
            case "Button_BackCredits":
                
                UIManager.instance.optionsPanels[0].SetActive(true);
                UpdateCollectibles();

                UIManager.instance.optionsPanels[1].SetActive(false);

		break;

            //GameOver UI

            case "Button_Menu":
                
                // Goes from the main UI to the menu. CameraClip runs before the main UI is
                // disabled, as in Button_StoreMenu.
                UIManager.instance.EnableMenuUI();
                UpdateCollectibles();

                // Same CameraClip step as the other transitions away from the main UI.
                UIManager.instance.CameraClip();

                UIManager.instance.DisableMainUI();

                break;

            case "Button_MenuGameOver":
                
                // Leaves the game-over screen for the menu. The game-over UI is disabled last.
                UIManager.instance.EnableMenuUI();
                UpdateCollectibles();

                UIManager.instance.DisableGameOverUI();

                break;

            //Game UI

            case "Button_Pause":
                
                // Pauses only at normal speed: timeScale must equal exactly 1, so a tap at any
                // other scale does nothing.
                if (Time.timeScale == 1.0f) {
                    // The scale becomes 0.0001 rather than 0, so scaled time still moves at one
                    // ten-thousandth of normal speed while paused.
                    Time.timeScale = 0.0001f;
                    UIManager.instance.EnablePauseUI();
                    
                    // Every pauseButtons object is hidden when pausing. Button_YesMenu later shows
                    // one of them again.
                    foreach (GameObject obj in UIManager.instance.pauseButtons) {
                        obj.SetActive(false);
                    }
                }

                break;

            //Pause UI

            case "Button_Resume":
                
                // Sets resumeTutorial only when GameManager reports a tutorial run. The other
                // resume steps run either way.
                if (GameManager.instance.tutorial) {
                    UIManager.instance.resumeTutorial = true;
                }

                // revive is set before the game-over UI is enabled and the CountDown coroutine is
                // started by name on UIManager. Button_BackToGameOver clears the same flag.
                UIManager.instance.revive = true;

                UIManager.instance.EnableGameOverUI();
                UIManager.instance.StartCoroutine("CountDown");

                // The pause UI is closed last, with false; Button_YesMenu passes true to the same
                // call.
                UIManager.instance.DisablePauseUI(false);

                break;

            case "Button_MenuPause":

                // Opens the pauseUIPanel[2] confirm pop-up. Button_NoMenu closes it and
                // Button_YesMenu acts on it.
                UIManager.instance.pauseUIPanel[2].SetActive(true);

                break;

            case "Button_Restart":
                
                // Opens the pauseUIPanel[3] confirm pop-up, which Button_NoRestart and
                // Button_YesRestart answer.
                UIManager.instance.pauseUIPanel[3].SetActive(true);

                break;

            case "Button_NoMenu":
                
                // Closes the menu pop-up only. The pause screen itself stays up.
                UIManager.instance.pauseUIPanel[2].SetActive(false);

                break;

            case "Button_NoRestart":
                
                UIManager.instance.pauseUIPanel[3].SetActive(false);

                break;

            case "Button_YesMenu":
                
                // Shows pauseButtons[0] if the ProVersion key exists at all, regardless of its
                // value, and pauseButtons[1] otherwise. This restores one of the objects
                // Button_Pause hid.
                if (PlayerPrefs.HasKey("ProVersion")) {
                    UIManager.instance.pauseButtons[0].SetActive(true);
                } else {
                    UIManager.instance.pauseButtons[1].SetActive(true);
                }

                UIManager.instance.EnableMenuUI();
                // ResetFromPause(false) here and ResetFromPause(true) in Button_YesRestart: the
                // flag is the only difference in that call between leaving to the menu and
                // restarting.
                GameManager.instance.ResetFromPause(false);
                UIManager.instance.CameraClip();

                UpdateCollectibles();
                UIManager.instance.DisableGameUI();

                // The pause UI closes last, after the menu is enabled and the game UI disabled.
                UIManager.instance.DisablePauseUI(true);

                break;

            case "Button_YesRestart":
                
                // Restart from pause: reset with true, then the main UI and the pause UI are
                // disabled. No menu UI is enabled.
                GameManager.instance.ResetFromPause(true);
                UIManager.instance.DisableMainUI();

                UIManager.instance.DisablePauseUI(false);

                break;

            //HUD Stuff

            case "Button_NoGems":
                
                // Declines getting gems: canGetGem is cleared, then GameManager's ShowGameOverUI
                // and AudioMusic's FadeMusic coroutines are started by name. Button_SkipSaveMe
                // starts the same two in the opposite order.
                UIManager.instance.canGetGem = false;

                GameManager.instance.StartCoroutine("ShowGameOverUI");
                AudioMusic.instance.StartCoroutine("FadeMusic");

                break;

            //GameOver UI

            case "Button_BackToGameOver":
                
                // Resets three UIManager flags, turning canShowGem on and canGetGem and revive
                // off, then re-enables the game-over UI.
                UIManager.instance.canShowGem = true;
                UIManager.instance.canGetGem = false;
                UIManager.instance.revive = false;

                UIManager.instance.EnableGameOverUI();

                break;

            case "Button_BackFromLevelUp":
                
                // If XPManager's level is not 3, every inactive game-over asset is shown again and
                // panel 5 is closed. At level 3, panel 7 opens instead of restoring the assets,
                // and panel 5 still closes.
                if (XPManager.instance.level != 3) {
                    foreach(GameObject obj in UIManager.instance.gameOverAssets) {
                        if (!obj.activeSelf) {
                            obj.SetActive(true);
                        }
                    }
                    UIManager.instance.gameOverPanels[5].SetActive(false);
                    
                } else {
                    // Panel 7 is opened before panel 5 is closed, so one of them is always active.
                    UIManager.instance.gameOverPanels[7].SetActive(true);
                    UIManager.instance.gameOverPanels[5].SetActive(false);
                }

                break;

            case "Button_MenuUpgrade":
                
                // Leaves game over for the menu, with the same three steps as Button_MenuGameOver.
                UIManager.instance.EnableMenuUI();
                UpdateCollectibles();

                UIManager.instance.DisableGameOverUI();

                break;

            case "Button_Challenges":

                // The challenges camera is taken from the GUI_Position on challengePanel[1], the
                // panel this case shows.
                Transform challengesCam = UIManager.instance.challengePanel[1].GetComponent<GUI_Position>().viewCam;
                
                // Challenge heights: Y 4980 for the five listed wide sizes, 5375 for 960x640 and
                // 1024x768. The flag test order is reversed from the store cases, but the two sets
                // are the same.
                if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                    challengesCam.localPosition = new Vector3(challengesCam.localPosition.x, 4980, challengesCam.localPosition.z);
                } else if (UIManager.instance.is1024x768 || UIManager.instance.is960x640) {
                    challengesCam.localPosition = new Vector3(challengesCam.localPosition.x, 5375, challengesCam.localPosition.z);
                }

                // challengePanel[2] and [3] act as tabs: [2] is white and [3] is 128/255 grey
                // here, and [3]'s collider is turned off when the screen opens.
                UIManager.instance.challengePanel[2].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
                UIManager.instance.challengePanel[3].transform.GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);
                UIManager.instance.challengePanel[3].GetComponent<Collider>().enabled = false;

                // The four ChallengesManager calls run in a fixed order before the panels switch:
                // abilities, then armor and weapons, then Initialize, then DisplayUpdates.
                // Button_Legendary repeats the same sequence.
                ChallengesManager.instance.UpdateAbilities();
                ChallengesManager.instance.UpdateArmorAndWeapons();
                ChallengesManager.instance.Initialize();
                ChallengesManager.instance.DisplayUpdates();

                // Panel [1] is shown and [0] hidden before the challenges UI is enabled.
                UIManager.instance.challengePanel[0].SetActive(false);
                UIManager.instance.challengePanel[1].SetActive(true);

                // The challenges UI is enabled after the panels are set, and the menu is disabled
                // only after the labels refresh.
                UIManager.instance.EnableChallengesUI();

                UpdateCollectibles();

                UIManager.instance.DisableMenuUI();

                break;

            case "Button_BackChallenges":
                
                UIManager.instance.EnableMenuUI();
                UpdateCollectibles();

                UIManager.instance.DisableChallengesUI();

                break;

            case "Button_Legendary":

                // Tab switch inside the open challenges screen: [1] is shown and [0] hidden, and
                // [3]'s collider is not changed here.
                UIManager.instance.challengePanel[0].SetActive(false);
                UIManager.instance.challengePanel[1].SetActive(true);

                // Same camera and the same heights as Button_Challenges: 4980 for wide sizes, 5375
                // for 960x640 and 1024x768.
                Transform challengesCamPos = UIManager.instance.challengePanel[1].GetComponent<GUI_Position>().viewCam;
                
                if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                    challengesCamPos.localPosition = new Vector3(challengesCamPos.localPosition.x, 4980, challengesCamPos.localPosition.z);
                } else if (UIManager.instance.is1024x768 || UIManager.instance.is960x640) {
                    challengesCamPos.localPosition = new Vector3(challengesCamPos.localPosition.x, 5375, challengesCamPos.localPosition.z);
                }

                UIManager.instance.challengePanel[2].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
                UIManager.instance.challengePanel[3].transform.GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);

                ChallengesManager.instance.UpdateAbilities();
                ChallengesManager.instance.UpdateArmorAndWeapons();
                ChallengesManager.instance.Initialize();
                ChallengesManager.instance.DisplayUpdates();

                break;

            case "Button_Bonus":
                
                // The other tab: [0] is shown, and the view camera is still taken from
                // challengePanel[1], before [1] is hidden.
                UIManager.instance.challengePanel[0].SetActive(true);
                
                Transform challengesCamPos2 = UIManager.instance.challengePanel[1].GetComponent<GUI_Position>().viewCam;
                
                // Wide sizes use Y 5285 on this tab instead of 4980, while 960x640 and 1024x768
                // stay at 5375.
                if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                    challengesCamPos2.localPosition = new Vector3(challengesCamPos2.localPosition.x, 5285, challengesCamPos2.localPosition.z);
                } else if (UIManager.instance.is1024x768 || UIManager.instance.is960x640) {
                    challengesCamPos2.localPosition = new Vector3(challengesCamPos2.localPosition.x, 5375, challengesCamPos2.localPosition.z);
                }

                // The tab colours are the reverse of Button_Legendary: [2] grey and [3] white.
                UIManager.instance.challengePanel[1].SetActive(false);
                UIManager.instance.challengePanel[2].transform.GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);
                UIManager.instance.challengePanel[3].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;

                break;

            case "Button_Characters":
                
                // Opens the character carousel with the active hero centred, the lock on locks[1]
                // hidden and positionInt reset to 0.
                UIManager.instance.EnableCharactersUI();
                
                // positionInt 0 means the active hero is in the middle. The arrow cases flip it
                // before each slide.
                UIManager.instance.locks[1].SetActive(false);
                UIManager.instance.positionInt = 0;
                characterSelectLabel.text = Localization.instance.Get("char1");

                // characterIcon[0] belongs to Sting and [1] to Lioness, with titles from keys
                // char3 and char4. The active hero sits at local zero and the other at x -10.
                if (GameManager.instance.activePlayer == "Sting") {
                    UIManager.instance.characterIcon[0].transform.localPosition = Vector3.zero;
                    UIManager.instance.characterIcon[1].transform.localPosition = new Vector3(-10, 0, 0);
                    UIManager.instance.characterTitle.text = Localization.instance.Get("char3");
                } else if (GameManager.instance.activePlayer == "Lioness") {
                    UIManager.instance.characterIcon[1].transform.localPosition = Vector3.zero;
                    UIManager.instance.characterIcon[0].transform.localPosition = new Vector3(-10, 0, 0);
                    UIManager.instance.characterTitle.text = Localization.instance.Get("char4");
                }

                UpdateCollectibles();
                UIManager.instance.DisableMenuUI();

                break;

            case "Button_BackCharacters":
                
                UIManager.instance.EnableMenuUI();
                UpdateCollectibles();

                UIManager.instance.DisableCharactersUI();

                break;

            case "Button_MoveCharacterRight":
                
                // With two heroes, the right arrow simply flips positionInt between 0 and 1. The
                // flip happens before the coroutine starts, which reads the new value to decide
                // which icon slides into the middle.
                if (UIManager.instance.positionInt == 0) {
                    UIManager.instance.positionInt = 1;
                } else {
                    UIManager.instance.positionInt = 0;
                }

                // The slide coroutine runs on this button's own MonoBehaviour, so disabling this
                // GameObject stops it mid-slide.
                StartCoroutine(MoveCharacterRight());

                break;

            case "Button_MoveCharacterLeft":
                
                // The left arrow flips positionInt in exactly the same way; only the slide
                // direction differs.
                if (UIManager.instance.positionInt == 0) {
                    UIManager.instance.positionInt = 1;
                } else {
                    UIManager.instance.positionInt = 0;
                }

                // Starts the leftward slide, which mirrors MoveCharacterRight with the entering
                // icon coming from the right.
                StartCoroutine(MoveCharacterLeft());

                break;

            case "Button_SelectCharacter":
                
                // The centred hero is identified by comparing the title text with the localized
                // char3 and char4 strings. A title written under a different language would match
                // neither, and nothing would happen.
                if (UIManager.instance.characterTitle.text == Localization.instance.Get("char3")) {

                    // Unlocked means the key named after the hero exists; its value is not read.
                    // The hero becomes active and is saved under ActivePlayer.
                    if (PlayerPrefs.HasKey("Sting")) {
                        GameManager.instance.activePlayer = "Sting";
                        PlayerPrefs.SetString("ActivePlayer", "Sting");
                        // The arrows count from the active hero, now in the middle.
                        UIManager.instance.positionInt = 0;

                        // The taunt and audio coroutines are started by name on Sting's icon,
                        // characterIcon[0].
                        UIManager.instance.characterIcon[0].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
                        UIManager.instance.characterIcon[0].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");

                        // Reload order: the XP level is cached before XPMod, SetPrefs runs before
                        // both equip calls, and animations are cached before StartLife.
                        // Button_YesCharacter follows the same order.
                        XPManager.instance.CachePlayerLevel();
                        XPManager.instance.XPMod();

                        UIManager.instance.SetPrefs();

                        UIManager.instance.EquipCurrentArmor();
                        UIManager.instance.EquipCurrentWeapon();

                        // Here the player is reached through the Player_Controller and Player_Life
                        // singletons, not by tag as in Button_YesCharacter.
                        Player_Controller.instance.CacheAnimations();
                        Player_Life.instance.StartLife();
                    } else {
                        
                        // Locked hero: the store opens on its first tab with the same setup as
                        // Button_Store, and the character screen closes.
                        UIManager.instance.EnableStoreUI();

                        UpdateCollectibles();

                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                        Transform menuStoreCamPos4 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
                        
                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {
                            menuStoreCamPos4.localPosition = new Vector3(menuStoreCamPos4.localPosition.x, 4809, menuStoreCamPos4.localPosition.z);
                        } else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                            menuStoreCamPos4.localPosition = new Vector3(menuStoreCamPos4.localPosition.x, 4470, menuStoreCamPos4.localPosition.z);
                        }

                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);

                        UIManager.instance.DisableCharactersUI();
                    }
                } else if (UIManager.instance.characterTitle.text == Localization.instance.Get("char4")) {
                    // The Lioness branch mirrors Sting's, using characterIcon[1] for the taunt and
                    // audio.
                    if (PlayerPrefs.HasKey("Lioness")) {
                        GameManager.instance.activePlayer = "Lioness";
                        PlayerPrefs.SetString("ActivePlayer", "Lioness");
                        // The arrows count from the active hero, now in the middle.
                        UIManager.instance.positionInt = 0;

                        // Lioness's icon is characterIcon[1]; its taunt and audio are started by
                        // name as for Sting.
                        UIManager.instance.characterIcon[1].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
                        UIManager.instance.characterIcon[1].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");

                        XPManager.instance.CachePlayerLevel();
                        XPManager.instance.XPMod();

                        UIManager.instance.SetPrefs();

                        UIManager.instance.EquipCurrentArmor();
                        UIManager.instance.EquipCurrentWeapon();

                        Player_Controller.instance.CacheAnimations();
                        Player_Life.instance.StartLife();
                    } else {
                        // Locked Lioness: same store redirect as for Sting, with camera heights
                        // 4809 or 4470.
                        UIManager.instance.EnableStoreUI();

                        UpdateCollectibles();

                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                        Transform menuStoreCamPos5 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
                        
                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {
                            menuStoreCamPos5.localPosition = new Vector3(menuStoreCamPos5.localPosition.x, 4809, menuStoreCamPos5.localPosition.z);
                        }
                        
                        if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                            menuStoreCamPos5.localPosition = new Vector3(menuStoreCamPos5.localPosition.x, 4470, menuStoreCamPos5.localPosition.z);
                        }

                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);

                        UIManager.instance.DisableCharactersUI();
                    }
                }

                break;

            case "Button_Sting":
                
                GameManager.instance.activePlayer = "Sting";
                // New-game pick: activePlayer is set in memory only, newGameAssets[1] is shown and
                // [2] and [3] are hidden. Nothing is saved until Button_YesCharacter.
                UIManager.instance.newGameAssets[1].SetActive(true);
                UIManager.instance.newGameAssets[2].SetActive(false);
                UIManager.instance.newGameAssets[3].SetActive(false);
                characterSelectLabel.text = Localization.instance.Get("intro5");

                break;

            case "Button_Lioness":

                // Lioness pick: same panel changes as Button_Sting, with the status text from
                // intro4 instead of intro5.
                GameManager.instance.activePlayer = "Lioness";
                UIManager.instance.newGameAssets[1].SetActive(true);
                UIManager.instance.newGameAssets[2].SetActive(false);
                UIManager.instance.newGameAssets[3].SetActive(false);
                characterSelectLabel.text = Localization.instance.Get("intro4");

                break;

            case "Button_NoCharacter":
                
                // Cancels the pick: activePlayer becomes null, [2] and [3] return and [1] hides.
                // With null, Button_YesCharacter would skip both hero branches.
                GameManager.instance.activePlayer = null;
                UIManager.instance.newGameAssets[2].SetActive(true);
                UIManager.instance.newGameAssets[3].SetActive(true);
                UIManager.instance.newGameAssets[1].SetActive(false);
                break;

            case "Button_YesCharacter":
                // Commits the pick: the hero is unlocked by writing 1 under its own name key,
                // saved as ActivePlayer, and given a level of 1.
                if (GameManager.instance.activePlayer == "Sting") {
                    PlayerPrefs.SetInt("Sting", 1);
                    PlayerPrefs.SetString("ActivePlayer", "Sting");
                    PlayerPrefs.SetInt("Level_Sting", 1);
                    // On choosePlayer, child 1 is Sting's model and child 0 is Lioness's. The
                    // chosen model cross-fades to its select clip and moves to local z -1.16, and
                    // the other child is hidden.
                    UIManager.instance.choosePlayer.transform.GetChild(1).GetComponent<Animation>().CrossFade("CharSelect");
                    UIManager.instance.choosePlayer.transform.GetChild(1).localPosition = new Vector3(0, 0, -1.16f);
                    UIManager.instance.choosePlayer.transform.GetChild(0).gameObject.SetActive(false);
                } else if (GameManager.instance.activePlayer == "Lioness") {
                    PlayerPrefs.SetInt("Lioness", 1);
                    PlayerPrefs.SetString("ActivePlayer", "Lioness");
                    PlayerPrefs.SetInt("Level_Lioness", 1);
                    UIManager.instance.choosePlayer.transform.GetChild(0).GetComponent<Animation>().CrossFade("L_CharSelect");
                    UIManager.instance.choosePlayer.transform.GetChild(0).localPosition = new Vector3(0, 0, -1.16f);
                    UIManager.instance.choosePlayer.transform.GetChild(1).gameObject.SetActive(false);
                }

                // Same load sequence as Button_SelectCharacter: XP level and XPMod, prefs, armor,
                // then weapon.
                XPManager.instance.CachePlayerLevel();
                XPManager.instance.XPMod();

                // SetPrefs runs after the hero and its level are written, so it sees the new
                // values.
                UIManager.instance.SetPrefs();

                UIManager.instance.EquipCurrentArmor();
                UIManager.instance.EquipCurrentWeapon();

                // The player is found by tag, so exactly one object tagged Player needs to carry
                // Player_Life here.
                GameObject.FindWithTag("Player").GetComponent<Player_Life>().StartLife();

                // canAttack is set before the PlayerAudio and Move2 coroutines start by name, with
                // Move2 given 15.0 as its argument.
                UIManager.instance.choosePlayer.GetComponent<PlayerSelect>().canAttack = true;
                UIManager.instance.choosePlayer.GetComponent<PlayerSelect>().StartCoroutine("PlayerAudio");
                UIManager.instance.choosePlayer.GetComponent<PlayerSelect>().StartCoroutine("Move2", 15.0f);

                // The main camera follows the path CharOut with linear easing, taking 6 seconds
                // for Sting and 7 for Lioness. With no hero set, the camera does not move.
                if (GameManager.instance.activePlayer == "Sting") {
                    iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("CharOut"), "time", 6, "easeType", iTween.EaseType.linear));
                } else if (GameManager.instance.activePlayer == "Lioness") {
                    iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("CharOut"), "time", 7, "easeType", iTween.EaseType.linear));
                }

                // The new-game UI is disabled last, after the camera tween has been started.
                UIManager.instance.DisableNewGameUI();

            break;

            case "Button_RageTutorial":
                // Closes tutorialObjects[4] and restores full speed by setting timeScale to 1.
                UIManager.instance.tutorialObjects[4].SetActive(false);
                Time.timeScale = 1.0f;
            break;

            //Armor upgrades
            case "Button_UpgradeArmor":

                // Opens the upgrade pop-up for the armor currently on screen, chosen by the
                // armorCount field that Button_Armor set for the active hero.
                UIManager.instance.armorUpgrades[0].SetActive(true);
                // Depth 2 draws the armor camera above cameras with lower depth. Both
                // Button_UpgradeArmorYes and Button_BackArmorUpgrade set it back to 0.
                UIManager.instance.armorCam.depth = 2;

                // Every armor button collider is disabled so that only the pop-up takes clicks.
                // Yes and Back both re-enable them.
                foreach(Collider coll in UIManager.instance.armorButtonColliders) {
                    coll.enabled = false;
                }

                // Coin total as text, used in the cost label as have/need. For example, 320 coins
                // against a 500 cost shows 320/500.
                string coinStatsArmor = PlayerPrefs.GetInt("CoinTotal").ToString();

                // armorUpgrades slots used below: [1] title, [2] level text, [3] and [4] two
                // numbers, [5] cost. Of the labels at [11], [12] and [13], exactly one is enabled:
                // [11] when the step is affordable, [13] when it is not, and [12] at the top
                // level.
                if (GameManager.instance.activePlayer == "Sting") {
                    switch (UIManager.instance.armorCountSting) {

                        /*
                            ARMOR 0
                        */

                        case 0:
                            
                            // Sting's three armors take their titles from keys armor15, armor16
                            // and armor17.
                            UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor15");

                            // Stored levels 0 and 1 can still be upgraded and show (1/3) and
                            // (2/3). Level 2 is the top and shows key armor13. A missing key goes
                            // to the else branch, which matches level 0.
                            if (PlayerPrefs.HasKey("Armor0Level_Sting")) {
                                switch (PlayerPrefs.GetInt("Armor0Level_Sting")) {

                                    case 0:
                                        // At level 0 the number about to rise is green with its
                                        // gain in brackets. For Sting's armor 0, [3] stays 1 and
                                        // [4] shows 1(+1), at a cost of 250.
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "1";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1(+1)";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = coinStatsArmor + "/250";

                                        // The affordability test reads the saved total. At 250 or
                                        // more the cost turns green and [11] is enabled; otherwise
                                        // it is red with [13].
                                        if (PlayerPrefs.GetInt("CoinTotal") >= 250) {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        } else {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }

                                        break;

                                    case 1:
                                        // At level 1 the other number grows: [3] shows 2(+1) in
                                        // green and [4] shows 1 in white, and the next step costs
                                        // 500.
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "2(+1)";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = coinStatsArmor + "/500";

                                        if (PlayerPrefs.GetInt("CoinTotal") >= 500) {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        } else {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }

                                        break;

                                    case 2:
                                        // Top level: both numbers are white with final values 2
                                        // and 1, and the cost, [6] and [7] texts are cleared.
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = Localization.instance.Get("armor13");
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "2";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;

                                        // These texts are set to null rather than to empty
                                        // strings. The next opening at a lower level rewrites [5]
                                        // only.
                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;

                                        UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                        UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
                                        UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;

                                        // The upgrade button armorUpgrades[9] loses its collider
                                        // and is tinted grey (Color.gray, 0.5 per channel), so a
                                        // maxed armor cannot be bought again from this pop-up.
                                        UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = false;
                                        UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
                                        break;
                                }
                            } else {
                                // No level key yet: same display as level 0, with 1 and 1(+1) for
                                // 250 coins.
                                UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "1";
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1(+1)";
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
                                UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = coinStatsArmor + "/250";

                                if (PlayerPrefs.GetInt("CoinTotal") >= 250) {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                } else {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                }
                            }

                            break;

                        /*
                            ARMOR 1
                        */

                        case 1:

                            // Armor 1 uses the same pattern with higher values: 3 and 2(+1) for
                            // 1500 coins at level 0.
                            UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor16");

                            if (PlayerPrefs.HasKey("Armor1Level_Sting")) {
                                switch (PlayerPrefs.GetInt("Armor1Level_Sting")) {

                                    // Level 0 for armor 1: [3] shows 3 in white and [4] shows
                                    // 2(+1) in green, with a cost label of coins/1500.
                                    case 0:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "3";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2(+1)";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = coinStatsArmor + "/1500";

                                        if (PlayerPrefs.GetInt("CoinTotal") >= 1500) {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        } else {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }
                                        break;

                                    // Level 1 for armor 1: [3] shows 4(+1) and [4] shows 2, and
                                    // the next step costs 3000.
                                    case 1:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "4(+1)";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = coinStatsArmor + "/3000";

                                        if (PlayerPrefs.GetInt("CoinTotal") >= 3000) {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        } else {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }

                                        break;

                                    // Top level for armor 1 freezes at 4 and 2 and greys out the
                                    // upgrade button, as for armor 0.
                                    case 2:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = Localization.instance.Get("armor13");
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "4";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;

                                        UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = false;
                                        UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;

                                        UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                        UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
                                        UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;

                                        break;
                                }
                            } else {
                                // Missing key for armor 1: same as its level 0, with a threshold
                                // of 1500.
                                UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "3";
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2(+1)";
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = coinStatsArmor + "/1500";

                                if (PlayerPrefs.GetInt("CoinTotal") >= 1500) {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                } else {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                }
                            }

                        break;

                        /*
                            ARMOR 2
                        */

                        case 2:

                            // Armor 2: 5 and 3(+1) for 5000, then 6(+1) and 3 for 10000, top 6 and
                            // 3. Each armor's second step costs double its first: 250 to 500, 1500
                            // to 3000, 5000 to 10000.
                            UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor17");

                            if (PlayerPrefs.HasKey("Armor2Level_Sting")) {
                                switch (PlayerPrefs.GetInt("Armor2Level_Sting")) {

                                    // Level 0 for armor 2: the affordability threshold is 5000,
                                    // checked against the saved CoinTotal.
                                    case 0:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "5";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3(+1)";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = coinStatsArmor + "/5000";

                                        if (PlayerPrefs.GetInt("CoinTotal") >= 5000) {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        } else {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }
                                        break;

                                    // Level 1 for armor 2: the threshold rises to 10000. For
                                    // example, 7000 coins shows 7000/10000 in red.
                                    case 1:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "6(+1)";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = coinStatsArmor + "/10000";

                                        if (PlayerPrefs.GetInt("CoinTotal") >= 10000) {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        } else {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }

                                        break;

                                    // Top level for armor 2: final values 6 and 3, cost cleared
                                    // and the upgrade button disabled.
                                    case 2:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = Localization.instance.Get("armor13");
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "6";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;

                                        UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = false;
                                        UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;

                                        UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                        UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
                                        UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;

                                        break;
                                }
                            } else {
                                // Missing key for armor 2: the same level 0 display at 5000 coins.
                                UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "5";
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3(+1)";
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
                                UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = coinStatsArmor + "/5000";

                                if (PlayerPrefs.GetInt("CoinTotal") >= 5000) {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                } else {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                }
                            }

                            break;

                    }
                } else if (GameManager.instance.activePlayer == "Lioness") {
                    // Lioness's armors use the same numbers and costs as Sting's, read from level
                    // keys ending in _Lioness and selected by armorCountLioness.
                    switch (UIManager.instance.armorCountLioness) {

                        /*
                            ARMOR 0
                        */

                        case 0:

                            // Lioness's titles come from keys armor1, armor6 and armor7, unlike
                            // Sting's armor15 to armor17.
                            UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor1");
                            // Level 0, level 1 and top level show the same values as Sting's armor
                            // 0: 1/1(+1), 2(+1)/1, then 2/1.
                            if (PlayerPrefs.HasKey("Armor0Level_Lioness")) {
                                switch (PlayerPrefs.GetInt("Armor0Level_Lioness")) {

                                    case 0:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "1";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1(+1)";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = coinStatsArmor + "/250";

                                        if (PlayerPrefs.GetInt("CoinTotal") >= 250) {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        } else {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }

                                        break;

                                    case 1:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "2(+1)";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = coinStatsArmor + "/500";

                                        if (PlayerPrefs.GetInt("CoinTotal") >= 500) {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        } else {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }

                                        break;

                                    case 2:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = Localization.instance.Get("armor13");
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "2";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;

                                        UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = false;
                                        UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;

                                        UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                        UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
                                        UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;

                                        break;
                                }
                            } else {
                                // Missing key for Lioness armor 0: same as its level 0, with a
                                // threshold of 250.
                                UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "1";
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1(+1)";
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = coinStatsArmor + "/250";

                                if (PlayerPrefs.GetInt("CoinTotal") >= 250) {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                } else {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                }
                            }

                        break;

                        /*
                            ARMOR 1
                        */

                        case 1:
                            // Lioness armor 1 mirrors Sting's armor 1: 1500, then 3000, final
                            // values 4 and 2.
                            UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor6");

                            if (PlayerPrefs.HasKey("Armor1Level_Lioness")) {
                                switch (PlayerPrefs.GetInt("Armor1Level_Lioness")) {

                                    case 0:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "3";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2(+1)";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = coinStatsArmor + "/1500";

                                        if (PlayerPrefs.GetInt("CoinTotal") >= 1500) {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        } else {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }
                                        break;

                                    case 1:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "4(+1)";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = coinStatsArmor + "/3000";

                                        if (PlayerPrefs.GetInt("CoinTotal") >= 3000) {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        } else {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }

                                        break;

                                    case 2:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = Localization.instance.Get("armor13");
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "4";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;

                                        UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = false;
                                        UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;

                                        UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                        UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
                                        UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;

                                        break;
                                }
                            } else {
                                // Missing key for Lioness armor 1: 3 and 2(+1) for 1500 coins.
                                UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "3";
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2(+1)";
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = coinStatsArmor + "/1500";

                                if (PlayerPrefs.GetInt("CoinTotal") >= 1500) {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                } else {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                }
                            }

                        break;

                        /*
                            ARMOR 2
                        */

                        case 2:
                            // Lioness armor 2 has a title from key armor7 and the values and costs
                            // of Sting's armor 2.
                            UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor7");

                            if (PlayerPrefs.HasKey("Armor2Level_Lioness")) {
                                switch (PlayerPrefs.GetInt("Armor2Level_Lioness")) {

                                    case 1:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "6(+1)";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = coinStatsArmor + "/10000";

                                        if (PlayerPrefs.GetInt("CoinTotal") >= 10000) {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        } else {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }
                                        break;

                                    case 2:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = Localization.instance.Get("armor13");
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "6";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;

                                        UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = false;
                                        UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;

                                        UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                        UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
                                        UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;

                                        break;
                                }
                            } else {
                                // No level key for Lioness armor 2: 5 and 3(+1) for 5000 coins,
                                // with [11] or [13] enabled by the same test.
                                UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "5";
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3(+1)";
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = coinStatsArmor + "/5000";

                                if (PlayerPrefs.GetInt("CoinTotal") >= 5000) {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                } else {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                }
                            }

                        break;

                    }
                }

                break;

            case "Button_UpgradeArmorYes":
                
                // The total is read once, and every branch below compares against it and subtracts
                // from it.
                int coinTotalArmor = PlayerPrefs.GetInt("CoinTotal");

                // The armor buttons are re-enabled first, so they are clickable again whether the
                // purchase succeeds or sends the player to the store.
                foreach (Collider coll in UIManager.instance.armorButtonColliders) {
                    coll.enabled = true;
                }

                // The purchase is chosen by hero, then by the armor on screen (the armorCount
                // field), then by the stored level.
                if (GameManager.instance.activePlayer == "Sting") {
                    switch (UIManager.instance.armorCountSting) {

                        /*
                            ARMOR 0
                        */

                        case 0:

                            // GetInt returns 0 for a missing key, so a never-upgraded armor takes
                            // the level 0 branch. A stored 2 matches no case and nothing is
                            // bought.
                            switch (PlayerPrefs.GetInt("Armor0Level_Sting")) {
                                case 0:
                                    if (coinTotalArmor >= 250) {
                                        // On success the pop-up camera drops back to depth 0
                                        // before the new level is stored.
                                        UIManager.instance.armorCam.depth = 0;
                                        PlayerPrefs.SetInt("Armor0Level_Sting", 1);

                                        // The particle is switched on now and switched off by name
                                        // through Invoke one second later.
                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1.0f);

                                        // armorLabels[2] and [3] get the new values, 1 and 1 here.
                                        // Across all steps, [2] equals the Life value and [3] is
                                        // one less than the rage multiplier.
                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "1";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "1";

                                        // Rage and Life change only if the upgraded armor is the
                                        // equipped one. A missing CurrentArmor_Sting reads as 0,
                                        // so armor 0 counts as equipped then. Armor 0 gives
                                        // multiplier 2, with Life equal to the new level.
                                        if (PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting) {
                                            RageManager.instance.rageMultiplier = 2;
                                            PlayerPrefs.SetInt("RageMultiplier_Sting", 2);
                                            PlayerPrefs.SetInt("Life_Sting", 1);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        // Coins are saved first, then CoinManager's total and the
                                        // coins label are reloaded from the saved value. For
                                        // example, 320 coins buy this 250 step and leave 70.
                                        PlayerPrefs.SetInt("CoinTotal", coinTotalArmor - 250);
                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        // The pop-up is hidden only on a successful purchase.
                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    } else if (coinTotalArmor < 250) {
                                        // Not enough coins: the store opens with the IAP menu
                                        // labels showing the saved coins and gems, and the armor
                                        // UI is then disabled.
                                        UIManager.instance.EnableStoreUI();
                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                                        // The store camera is set with the same heights as
                                        // Button_Store, 4809 or 4470.
                                        Transform storeCamPos2 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
                                        
                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {
                                            storeCamPos2.localPosition = new Vector3(storeCamPos2.localPosition.x, 4809, storeCamPos2.localPosition.z);
                                        } else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                                            storeCamPos2.localPosition = new Vector3(storeCamPos2.localPosition.x, 4470, storeCamPos2.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);

                                        // The armor screen closes last, after the store's first
                                        // tab is ready.
                                        UIManager.instance.DisableArmorUI();
                                    }
                                    break;

                                case 1:
                                    // Second step of armor 0: 500 coins raise the level to 2, the
                                    // labels show 2 and 1, and Life becomes 2 if it is equipped.
                                    if (coinTotalArmor >= 500) {
                                        UIManager.instance.armorCam.depth = 0;
                                        PlayerPrefs.SetInt("Armor0Level_Sting", 2);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1.0f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "2";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "1";

                                        // The multiplier stays 2 on this step; only Life rises,
                                        // from 1 to 2.
                                        if (PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting) {
                                            RageManager.instance.rageMultiplier = 2;
                                            PlayerPrefs.SetInt("RageMultiplier_Sting", 2);
                                            PlayerPrefs.SetInt("Life_Sting", 2);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        // For example, 500 coins exactly afford this step and
                                        // leave 0, since the test is 500 or more.
                                        PlayerPrefs.SetInt("CoinTotal", coinTotalArmor - 500);
                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    } else if (coinTotalArmor < 500) {
                                        UIManager.instance.EnableStoreUI();
                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                                        Transform storeCamPos3 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
                                        
                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {
                                            storeCamPos3.localPosition = new Vector3(storeCamPos3.localPosition.x, 4809, storeCamPos3.localPosition.z);
                                        } else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                                            storeCamPos3.localPosition = new Vector3(storeCamPos3.localPosition.x, 4470, storeCamPos3.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);

                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;
                            }

                            break;

                        /*
                            ARMOR 1
                        */

                        case 1:

                            switch (PlayerPrefs.GetInt("Armor1Level_Sting")) {
                                case 0:

                                    // Armor 1, first step: 1500 coins give level 1, labels 3 and
                                    // 2, and if equipped a multiplier of 3 with Life 3.
                                    if (coinTotalArmor >= 1500) {
                                        UIManager.instance.armorCam.depth = 0;
                                        PlayerPrefs.SetInt("Armor1Level_Sting", 1);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1.0f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "3";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "2";

                                        // The equipped check compares the saved CurrentArmor_Sting
                                        // with armorCountSting, which is 1 for this armor.
                                        if (PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting) {
                                            RageManager.instance.rageMultiplier = 3;
                                            PlayerPrefs.SetInt("RageMultiplier_Sting", 3);
                                            PlayerPrefs.SetInt("Life_Sting", 3);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        PlayerPrefs.SetInt("CoinTotal", coinTotalArmor - 1500);
                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    } else if (coinTotalArmor < 1500) {
                                        UIManager.instance.EnableStoreUI();
                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                                        Transform storeCamPos4 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
                                        
                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {
                                            storeCamPos4.localPosition = new Vector3(storeCamPos4.localPosition.x, 4809, storeCamPos4.localPosition.z);
                                        } else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                                            storeCamPos4.localPosition = new Vector3(storeCamPos4.localPosition.x, 4470, storeCamPos4.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);

                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;

                                case 1:
                                    // Armor 1, second step: 3000 coins give level 2, labels 4 and
                                    // 2, and if equipped Life 4 with the multiplier still 3.
                                    if (coinTotalArmor >= 3000) {
                                        UIManager.instance.armorCam.depth = 0;
                                        PlayerPrefs.SetInt("Armor1Level_Sting", 2);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1.0f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "4";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "2";

                                        // Only Life changes between armor 1's two steps, from 3 to
                                        // 4.
                                        if (PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting) {
                                            RageManager.instance.rageMultiplier = 3;
                                            PlayerPrefs.SetInt("RageMultiplier_Sting", 3);
                                            PlayerPrefs.SetInt("Life_Sting", 4);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        PlayerPrefs.SetInt("CoinTotal", coinTotalArmor - 3000);
                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    } else if (coinTotalArmor < 3000) {
                                        UIManager.instance.EnableStoreUI();
                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                                        Transform storeCamPos5 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
                                        
                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {
                                            storeCamPos5.localPosition = new Vector3(storeCamPos5.localPosition.x, 4809, storeCamPos5.localPosition.z);
                                        } else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                                            storeCamPos5.localPosition = new Vector3(storeCamPos5.localPosition.x, 4470, storeCamPos5.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);

                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;
                            }

                            break;

                        /*
                            ARMOR 2
                        */

                        case 2:

                            switch (PlayerPrefs.GetInt("Armor2Level_Sting")) {
                                case 0:
                                    // Armor 2, first step: 5000 coins give level 1, labels 5 and
                                    // 3, and if equipped a multiplier of 4 with Life 5.
                                    if (coinTotalArmor >= 5000) {
                                        UIManager.instance.armorCam.depth = 0;
                                        PlayerPrefs.SetInt("Armor2Level_Sting", 1);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1.0f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "5";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "3";

                                        // The multiplier is written both to RageManager in memory
                                        // and to the RageMultiplier_Sting key.
                                        if (PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting) {
                                            RageManager.instance.rageMultiplier = 4;
                                            PlayerPrefs.SetInt("RageMultiplier_Sting", 4);
                                            PlayerPrefs.SetInt("Life_Sting", 5);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        PlayerPrefs.SetInt("CoinTotal", coinTotalArmor - 5000);
                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    } else if (coinTotalArmor < 5000) {
                                        UIManager.instance.EnableStoreUI();
                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                                        Transform storeCamPos6 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
                                        
                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {
                                            storeCamPos6.localPosition = new Vector3(storeCamPos6.localPosition.x, 4809, storeCamPos6.localPosition.z);
                                        } else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                                            storeCamPos6.localPosition = new Vector3(storeCamPos6.localPosition.x, 4470, storeCamPos6.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);

                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;

                                case 1:
                                    // Armor 2, second step: 10000 coins give level 2, labels 6 and
                                    // 3, and if equipped Life 6. For example, 12000 coins leave
                                    // 2000.
                                    if (coinTotalArmor >= 10000) {
                                        UIManager.instance.armorCam.depth = 0;
                                        PlayerPrefs.SetInt("Armor2Level_Sting", 2);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1.0f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "6";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "3";

                                        if (PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting) {
                                            RageManager.instance.rageMultiplier = 4;
                                            PlayerPrefs.SetInt("RageMultiplier_Sting", 4);
                                            PlayerPrefs.SetInt("Life_Sting", 6);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        // Subtraction uses the snapshot taken before the switch,
                                        // 10000 less than coinTotalArmor.
                                        PlayerPrefs.SetInt("CoinTotal", coinTotalArmor - 10000);
                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    } else if (coinTotalArmor < 10000) {
                                        UIManager.instance.EnableStoreUI();
                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                                        Transform storeCamPos7 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
                                        
                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {
                                            storeCamPos7.localPosition = new Vector3(storeCamPos7.localPosition.x, 4809, storeCamPos7.localPosition.z);
                                        } else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                                            storeCamPos7.localPosition = new Vector3(storeCamPos7.localPosition.x, 4470, storeCamPos7.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);

                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;
                            }

                            break;
                    }
                } else if (GameManager.instance.activePlayer == "Lioness") {
                    // Lioness purchases use the same prices and values as Sting's, writing
                    // _Lioness keys and checking CurrentArmor_Lioness against armorCountLioness.
                    switch (UIManager.instance.armorCountLioness) {

                        /*
                            ARMOR 0
                        */

                        case 0:

                            // A missing Armor0Level_Lioness reads as 0 here, taking the 250-coin
                            // branch.
                            switch (PlayerPrefs.GetInt("Armor0Level_Lioness")) {
                                case 0:
                                    if (coinTotalArmor >= 250) {
                                        UIManager.instance.armorCam.depth = 0;
                                        PlayerPrefs.SetInt("Armor0Level_Lioness", 1);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1.0f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "1";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "1";

                                        // Same rule as Sting: multiplier 2 and Life 1 only when
                                        // armor 0 is Lioness's equipped armor.
                                        if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness) {
                                            RageManager.instance.rageMultiplier = 2;
                                            PlayerPrefs.SetInt("RageMultiplier_Lioness", 2);
                                            PlayerPrefs.SetInt("Life_Lioness", 1);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        // For example, 260 coins minus 250 leaves 10 saved, and
                                        // that value goes to CoinManager and the label.
                                        PlayerPrefs.SetInt("CoinTotal", coinTotalArmor - 250);
                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    } else if (coinTotalArmor < 250) {
                                        UIManager.instance.EnableStoreUI();
                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                                        Transform storeCamPos8 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
                                        
                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {
                                            storeCamPos8.localPosition = new Vector3(storeCamPos8.localPosition.x, 4809, storeCamPos8.localPosition.z);
                                        } else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                                            storeCamPos8.localPosition = new Vector3(storeCamPos8.localPosition.x, 4470, storeCamPos8.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);

                                        UIManager.instance.DisableArmorUI();
                                    }
                                    break;

                                case 1:
                                    if (coinTotalArmor >= 500) {
                                        UIManager.instance.armorCam.depth = 0;
                                        PlayerPrefs.SetInt("Armor0Level_Lioness", 2);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1.0f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "2";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "1";

                                        if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness) {
                                            RageManager.instance.rageMultiplier = 2;
                                            PlayerPrefs.SetInt("RageMultiplier_Lioness", 2);
                                            PlayerPrefs.SetInt("Life_Lioness", 2);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        PlayerPrefs.SetInt("CoinTotal", coinTotalArmor - 500);
                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    } else if (coinTotalArmor < 500) {
                                        UIManager.instance.EnableStoreUI();
                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                                        Transform storeCamPos9 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
                                        
                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {
                                            storeCamPos9.localPosition = new Vector3(storeCamPos9.localPosition.x, 4809, storeCamPos9.localPosition.z);
                                        } else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                                            storeCamPos9.localPosition = new Vector3(storeCamPos9.localPosition.x, 4470, storeCamPos9.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);

                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;
                            }

                            break;

                        /*
                            ARMOR 1
                        */

                        case 1:

                            // Lioness armor 1: 1500, then 3000, Life 3 then 4, multiplier 3.
                            switch (PlayerPrefs.GetInt("Armor1Level_Lioness")) {
                                case 0:
                                    if (coinTotalArmor >= 1500) {
                                        UIManager.instance.armorCam.depth = 0;
                                        PlayerPrefs.SetInt("Armor1Level_Lioness", 1);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1.0f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "3";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "2";

                                        // The equipped check uses armorCountLioness, which is 1
                                        // for this armor.
                                        if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness) {
                                            RageManager.instance.rageMultiplier = 3;
                                            PlayerPrefs.SetInt("RageMultiplier_Lioness", 3);
                                            PlayerPrefs.SetInt("Life_Lioness", 3);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        PlayerPrefs.SetInt("CoinTotal", coinTotalArmor - 1500);
                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    } else if (coinTotalArmor < 1500) {
                                        UIManager.instance.EnableStoreUI();
                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                                        Transform storeCamPos10 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
                                        
                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {
                                            storeCamPos10.localPosition = new Vector3(storeCamPos10.localPosition.x, 4809, storeCamPos10.localPosition.z);
                                        } else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                                            storeCamPos10.localPosition = new Vector3(storeCamPos10.localPosition.x, 4470, storeCamPos10.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);

                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;

                                case 1:
                                    // Second step of Lioness armor 1: 3000 coins, level 2, labels
                                    // 4 and 2.
                                    if (coinTotalArmor >= 3000) {
                                        UIManager.instance.armorCam.depth = 0;
                                        PlayerPrefs.SetInt("Armor1Level_Lioness", 2);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1.0f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "4";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "2";

                                        if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness) {
                                            RageManager.instance.rageMultiplier = 3;
                                            PlayerPrefs.SetInt("RageMultiplier_Lioness", 3);
                                            PlayerPrefs.SetInt("Life_Lioness", 4);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        PlayerPrefs.SetInt("CoinTotal", coinTotalArmor - 3000);
                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    } else if (coinTotalArmor < 3000) {
                                        UIManager.instance.EnableStoreUI();
                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                                        Transform storeCamPos11 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
                                        
                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {
                                            storeCamPos11.localPosition = new Vector3(storeCamPos11.localPosition.x, 4809, storeCamPos11.localPosition.z);
                                        } else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                                            storeCamPos11.localPosition = new Vector3(storeCamPos11.localPosition.x, 4470, storeCamPos11.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);

                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;
                            }

                            break;

                        /*
                            ARMOR 2
                        */

                        case 2:

                            // Lioness armor 2: 5000 then 10000, Life 5 then 6, multiplier 4.
                            switch (PlayerPrefs.GetInt("Armor2Level_Lioness")) {
                                case 0:
                                    if (coinTotalArmor >= 5000) {
                                        UIManager.instance.armorCam.depth = 0;
                                        PlayerPrefs.SetInt("Armor2Level_Lioness", 1);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1.0f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "5";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "3";

                                        // RageMultiplier_Lioness and Life_Lioness are written only
                                        // for the equipped armor; the level key is written either
                                        // way.
                                        if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness) {
                                            RageManager.instance.rageMultiplier = 4;
                                            PlayerPrefs.SetInt("RageMultiplier_Lioness", 4);
                                            PlayerPrefs.SetInt("Life_Lioness", 5);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        PlayerPrefs.SetInt("CoinTotal", coinTotalArmor - 5000);
                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    } else if (coinTotalArmor < 5000) {
                                        UIManager.instance.EnableStoreUI();
                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                                        Transform storeCamPos12 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
                                        
                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {
                                            storeCamPos12.localPosition = new Vector3(storeCamPos12.localPosition.x, 4809, storeCamPos12.localPosition.z);
                                        } else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                                            storeCamPos12.localPosition = new Vector3(storeCamPos12.localPosition.x, 4470, storeCamPos12.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);

                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;

                                case 1:
                                    // Final Lioness step: 10000 coins, level 2, labels 6 and 3.
                                    if (coinTotalArmor >= 10000) {
                                        UIManager.instance.armorCam.depth = 0;
                                        PlayerPrefs.SetInt("Armor2Level_Lioness", 2);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1.0f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "6";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "3";

                                        if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness) {
                                            RageManager.instance.rageMultiplier = 4;
                                            PlayerPrefs.SetInt("RageMultiplier_Lioness", 4);
                                            PlayerPrefs.SetInt("Life_Lioness", 6);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        // The saved total drops by 10000 from the snapshot read at
                                        // the start of the case.
                                        PlayerPrefs.SetInt("CoinTotal", coinTotalArmor - 10000);
                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    } else if (coinTotalArmor < 10000) {
                                        UIManager.instance.EnableStoreUI();
                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                                        Transform storeCamPos13 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
                                        
                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {
                                            storeCamPos13.localPosition = new Vector3(storeCamPos13.localPosition.x, 4809, storeCamPos13.localPosition.z);
                                        } else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {
                                            storeCamPos13.localPosition = new Vector3(storeCamPos13.localPosition.x, 4470, storeCamPos13.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 1.0f);

                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;
                            }

                            break;
                    }
                }
                
                break;

            case "Button_BackArmorUpgrade":
                // Cancels the pop-up: the camera depth returns to 0, the armor buttons become
                // clickable again and the pop-up hides. No coins or levels change.
                UIManager.instance.armorCam.depth = 0;

                foreach (Collider coll in UIManager.instance.armorButtonColliders) {
                    coll.enabled = true;
                }

                // The pop-up is hidden after its buttons are re-enabled, mirroring the order in
                // Button_UpgradeArmorYes.
                UIManager.instance.armorUpgrades[0].SetActive(false);

                break;

            case "Button_Tournaments":
                break;

            case "Button_NoAbility": 
                // Closes the ability confirm panel without any change: abilityCam goes back to
                // depth 1 and the ability button colliders are re-enabled.
                UIManager.instance.abilityCam.depth = 1;

                foreach (Collider coll in UIManager.instance.abilityButtonColliders) {
                    coll.enabled = true;
                }

                UIManager.instance.abilitySetPanel.SetActive(false);
            break;

            case "Button_YesAbility":
                
                // The chosen UIManager.newAbility becomes RageManager's rageAbility and is saved
                // under RageAbility before the display changes.
                RageManager.instance.rageAbility = UIManager.instance.newAbility;
                PlayerPrefs.SetString("RageAbility", UIManager.instance.newAbility);

                // DeactivateParticleAbilities is scheduled now and runs after one second, after
                // the switch below has turned a particle on.
                UIManager.instance.Invoke("DeactivateParticleAbilities", 1.0f);

                // The six names map to ability[0..5] and abilityParticles[0..5] in the order
                // Protection, FrenziedBlade, KingOfThieves, SwiftRunner, FavorOfGods, Faedora. An
                // unknown name changes no label but is still saved.
                switch (UIManager.instance.newAbility) {
                    case "Protection":
                        UIManager.instance.ability[0].text = Localization.instance.Get("ability13");
                        UIManager.instance.abilityParticles[0].SetActive(true);

                        // Label state lives in the text: the chosen label gets ability13, and any
                        // other label showing ability13 becomes ability14. For example, choosing
                        // SwiftRunner while ability[0] showed ability13 turns [0] to ability14 and
                        // [3] to ability13.
                        foreach (UILabel label in UIManager.instance.ability) {
                            if (label != UIManager.instance.ability[0]) {
                                if (label.text == Localization.instance.Get("ability13")) {
                                    label.text = Localization.instance.Get("ability14");
                                }
                            }
                        }
                    break;
                    case "FrenziedBlade":
                        UIManager.instance.ability[1].text = Localization.instance.Get("ability13");
                        UIManager.instance.abilityParticles[1].SetActive(true);

                        foreach (UILabel label in UIManager.instance.ability) {
                            if (label != UIManager.instance.ability[1]) {
                                if (label.text == Localization.instance.Get("ability13")) {
                                    label.text = Localization.instance.Get("ability14");
                                }
                            }
                        }
                    break;
                    case "KingOfThieves":
                        UIManager.instance.ability[2].text = Localization.instance.Get("ability13");
                        UIManager.instance.abilityParticles[2].SetActive(true);

                        foreach (UILabel label in UIManager.instance.ability) {
                            if (label != UIManager.instance.ability[2]) {
                                if (label.text == Localization.instance.Get("ability13")) {
                                    label.text = Localization.instance.Get("ability14");
                                }
                            }
                        }
                    break;
                    case "SwiftRunner":
                        UIManager.instance.ability[3].text = Localization.instance.Get("ability13");
                        UIManager.instance.abilityParticles[3].SetActive(true);

                        foreach (UILabel label in UIManager.instance.ability) {
                            if (label != UIManager.instance.ability[3]) {
                                if (label.text == Localization.instance.Get("ability13")) {
                                    label.text = Localization.instance.Get("ability14");
                                }
                            }
                        }
                    break;
                    case "FavorOfGods":
                        UIManager.instance.ability[4].text = Localization.instance.Get("ability13");
                        UIManager.instance.abilityParticles[4].SetActive(true);

                        foreach (UILabel label in UIManager.instance.ability) {
                            if (label != UIManager.instance.ability[4]) {
                                if (label.text == Localization.instance.Get("ability13")) {
                                    label.text = Localization.instance.Get("ability14");
                                }
                            }
                        }
                    break;
                    case "Faedora":
                        UIManager.instance.ability[5].text = Localization.instance.Get("ability13");
                        UIManager.instance.abilityParticles[5].SetActive(true);

                        foreach (UILabel label in UIManager.instance.ability) {
                            if (label != UIManager.instance.ability[5]) {
                                if (label.text == Localization.instance.Get("ability13")) {
                                    label.text = Localization.instance.Get("ability14");
                                }
                            }
                        }
                    break;
                }

                // The sound plays for every confirmation, even when the name matched no case.
                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                // Same closing steps as Button_NoAbility: camera depth 1, ability colliders on,
                // panel hidden.
                UIManager.instance.abilityCam.depth = 1;

                foreach (Collider coll in UIManager.instance.abilityButtonColliders) {
                    coll.enabled = true;
                }

                UIManager.instance.abilitySetPanel.SetActive(false);

                break;

            case "Button_RunAgain":

                // Starts a new run through ResetGame; no UI is toggled here.
                GameManager.instance.ResetGame();

                break;

            case "Button_PlayGameFromMenu":

                // Same reset as Button_RunAgain, then the menu UI is disabled.
                GameManager.instance.ResetGame();
                UIManager.instance.DisableMenuUI();

                break;

            case "Button_SkipSaveMe":

                // Skips the save-me offer: the music fade starts before the game-over coroutine,
                // the reverse of Button_NoGems.
                AudioMusic.instance.StartCoroutine("FadeMusic");
                GameManager.instance.StartCoroutine("ShowGameOverUI");

                break;

            case "Button_SaveMe":

                // The price is one gem more for each death of this run that reached game over.
                if (PlayerPrefs.GetInt("GemTotal") >= Player_Life.instance.deathCount) {
                    // The price is deathCount gems. For example, deathCount 2 with 5 saved gems
                    // leaves 3, and both the saved total and CoinManager.gemCount drop by 2 before
                    // RevivePlayer starts.
                    PlayerPrefs.SetInt("GemTotal", PlayerPrefs.GetInt("GemTotal") - Player_Life.instance.deathCount);
                    CoinManager.instance.gemCount -= Player_Life.instance.deathCount;
                    GameManager.instance.StartCoroutine("RevivePlayer");
                } else {
                    // Too few gems: canGetGem is set and the game-over UI is enabled instead of
                    // reviving. For example, 1 gem against deathCount 2 lands here.
                    UIManager.instance.canGetGem = true;
                    UIManager.instance.EnableGameOverUI();
                }

                break;

            case "Button_NoReviveGO":

                // Declines the revive: canSkipRevive is set before the game-over UI is enabled.
                UIManager.instance.canSkipRevive = true;

                UIManager.instance.EnableGameOverUI();

                break;

            case "Button_GCAchievements":

                break;

            case "Button_GCLeaderboards":

                break;

            case "Button_AttackTutorial":

                // Starts UIManager's ShowFirstAttackTutorial coroutine by name.
                UIManager.instance.StartCoroutine("ShowFirstAttackTutorial");

                break;

            case "Button_MoreGames":

                break;

            case "Button_LikeFacebook":

                // Only sets the reward flag on FreeOffersManager; this handler grants nothing
                // itself.
                FreeOffersManager.instance.rewardFacebook = true;
                break;

            case "Button_FollowTwitter":

                // Same as the case above, with a separate flag, rewardTwitter.
                FreeOffersManager.instance.rewardTwitter = true;
                break;

            case "Button_WatchVideo":

                break;

            //Language Settings
            case "Button_SetLocalization":

                // Opens the language list; Button_CancelLocalization returns with EnableMainUI
                // only.
                UIManager.instance.EnableLocalizationUI();

                break;

            case "Button_CancelLocalization":

                // Cancelling enables the main UI but disables nothing.
                UIManager.instance.EnableMainUI();

                break;

            case "Button_ChinaS":

                // Each language case follows one pattern: set currentLanguage, save it under
                // Language, swap the flag sprite or close the intro picker, then start LoadFont.
                Localization.instance.currentLanguage = "Chinese";
                PlayerPrefs.SetString("Language", Localization.instance.currentLanguage);

                // In the scene with build index 1, only Localization.languageIcon is touched. In
                // any other scene IntroManager.instance must exist, because its CloseLanguage
                // coroutine is started.
                if (SceneManager.GetActiveScene().buildIndex == 1) {
                    Localization.instance.languageIcon.spriteName = "china_square_icon_64";
                } else {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }
                // LoadFont receives the value just saved, so it always equals currentLanguage.
                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;

            case "Button_ChinaT_HongKong":

                // HongKong is stored as its own language name, separate from Chinese and Taiwan.
                Localization.instance.currentLanguage = "HongKong";
                PlayerPrefs.SetString("Language", Localization.instance.currentLanguage);

                if (SceneManager.GetActiveScene().buildIndex == 1) {
                    Localization.instance.languageIcon.spriteName = "hong_kong_square_icon_64";
                } else {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }
                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;

            case "Button_ChinaT_Taiwan":

                // Taiwan is a third name for the Chinese-script buttons, with its own flag sprite.
                Localization.instance.currentLanguage = "Taiwan";
                PlayerPrefs.SetString("Language", Localization.instance.currentLanguage);

                if (SceneManager.GetActiveScene().buildIndex == 1) {
                    Localization.instance.languageIcon.spriteName = "republic_of_china_square_icon_64";
                } else {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }
                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;

            case "Button_Japan":

                // Japanese follows the same set, save, icon or close, then load-font order.
                Localization.instance.currentLanguage = "Japanese";
                PlayerPrefs.SetString("Language", Localization.instance.currentLanguage);

                if (SceneManager.GetActiveScene().buildIndex == 1) {
                    Localization.instance.languageIcon.spriteName = "japan_square_icon_64";
                } else {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }
                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;

            case "Button_Mexico":

                // Mexico is stored as its own language name, separate from Spanish.
                Localization.instance.currentLanguage = "Mexico";
                PlayerPrefs.SetString("Language", Localization.instance.currentLanguage);

                if (SceneManager.GetActiveScene().buildIndex == 1) {
                    Localization.instance.languageIcon.spriteName = "mexico_square_icon_64";
                } else {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }
                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;

            case "Button_Spain":

                // Spanish uses the spain icon and the same steps.
                Localization.instance.currentLanguage = "Spanish";
                PlayerPrefs.SetString("Language", Localization.instance.currentLanguage);

                if (SceneManager.GetActiveScene().buildIndex == 1) {
                    Localization.instance.languageIcon.spriteName = "spain_square_icon_64";
                } else {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }
                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;

            case "Button_USA":

                // The USA button stores English as the language name.
                Localization.instance.currentLanguage = "English";
                PlayerPrefs.SetString("Language", Localization.instance.currentLanguage);

                if (SceneManager.GetActiveScene().buildIndex == 1) {
                    Localization.instance.languageIcon.spriteName = "united_states_of_america_square_icon_64";
                } else {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }
                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;

            case "Button_France":

                // French keeps the same pattern, so LoadFont gets French.
                Localization.instance.currentLanguage = "French";
                PlayerPrefs.SetString("Language", Localization.instance.currentLanguage);

                if (SceneManager.GetActiveScene().buildIndex == 1) {
                    Localization.instance.languageIcon.spriteName = "france_square_icon_64";
                } else {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }
                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;

            case "Button_Germany":

                // German: same steps, with the germany icon in build index 1.
                Localization.instance.currentLanguage = "German";
                PlayerPrefs.SetString("Language", Localization.instance.currentLanguage);

                if (SceneManager.GetActiveScene().buildIndex == 1) {
                    Localization.instance.languageIcon.spriteName = "germany_square_icon_64";
                } else {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }
                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;

            case "Button_Italy":

                // Italian is the last language case; the only changes are the language name and
                // the icon.
                Localization.instance.currentLanguage = "Italian";
                PlayerPrefs.SetString("Language", Localization.instance.currentLanguage);

                if (SceneManager.GetActiveScene().buildIndex == 1) {
                    Localization.instance.languageIcon.spriteName = "italy_square_icon_64";
                } else {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }
                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;

            case "Button_ContinueCutscene":

                // The next step is chosen by comparing the shown story text with the localized
                // cutscene2, cutscene3 and cutscene4 strings. Any other text does nothing.
                if (IntroManager.instance.story.text == Localization.instance.Get("cutscene2")) {
                    IntroManager.instance.StartCoroutine("Cutscene2");
                } else if (IntroManager.instance.story.text == Localization.instance.Get("cutscene3")) {
                    IntroManager.instance.StartCoroutine("Cutscene3");
                } else if (IntroManager.instance.story.text == Localization.instance.Get("cutscene4")) {
                    IntroManager.instance.StartCoroutine("LoadGame");
                    // After LoadGame starts, this button hides itself, so it cannot start LoadGame
                    // a second time.
                    this.gameObject.SetActive(false);
                }
                
                break;

            case "Button_QuitYes":

                // Application.Quit has no effect in the editor; it closes only a built player.
                Application.Quit();

                break;

            case "Button_QuitNo":

                // Closes the quit prompt, UIPanels[17].
                UIManager.instance.UIPanels[17].SetActive(false);

                break;
        }
    }

    /// <summary>
    /// The labels are refreshed from PlayerPrefs, not from CoinManager, so they show saved totals
    /// only. For example, GemTotal 12 shows 12, and a missing key shows 0 because GetInt defaults
    /// to 0.
    /// </summary>
    void UpdateCollectibles() {

        // Either label may be left unassigned on a button, and the null checks skip it.
        if (gems != null) {
            gems.text = PlayerPrefs.GetInt("GemTotal").ToString();
        }

        if (coins != null) {
            coins.text = PlayerPrefs.GetInt("CoinTotal").ToString();
        }
    }

    /*
        Character Select Panel Functions
    */

    IEnumerator MoveCharacterRight() {

        // The three slots lie 2 units apart on world X, at -109.778, -107.778 and -105.778, with
        // the same Y and Z. Sliding right moves the centred icon to the right slot and brings the
        // other in from the left.
        Vector3 middle = new Vector3(-107.778f, 1.003524f, -4000.212f);
        Vector3 left = new Vector3(-109.778f, 1.003524f, -4000.212f);
        Vector3 right = new Vector3(-105.778f, 1.003524f, -4000.212f);

        // t grows by Time.deltaTime after each frame and is used directly as the lerp factor, so
        // the slide lasts about one second of scaled time.
        float t = 0.0f;

        // The whole branch below runs again on every frame of the slide, including the text and
        // lock updates.
        while (t < 1.0f) {

            // With Sting active and positionInt 0, Sting's icon returns from the left slot to the
            // middle and Lioness's leaves the middle for the right. With positionInt 1 the roles
            // swap.
            if (GameManager.instance.activePlayer == "Sting") {
                if (UIManager.instance.positionInt == 0) {
            
                    UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(middle, right, t);
                    UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(left, middle, t);

                    // The title, lock and status label follow whichever hero is sliding into the
                    // middle, so Button_SelectCharacter reads the right title afterwards.
                    UIManager.instance.characterTitle.text = Localization.instance.Get("char3");

                    // Unlocked is tested with HasKey on the hero's name. selectCharacter is
                    // enabled only in this branch.
                    if (PlayerPrefs.HasKey("Sting")) {
                        characterSelectLabel.text = Localization.instance.Get("char1");
                        UIManager.instance.locks[1].SetActive(false);
                        UIManager.instance.selectCharacter.enabled = true;
                    } else {
                        characterSelectLabel.text = Localization.instance.Get("char2");
                        UIManager.instance.locks[1].SetActive(true);
                    }

                } else if (UIManager.instance.positionInt == 1) {

                    // t / 1.0f equals t, so these lerps run at the same rate as the ones above.
                    UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(left, middle, t / 1.0f);
                    UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(middle, right, t / 1.0f);

                    UIManager.instance.characterTitle.text = Localization.instance.Get("char4");

                    if (PlayerPrefs.HasKey("Lioness")) {
                        characterSelectLabel.text = Localization.instance.Get("char1");
                        UIManager.instance.locks[1].SetActive(false);
                        UIManager.instance.selectCharacter.enabled = true;
                    } else {
                        characterSelectLabel.text = Localization.instance.Get("char2");
                        UIManager.instance.locks[1].SetActive(true);
                    }
                }   
            } else if (GameManager.instance.activePlayer == "Lioness") {
                // With Lioness active the icon roles swap: positionInt 0 brings characterIcon[1]
                // back to the middle and pushes [0] to the right.
                if (UIManager.instance.positionInt == 0) {
                    
                    UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(middle, right, t / 1.0f);
                    UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(left, middle, t / 1.0f);

                    UIManager.instance.characterTitle.text = Localization.instance.Get("char4");

                    if (PlayerPrefs.HasKey("Lioness")) {
                        characterSelectLabel.text = Localization.instance.Get("char1");
                        UIManager.instance.locks[1].SetActive(false);
                        UIManager.instance.selectCharacter.enabled = true;
                    } else {
                        characterSelectLabel.text = Localization.instance.Get("char2");
                        UIManager.instance.locks[1].SetActive(true);
                    }
                } else if (UIManager.instance.positionInt == 1) {
                    
                    // positionInt 1 with Lioness active centres Sting's icon and sets the title
                    // from char3.
                    UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(left, middle, t / 1.0f);
                    UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(middle, right, t / 1.0f);

                    UIManager.instance.characterTitle.text = Localization.instance.Get("char3");

                    if (PlayerPrefs.HasKey("Sting")) {
                        characterSelectLabel.text = Localization.instance.Get("char1");
                        UIManager.instance.locks[1].SetActive(false);
                        UIManager.instance.selectCharacter.enabled = true;
                    } else {
                        characterSelectLabel.text = Localization.instance.Get("char2");
                        UIManager.instance.locks[1].SetActive(true);
                    }
                }  
            }

            // Yielding before adding deltaTime means the first frame is drawn at t = 0 and the
            // last drawn t is below 1.
            yield return null;
            // With timeScale at 1 a 60 fps slide takes about 60 frames.
            t += Time.deltaTime;
        }

        // Snaps both icons to exact slots, since the lerps never reach t = 1. For example, if the
        // last frame drew t = 0.98, Sting's icon moving from left to middle would sit at about
        // -107.818 without this step.
        switch (GameManager.instance.activePlayer) {
            case "Lioness":
                switch (UIManager.instance.positionInt) {
                    case 0:
                        UIManager.instance.characterIcon[0].transform.position = right;
                        UIManager.instance.characterIcon[1].transform.position = middle;
                        break;

                    case 1:
                        UIManager.instance.characterIcon[0].transform.position = middle;
                        UIManager.instance.characterIcon[1].transform.position = right;
                        break;
                }
                break;

            case "Sting":
                switch (UIManager.instance.positionInt) {
                    case 0:
                        UIManager.instance.characterIcon[1].transform.position = right;
                        UIManager.instance.characterIcon[0].transform.position = middle;
                        break;

                    case 1:
                        UIManager.instance.characterIcon[1].transform.position = middle;
                        UIManager.instance.characterIcon[0].transform.position = right;
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Mirror of MoveCharacterRight: the centred icon leaves for the left slot and the other enters
    /// from the right. It uses the same slots, the same per-frame label updates and the same final
    /// snap.
    /// </summary>
    IEnumerator MoveCharacterLeft() {

        Vector3 middle = new Vector3(-107.778f, 1.003524f, -4000.212f);
        Vector3 left = new Vector3(-109.778f, 1.003524f, -4000.212f);
        Vector3 right = new Vector3(-105.778f, 1.003524f, -4000.212f);

        float t = 0.0f;

        // The loop ends once accumulated deltaTime reaches 1, about one second of scaled time.
        while (t < 1.0f) {

            // The same hero and positionInt branches as the rightward slide, with the directions
            // reversed.
            if (GameManager.instance.activePlayer == "Sting") {
                if (UIManager.instance.positionInt == 0) {
            
                    // Sting active, positionInt 0: Sting's icon comes back from the right to the
                    // middle while Lioness's moves to the left slot.
                    UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(middle, left, t);
                    UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(right, middle, t);

                    UIManager.instance.characterTitle.text = Localization.instance.Get("char3");

                    if (PlayerPrefs.HasKey("Sting")) {
                        characterSelectLabel.text = Localization.instance.Get("char1");
                        UIManager.instance.locks[1].SetActive(false);
                        UIManager.instance.selectCharacter.enabled = true;
                    } else {
                        characterSelectLabel.text = Localization.instance.Get("char2");
                        UIManager.instance.locks[1].SetActive(true);
                    }

                } else if (UIManager.instance.positionInt == 1) {

                    // positionInt 1 with Sting active: Lioness's icon enters from the right and
                    // Sting's goes left.
                    UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(right, middle, t / 1.0f);
                    UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(middle, left, t / 1.0f);

                    UIManager.instance.characterTitle.text = Localization.instance.Get("char4");

                    if (PlayerPrefs.HasKey("Lioness")) {
                        characterSelectLabel.text = Localization.instance.Get("char1");
                        UIManager.instance.locks[1].SetActive(false);
                        UIManager.instance.selectCharacter.enabled = true;
                    } else {
                        characterSelectLabel.text = Localization.instance.Get("char2");
                        UIManager.instance.locks[1].SetActive(true);
                    }
                }    
            } else if (GameManager.instance.activePlayer == "Lioness") {
                // Lioness active, positionInt 0: her icon enters from the right and Sting's leaves
                // to the left.
                if (UIManager.instance.positionInt == 0) {
                
                    UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(middle, left, t / 1.0f);
                    UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(right, middle, t / 1.0f);

                    UIManager.instance.characterTitle.text = Localization.instance.Get("char4");

                    if (PlayerPrefs.HasKey("Lioness")) {
                        characterSelectLabel.text = Localization.instance.Get("char1");
                        UIManager.instance.locks[1].SetActive(false);
                        UIManager.instance.selectCharacter.enabled = true;
                    } else {
                        characterSelectLabel.text = Localization.instance.Get("char2");
                        UIManager.instance.locks[1].SetActive(true);
                    }
                } else if (UIManager.instance.positionInt == 1) {

                    // Lioness active, positionInt 1: Sting's icon enters from the right to the
                    // middle and the title is set from char3.
                    UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(right, middle, t / 1.0f);
                    UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(middle, left, t / 1.0f);

                    UIManager.instance.characterTitle.text = Localization.instance.Get("char3");

                    if (PlayerPrefs.HasKey("Sting")) {
                        characterSelectLabel.text = Localization.instance.Get("char1");
                        UIManager.instance.locks[1].SetActive(false);
                        UIManager.instance.selectCharacter.enabled = true;
                    } else {
                        characterSelectLabel.text = Localization.instance.Get("char2");
                        UIManager.instance.locks[1].SetActive(true);
                    }
                }  
            }

            // As in the rightward slide, the frame is yielded before t advances.
            yield return null;
            t += Time.deltaTime;
        }

        // Final snap using the left slot in place of the right. For example, Lioness active with
        // positionInt 0 leaves Sting's icon at x -109.778 and hers at -107.778.
        switch (GameManager.instance.activePlayer) {
            case "Lioness":
                switch (UIManager.instance.positionInt) {
                    case 0:
                        UIManager.instance.characterIcon[0].transform.position = left;
                        UIManager.instance.characterIcon[1].transform.position = middle;
                        break;

                    case 1:
                        UIManager.instance.characterIcon[0].transform.position = middle;
                        UIManager.instance.characterIcon[1].transform.position = left;
                        break;
                }
                break;

            case "Sting":
                switch (UIManager.instance.positionInt) {
                    case 0:
                        UIManager.instance.characterIcon[1].transform.position = left;
                        UIManager.instance.characterIcon[0].transform.position = middle;
                        break;

                    case 1:
                        UIManager.instance.characterIcon[1].transform.position = middle;
                        UIManager.instance.characterIcon[0].transform.position = left;
                        break;
                }
                break;
        }
    }
}
