/*
 * Runs the weapon shop screen. One script serves three NGUI buttons, and OnClick branches on the
 * object's name. The shared cursor UIManager.instance.weaponCount (0 to 5) picks which weapon is
 * shown. Left and Right move the cursor, swap the visible weapon models, the title and the two
 * stat labels, and show either a price or an equipped marker. Buy/Equip either equips an owned
 * weapon or, through BuyWeapon and then DeterminePurchase, spends coins to unlock it. Ownership,
 * the current weapon, coins, damage and thievery are all stored in PlayerPrefs, with keys suffixed
 * by GameManager.instance.activePlayer so each character keeps separate progress.
 */
using UnityEngine;

public class Button_WeaponIcon : MonoBehaviour {
	/// <summary>
	/// Its child at index 1 holds the caption UILabel. The navigation branches re-enable its
	/// Collider on every move.
	/// </summary>
	public GameObject button_Buy_Equip;
	public GameObject weaponTitle;
	/// <summary>
	/// Shows the price text for an unowned weapon, the "weapon17" marker for the equipped weapon,
	/// and null otherwise.
	/// </summary>
	public UILabel labelLevel;
	/// <summary>
	/// Written only by BuyWeapon just before it calls DeterminePurchase, which reads it, so the two
	/// must stay in that order.
	/// </summary>
	private int price;
	/// <summary>
	/// Element 0 and element 1 get fixed digit strings per cursor index: 0 gives "1"/"0", 1 gives
	/// "1"/"1", 2 gives "2"/"1", 3 gives "3"/"1", 4 gives "3"/"2", 5 gives "4"/"3".
	/// </summary>
	public GameObject[] statLabel;
	/// <summary>
	/// Its UILabel is rewritten with the new coin total after a successful purchase.
	/// </summary>
	public GameObject menuCoinLabel;
	public GameObject swordIconGO;

	/// <summary>
	/// Maps the cursor index to a price (1 costs 250, 2 costs 500, 3 costs 1000, 4 costs 5000, 5
	/// costs 10000) and then tries the purchase. Index 0 or any value outside 1..5 matches no case,
	/// so nothing happens. The same prices are also typed into the label text in the navigation
	/// branches, so a price change must be made in both places.
	/// </summary>
	void BuyWeapon() { 
		switch(UIManager.instance.weaponCount) {
			case 1:
				price = 250;
				DeterminePurchase();
				break;
			case 2:
				price = 500;
				DeterminePurchase();
				break;
			case 3:
				price = 1000;
				DeterminePurchase();
				break;
			case 4:
				price = 5000;
				DeterminePurchase();
				break;
			case 5:
				price = 10000;
				DeterminePurchase();
				break;
		}
	}
	
	/// <summary>
	/// The check uses &gt;=, so an exact balance is enough: with 250 coins, weapon 1 leaves 0. If
	/// coins are short, nothing changes and no message is shown. A purchase only unlocks the
	/// weapon; it does not equip it. Because the ownership key now exists, the next Buy/Equip click
	/// takes the equip branch instead.
	/// </summary>
	void DeterminePurchase() {
		if (CoinManager.instance.coinTotal >= price) {
			CoinManager.instance.coinTotal -= price;
			// Saves the reduced total right away, so the spend persists even if the scene is left
			// without any other save.
			PlayerPrefs.SetInt("CoinTotal", CoinManager.instance.coinTotal);
			// Switches the caption to the same owned-weapon text the navigation branches show for
			// owned weapons.
			button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.coinsMenu);
			// Builds the key from the cursor and the character, e.g. "Weapon2_Sting". OnClick
			// tests only HasKey, so the stored value 1 matters only for its presence.
			PlayerPrefs.SetInt("Weapon" + UIManager.instance.weaponCount + "_" + GameManager.instance.activePlayer, 1);
			// Clears the price text. The weapon is now owned but not equipped, which matches the
			// null shown for owned, unequipped weapons.
			labelLevel.text = null;
			menuCoinLabel.GetComponent<UILabel>().text = CoinManager.instance.coinTotal.ToString();
			// Calls Initialize and then UpdateArmorAndWeapons after ownership has changed.
			ChallengesManager.instance.Initialize();
			ChallengesManager.instance.UpdateArmorAndWeapons();
		}
	}
	
	/// <summary>
	/// Dispatches on the GameObject's name, and any other name does nothing. Left acts only when
	/// the cursor is 1..5 and Right only when it is 0..4, so the cursor stays within 0..5 and a
	/// press at either end is ignored.
	/// </summary>
	void OnClick() {
		switch(gameObject.name) {
			case "Button_Buy_Equip":
				// For an owned weapon, the equip path sets damage and thievery per index: 0 gives
				// 1/1, 1 gives 1/2, 2 gives 2/2, 3 gives 3/2, 4 gives 3/3, 5 gives 4/4. Each value
				// goes both to the live singleton and to a per-character PlayerPrefs key.
				switch(UIManager.instance.weaponCount) {
					// Weapon 0 has no ownership check, so it can always be equipped.
					case 0:
						AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSelect);
						// Stores the cursor as the character's current weapon before calling
						// EquipCurrentWeapon. The navigation branches later compare this stored
						// value against the cursor to decide whether to show the equipped marker.
						PlayerPrefs.SetInt("CurrentWeapon_" + GameManager.instance.activePlayer, UIManager.instance.weaponCount);
						UIManager.instance.EquipCurrentWeapon();
						labelLevel.text = Localization.instance.Get("weapon17");
						Player_Battle.instance.damage = 1;
						PlayerPrefs.SetInt("Damage_" + GameManager.instance.activePlayer, 1);
						CoinManager.instance.thievery = 1;
						PlayerPrefs.SetInt("Thievery_" + GameManager.instance.activePlayer, 1);
						break;
					case 1:
						// Ownership is judged only by whether the key exists. Without it, the
						// click becomes a purchase attempt at this index's price.
						if (PlayerPrefs.HasKey("Weapon1_" + GameManager.instance.activePlayer)) {
							AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSelect);
							PlayerPrefs.SetInt("CurrentWeapon_" + GameManager.instance.activePlayer, UIManager.instance.weaponCount);
							UIManager.instance.EquipCurrentWeapon();
							labelLevel.text = Localization.instance.Get("weapon17");
							Player_Battle.instance.damage = 1;
							PlayerPrefs.SetInt("Damage_" + GameManager.instance.activePlayer, 1);
							// Weapon 1 keeps damage 1 but raises thievery to 2.
							CoinManager.instance.thievery = 2;
							PlayerPrefs.SetInt("Thievery_" + GameManager.instance.activePlayer, 2);
						} else {
							BuyWeapon();
						}
						break;
					case 2:
						if (PlayerPrefs.HasKey("Weapon2_" + GameManager.instance.activePlayer)) {
							AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSelect);
							PlayerPrefs.SetInt("CurrentWeapon_" + GameManager.instance.activePlayer, UIManager.instance.weaponCount);
							UIManager.instance.EquipCurrentWeapon();
							labelLevel.text = Localization.instance.Get("weapon17");
							// Weapon 2 raises damage to 2 and keeps thievery at 2.
							Player_Battle.instance.damage = 2;
							PlayerPrefs.SetInt("Damage_" + GameManager.instance.activePlayer, 2);
							CoinManager.instance.thievery = 2;
							PlayerPrefs.SetInt("Thievery_" + GameManager.instance.activePlayer, 2);
						} else {
							BuyWeapon();
						}
						break;
					case 3:
						if (PlayerPrefs.HasKey("Weapon3_" + GameManager.instance.activePlayer)) {
							AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSelect);
							PlayerPrefs.SetInt("CurrentWeapon_" + GameManager.instance.activePlayer, UIManager.instance.weaponCount);
							UIManager.instance.EquipCurrentWeapon();
							labelLevel.text = Localization.instance.Get("weapon17");
							// Weapon 3 raises damage to 3, and thievery stays at 2.
							Player_Battle.instance.damage = 3;
							PlayerPrefs.SetInt("Damage_" + GameManager.instance.activePlayer, 3);
							CoinManager.instance.thievery = 2;
							PlayerPrefs.SetInt("Thievery_" + GameManager.instance.activePlayer, 2);
						} else {
							BuyWeapon();
						}
						break;
					case 4:
						if (PlayerPrefs.HasKey("Weapon4_" + GameManager.instance.activePlayer)) {
							AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSelect);
							PlayerPrefs.SetInt("CurrentWeapon_" + GameManager.instance.activePlayer, UIManager.instance.weaponCount);
							UIManager.instance.EquipCurrentWeapon();
							labelLevel.text = Localization.instance.Get("weapon17");
							// Weapon 4 keeps damage 3 and raises thievery to 3.
							Player_Battle.instance.damage = 3;
							PlayerPrefs.SetInt("Damage_" + GameManager.instance.activePlayer, 3);
							CoinManager.instance.thievery = 3;
							PlayerPrefs.SetInt("Thievery_" + GameManager.instance.activePlayer, 3);
						} else {
							BuyWeapon();
						}
						break;
					case 5:
						if (PlayerPrefs.HasKey("Weapon5_" + GameManager.instance.activePlayer)) {
							AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSelect);
							PlayerPrefs.SetInt("CurrentWeapon_" + GameManager.instance.activePlayer, UIManager.instance.weaponCount);
							UIManager.instance.EquipCurrentWeapon();
							labelLevel.text = Localization.instance.Get("weapon17");
							// Weapon 5 gives the highest values in the table, damage 4 and
							// thievery 4.
							Player_Battle.instance.damage = 4;
							PlayerPrefs.SetInt("Damage_" + GameManager.instance.activePlayer, 4);
							CoinManager.instance.thievery = 4;
							PlayerPrefs.SetInt("Thievery_" + GameManager.instance.activePlayer, 4);
						} else {
							BuyWeapon();
						}
						break;
				}
				break;
			// Steps the cursor back by one. Sting uses one model per weapon, weapons[n]. Lioness
			// uses a pair, weapons[6+2n] and weapons[7+2n]; for example, going from 3 to 2 shows
			// weapons[10] and [11] and hides [12] and [13]. Titles use keys weapon11..16 for Sting
			// and weapon1..6 for Lioness. Any other character gets no model or title change.
			case "Button_Left":
				switch(UIManager.instance.weaponCount) {
					case 1:
						// Decrements first, so the equipped check further down compares the stored
						// weapon with the new index.
						UIManager.instance.weaponCount--;
						statLabel[0].GetComponent<UILabel>().text = "1";
						statLabel[1].GetComponent<UILabel>().text = "0";
						// Moving to weapon 0 skips the ownership check because weapon 0 is free,
						// so the caption always shows the owned text.
						button_Buy_Equip.GetComponent<Collider>().enabled = true;
						button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
						if (GameManager.instance.activePlayer == "Sting") {
							UIManager.instance.weapons[0].SetActive(true);
							UIManager.instance.weapons[1].SetActive(false);
							weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon11");
						} else if (GameManager.instance.activePlayer == "Lioness") {
							UIManager.instance.weapons[6].SetActive(true);
							UIManager.instance.weapons[7].SetActive(true);
							UIManager.instance.weapons[8].SetActive(false);
							UIManager.instance.weapons[9].SetActive(false);
							weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon1");
						}
						// Shows the equipped marker only when the stored current weapon equals the
						// new index, 0 here. If no key was ever saved, GetInt returns 0, so weapon
						// 0 then counts as equipped.
						if (PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount) {
							labelLevel.text = Localization.instance.Get("weapon17");
						} else {
							labelLevel.text = null;
						}
						break;
					case 2:
						UIManager.instance.weaponCount--;
						statLabel[0].GetComponent<UILabel>().text = "1";
						statLabel[1].GetComponent<UILabel>().text = "1";
						if (GameManager.instance.activePlayer == "Sting") {
							UIManager.instance.weapons[1].SetActive(true);
							UIManager.instance.weapons[2].SetActive(false);
							weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon12");
						} else if (GameManager.instance.activePlayer == "Lioness") {
							UIManager.instance.weapons[8].SetActive(true);
							UIManager.instance.weapons[9].SetActive(true);
							UIManager.instance.weapons[10].SetActive(false);
							UIManager.instance.weapons[11].SetActive(false);
							weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon2");
						}

						button_Buy_Equip.GetComponent<Collider>().enabled = true;
						// Arriving at weapon 1 from 2 checks its ownership. When it is unowned,
						// the label shows the "store6" text, the price 250 and the "store76" text,
						// and the caption changes to the "char2" text.
						if (!PlayerPrefs.HasKey("Weapon1_" + GameManager.instance.activePlayer)) {
							labelLevel.text = Localization.instance.Get("store6") + ": 250 " + Localization.instance.Get("store76");
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
						} else {
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
							// For an owned weapon, the label shows either the equipped marker or
							// nothing.
							if (PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount) {
								labelLevel.text = Localization.instance.Get("weapon17");
							} else {
								labelLevel.text = null;
							}
						}
						break;
					case 3:
						UIManager.instance.weaponCount--;
						statLabel[0].GetComponent<UILabel>().text = "2";
						statLabel[1].GetComponent<UILabel>().text = "1";
						if (GameManager.instance.activePlayer == "Sting") {
							UIManager.instance.weapons[2].SetActive(true);
							UIManager.instance.weapons[3].SetActive(false);
							weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon13");
						} else if (GameManager.instance.activePlayer == "Lioness") {
							UIManager.instance.weapons[10].SetActive(true);
							UIManager.instance.weapons[11].SetActive(true);
							UIManager.instance.weapons[12].SetActive(false);
							UIManager.instance.weapons[13].SetActive(false);
							weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon3");
						}

						button_Buy_Equip.GetComponent<Collider>().enabled = true;
						// Arriving at weapon 2 checks "Weapon2_" ownership and, if unowned, shows
						// the price 500.
						if (!PlayerPrefs.HasKey("Weapon2_" + GameManager.instance.activePlayer)) {
							labelLevel.text = Localization.instance.Get("store6") + ": 500 " + Localization.instance.Get("store76");
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
						} else {
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
							if (PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount) {
								labelLevel.text = Localization.instance.Get("weapon17");
							} else {
								labelLevel.text = null;
							}
						}
						break;
					case 4:
						UIManager.instance.weaponCount--;
						statLabel[0].GetComponent<UILabel>().text = "3";
						statLabel[1].GetComponent<UILabel>().text = "1";
						if (GameManager.instance.activePlayer == "Sting") {
							UIManager.instance.weapons[3].SetActive(true);
							UIManager.instance.weapons[4].SetActive(false);
							weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon14");
						} else if (GameManager.instance.activePlayer == "Lioness") {
							UIManager.instance.weapons[12].SetActive(true);
							UIManager.instance.weapons[13].SetActive(true);
							UIManager.instance.weapons[14].SetActive(false);
							UIManager.instance.weapons[15].SetActive(false);
							weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon4");
						}

						button_Buy_Equip.GetComponent<Collider>().enabled = true;
						// Arriving at weapon 3 checks "Weapon3_" ownership and, if unowned, shows
						// the price 1000.
						if (!PlayerPrefs.HasKey("Weapon3_" + GameManager.instance.activePlayer)) {
							labelLevel.text = Localization.instance.Get("store6") + ": 1000 " + Localization.instance.Get("store76");
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
						} else {
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
							if (PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount) {
								labelLevel.text = Localization.instance.Get("weapon17");
							} else {
								labelLevel.text = null;
							}
						}
						break;
					case 5:
						UIManager.instance.weaponCount--;
						statLabel[0].GetComponent<UILabel>().text = "3";
						statLabel[1].GetComponent<UILabel>().text = "2";
						if (GameManager.instance.activePlayer == "Sting") {
							UIManager.instance.weapons[4].SetActive(true);
							UIManager.instance.weapons[5].SetActive(false);
							weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon15");
						} else if (GameManager.instance.activePlayer == "Lioness") {
							UIManager.instance.weapons[14].SetActive(true);
							UIManager.instance.weapons[15].SetActive(true);
							UIManager.instance.weapons[16].SetActive(false);
							UIManager.instance.weapons[17].SetActive(false);
							weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon5");
						}
						button_Buy_Equip.GetComponent<Collider>().enabled = true;
						// Arriving at weapon 4 checks "Weapon4_" ownership and, if unowned, shows
						// the price 5000.
						if (!PlayerPrefs.HasKey("Weapon4_" + GameManager.instance.activePlayer)) {
							labelLevel.text = Localization.instance.Get("store6") + ": 5000 " + Localization.instance.Get("store76");
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
						} else {
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
							if (PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount) {
								labelLevel.text = Localization.instance.Get("weapon17");
							} else {
								labelLevel.text = null;
							}
						}
						break;
				} 
				break;
			// Mirror of Button_Left: it advances the cursor, hides the previous model or pair, and
			// shows the next one using the same index scheme. For example, moving from 0 to 1 for
			// Lioness hides [6] and [7] and shows [8] and [9].
			case "Button_Right": 
				switch(UIManager.instance.weaponCount) {
						case 0:
							// Increments before the ownership and equipped checks, so they test
							// the weapon being moved to.
							UIManager.instance.weaponCount++;
							statLabel[0].GetComponent<UILabel>().text = "1";
							statLabel[1].GetComponent<UILabel>().text = "1";
							if (GameManager.instance.activePlayer == "Sting") {
								UIManager.instance.weapons[0].SetActive(false);
								UIManager.instance.weapons[1].SetActive(true);
								weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon12");
							} else if (GameManager.instance.activePlayer == "Lioness") {
								UIManager.instance.weapons[6].SetActive(false);
								UIManager.instance.weapons[7].SetActive(false);
								UIManager.instance.weapons[8].SetActive(true);
								UIManager.instance.weapons[9].SetActive(true);
								weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon2");
							}
							button_Buy_Equip.GetComponent<Collider>().enabled = true;
							// Weapon 1 is checked under "Weapon1_" plus the character; if unowned,
							// the price 250 is shown with the buy caption.
							if (!PlayerPrefs.HasKey("Weapon1_" + GameManager.instance.activePlayer)) {
								labelLevel.text = Localization.instance.Get("store6") + ": 250 " + Localization.instance.Get("store76");
								button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
							} else {
								button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
								if (PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount) {
									labelLevel.text = Localization.instance.Get("weapon17");
								} else {
									labelLevel.text = null;
								}
							}
							break;
						case 1:
							UIManager.instance.weaponCount++;
							statLabel[0].GetComponent<UILabel>().text = "2";
							statLabel[1].GetComponent<UILabel>().text = "1";
							if (GameManager.instance.activePlayer == "Sting") {
								UIManager.instance.weapons[1].SetActive(false);
								UIManager.instance.weapons[2].SetActive(true);
								weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon13");
							} else if (GameManager.instance.activePlayer == "Lioness") {
								UIManager.instance.weapons[8].SetActive(false);
								UIManager.instance.weapons[9].SetActive(false);
								UIManager.instance.weapons[10].SetActive(true);
								UIManager.instance.weapons[11].SetActive(true);
								weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon3");
							}
							button_Buy_Equip.GetComponent<Collider>().enabled = true;
							// Weapon 2 ownership check; if unowned, the price 500 is shown.
							if (!PlayerPrefs.HasKey("Weapon2_" + GameManager.instance.activePlayer)) {
								labelLevel.text = Localization.instance.Get("store6") + ": 500 " + Localization.instance.Get("store76");
								button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
							} else {
								button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
								if (PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount) {
									labelLevel.text = Localization.instance.Get("weapon17");
								} else {
									labelLevel.text = null;
								}
							}
							break;
						case 2:
							UIManager.instance.weaponCount++;
							statLabel[0].GetComponent<UILabel>().text = "3";
							statLabel[1].GetComponent<UILabel>().text = "1";
							if (GameManager.instance.activePlayer == "Sting") {
								UIManager.instance.weapons[2].SetActive(false);
								UIManager.instance.weapons[3].SetActive(true);
								weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon14");
							} else if (GameManager.instance.activePlayer == "Lioness") {
								UIManager.instance.weapons[10].SetActive(false);
								UIManager.instance.weapons[11].SetActive(false);
								UIManager.instance.weapons[12].SetActive(true);
								UIManager.instance.weapons[13].SetActive(true);
								weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon4");
							}
							button_Buy_Equip.GetComponent<Collider>().enabled = true;
							// Weapon 3 ownership check; if unowned, the price 1000 is shown.
							if (!PlayerPrefs.HasKey("Weapon3_" + GameManager.instance.activePlayer)) {
								labelLevel.text = Localization.instance.Get("store6") + ": 1000 " + Localization.instance.Get("store76");
								button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
							} else {
								button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
								if (PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount) {
									labelLevel.text = Localization.instance.Get("weapon17");
								} else {
									labelLevel.text = null;
								}
							}
							break;
						case 3:
							UIManager.instance.weaponCount++;
							statLabel[0].GetComponent<UILabel>().text = "3";
							statLabel[1].GetComponent<UILabel>().text = "2";
							if (GameManager.instance.activePlayer == "Sting") {
								UIManager.instance.weapons[3].SetActive(false);
								UIManager.instance.weapons[4].SetActive(true);
								weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon15");
							} else if (GameManager.instance.activePlayer == "Lioness") {
								UIManager.instance.weapons[12].SetActive(false);
								UIManager.instance.weapons[13].SetActive(false);
								UIManager.instance.weapons[14].SetActive(true);
								UIManager.instance.weapons[15].SetActive(true);
								weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon5");
							}
							button_Buy_Equip.GetComponent<Collider>().enabled = true;
							// Weapon 4 ownership check; if unowned, the price 5000 is shown.
							if (!PlayerPrefs.HasKey("Weapon4_" + GameManager.instance.activePlayer)) {
								labelLevel.text = Localization.instance.Get("store6") + ": 5000 " + Localization.instance.Get("store76");
								button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
							} else {
								button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
								if (PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount) {
									labelLevel.text = Localization.instance.Get("weapon17");
								} else {
									labelLevel.text = null;
								}
							}
							break;
						case 4:
							UIManager.instance.weaponCount++;
							// The last weapon shows stat labels "4" and "3", and Sting's title
							// uses key weapon16.
							statLabel[0].GetComponent<UILabel>().text = "4";
							statLabel[1].GetComponent<UILabel>().text = "3";
							if (GameManager.instance.activePlayer == "Sting") {
								UIManager.instance.weapons[4].SetActive(false);
								UIManager.instance.weapons[5].SetActive(true);
								weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon16");
							} else if (GameManager.instance.activePlayer == "Lioness") {
								UIManager.instance.weapons[14].SetActive(false);
								UIManager.instance.weapons[15].SetActive(false);
								UIManager.instance.weapons[16].SetActive(true);
								UIManager.instance.weapons[17].SetActive(true);
								weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon6");
							}
							button_Buy_Equip.GetComponent<Collider>().enabled = true;
							// Weapon 5 ownership check; if unowned, the price 10000 is shown,
							// matching the highest case in BuyWeapon.
							if (!PlayerPrefs.HasKey("Weapon5_" + GameManager.instance.activePlayer)) {
								labelLevel.text = Localization.instance.Get("store6") + ": 10000 " + Localization.instance.Get("store76");
								button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
							} else {
								button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
								if (PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount) {
									labelLevel.text = Localization.instance.Get("weapon17");
								} else {
									labelLevel.text = null;
								}
							}
							break;
				}
				break;
		}
	}
}
