/*
 * Handles the ability shop buttons: a click either buys a locked ability with coins or opens the
 * panel that equips an owned one. The button's GameObject name picks the ability, and a
 * PlayerPrefs key named after the ability marks it as owned. Buying and equipping take separate
 * clicks.
 */
using UnityEngine;

public class Button_Ability : MonoBehaviour
{
    /// <summary>
    /// OnClick sets this just before BuyAbility reads it, so it always holds the price of the
    /// locked ability clicked most recently.
    /// </summary>
    private int price;
    public GameObject labelLevelGO;
    public GameObject[] labelAbility;
    public GameObject menuCoinLabel;

    /// <summary>
    /// Each case checks the ownership key first. A missing key means buy; a present key means
    /// writing the ability's localized name and its newAbility value, then opening the set panel.
    /// </summary>
    void OnClick()
    {
        switch (gameObject.name)
        {
            // The first ability has no price or ownership check and can always be equipped.
            case "Button_Ability1":
                UIManager.instance.abilitySetLabel.text = Localization.instance.Get("ability1");
                UIManager.instance.newAbility = "Protection";
                EquipAbility();
                break;
            case "Button_Ability2":
                if (!PlayerPrefs.HasKey("FrenziedBlade"))
                {
                    price = 250;
                    BuyAbility();
                }
                else
                {
                    UIManager.instance.abilitySetLabel.text = Localization.instance.Get("ability3");
                    UIManager.instance.newAbility = "FrenziedBlade";
                    EquipAbility();
                }
                break;
            case "Button_Ability3":
                if (!PlayerPrefs.HasKey("KingOfThieves"))
                {
                    price = 500;
                    BuyAbility();
                }
                else
                {
                    UIManager.instance.abilitySetLabel.text = Localization.instance.Get("ability7");
                    UIManager.instance.newAbility = "KingOfThieves";
                    EquipAbility();
                }
                break;
            case "Button_Ability4":
                if (!PlayerPrefs.HasKey("SwiftRunner"))
                {
                    price = 1000;
                    BuyAbility();
                }
                else
                {
                    UIManager.instance.abilitySetLabel.text = Localization.instance.Get("ability5");
                    UIManager.instance.newAbility = "SwiftRunner";
                    EquipAbility();
                }
                break;
            case "Button_Ability5":
                if (!PlayerPrefs.HasKey("FavorOfGods"))
                {
                    price = 5000;
                    BuyAbility();
                }
                else
                {
                    UIManager.instance.abilitySetLabel.text = Localization.instance.Get("ability9");
                    UIManager.instance.newAbility = "FavorOfGods";
                    EquipAbility();
                }
                break;
            case "Button_Ability6":
                if (!PlayerPrefs.HasKey("Faedora"))
                {
                    price = 10000;
                    BuyAbility();
                }
                else
                {
                    UIManager.instance.abilitySetLabel.text = Localization.instance.Get("ability11");
                    UIManager.instance.newAbility = "Faedora";
                    EquipAbility();
                }
                break;

        }
    }

    /// <summary>
    /// Does nothing when coins fall short, for example 200 coins against a price of 250. Otherwise
    /// it subtracts the price, saves the result under CoinTotal and refreshes the menu coin label.
    /// </summary>
    void BuyAbility()
    {
        if (CoinManager.instance.coinTotal >= price)
        {
            CoinManager.instance.coinTotal -= price;
            PlayerPrefs.SetInt("CoinTotal", CoinManager.instance.coinTotal);
            AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.coinsMenu);

            // After any purchase, hides the level label and shows the ability labels instead.
            labelLevelGO.SetActive(false);
            foreach (GameObject go in labelAbility)
            {
                go.SetActive(true);
            }
            menuCoinLabel.GetComponent<UILabel>().text = CoinManager.instance.coinTotal.ToString();

            // Buttons 2 to 6 map to ability label indices 1 to 5 and buy-now label indices 0 to 4.
            // The ability is only recorded as owned here, not equipped.
            switch (gameObject.name)
            {
                case "Button_Ability2":
                    // The stored string is not read in this class; in OnClick, HasKey alone
                    // decides ownership.
                    PlayerPrefs.SetString("FrenziedBlade", "FrenziedBlade");
                    UIManager.instance.ability[1].text = Localization.instance.Get("ability14");
                    UIManager.instance.abilityBuyNowLabels[0].text = null;
                    break;
                case "Button_Ability3":
                    PlayerPrefs.SetString("KingOfThieves", "KingOfThieves");
                    UIManager.instance.ability[2].text = Localization.instance.Get("ability14");
                    UIManager.instance.abilityBuyNowLabels[1].text = null;
                    break;
                case "Button_Ability4":
                    PlayerPrefs.SetString("SwiftRunner", "SwiftRunner");
                    UIManager.instance.ability[3].text = Localization.instance.Get("ability14");
                    UIManager.instance.abilityBuyNowLabels[2].text = null;
                    break;
                case "Button_Ability5":
                    PlayerPrefs.SetString("FavorOfGods", "FavorOfGods");
                    UIManager.instance.ability[4].text = Localization.instance.Get("ability14");
                    UIManager.instance.abilityBuyNowLabels[3].text = null;
                    break;
                case "Button_Ability6":
                    PlayerPrefs.SetString("Faedora", "Faedora");
                    UIManager.instance.ability[5].text = Localization.instance.Get("ability14");
                    UIManager.instance.abilityBuyNowLabels[4].text = null;
                    break;


            }
        }
    }

    /// <summary>
    /// Brings the ability camera forward at depth 2 and disables every ability button collider, so
    /// only the set panel takes input. This class never enables them again.
    /// </summary>
    void EquipAbility()
    {
        UIManager.instance.abilityCam.depth = 2;

        foreach (Collider c in UIManager.instance.abilityButtonColliders)
        {
            c.enabled = false;
        }

        UIManager.instance.abilitySetPanel.SetActive(true);
    }
}
