/*
 * Tests that drive the menu's shop screens through Player.Type and check both the printed lines
 * and what is saved to PlayerPrefs. Owned items, worn armor and prices come from keys built from
 * the item and the hero name, such as Weapon1_Sting, Armor_Sting1 or Armor1Level_Sting, and the
 * Lioness test checks that her keys follow the same pattern. Each test seeds coins through Start,
 * then checks that a purchase moves coins and saves the item only when the total covers the price.
 * When armor is too dear, the shop sends the player to the store instead. Browsing arrows print
 * nothing at either end of a list.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The coin shop: abilities, weapons, armor and armor upgrades, from the menu as a player goes.
/// </summary>
public class ShopJobs
{
	/// <summary>
	/// Starts a run outside the tutorial with CoinTotal seeded. The optional action runs after
	/// that, so it can add other keys or overwrite the coin total.
	/// </summary>
	static void Start(string hero, int coins, System.Action more = null)
	{
		Player.StartAs(hero, false, () =>
		{
			PlayerPrefs.SetInt("CoinTotal", coins);
			if (more != null)
			{
				more();
			}
		});
	}

	[Fact]
	public void AbilitiesScreenShowsEquippedOwnedAndPricedAbilities()
	{
		Start("Sting", 0, () =>
		{
			PlayerPrefs.SetString("FrenziedBlade", "FrenziedBlade");
			PlayerPrefs.SetString("RageAbility", "FrenziedBlade");
		});
		List<string> lines = Player.Type("click Button_Menu", "click Button_Abilities");
		Assert.Contains("shown UI_Abilities", lines);
		// Button_Ability2, ability[1] and abilityBuyNowLabels[0] all refer to the same ability, so
		// the buy-now labels run one index behind. Owned abilities show an empty buy-now label,
		// and the equipped one reads "Current Ability".
		Assert.Equal("Tap to Equip", UIManager.instance.ability[0].text);
		Assert.Equal("Current Ability", UIManager.instance.ability[1].text);
		Assert.Equal("", UIManager.instance.abilityBuyNowLabels[0].text);
		Assert.Equal(Player.L("ability21"), UIManager.instance.ability[2].text);
		Assert.Equal("Buy Now", UIManager.instance.abilityBuyNowLabels[1].text);
	}

	[Fact]
	public void BuyingAnAbilityTakesItsPriceAndSavesItOnlyWithEnoughCoins()
	{
		Start("Sting", 300);
		Player.Type("click Button_Menu", "click Button_Abilities");
		// Ability 3 costs more than 300 coins, so the click prints nothing and saves nothing.
		Assert.Empty(Player.Type("click Button_Ability3"));
		List<string> lines = Player.Type("click Button_Ability2");
		// Ability 2 costs 250: 300 - 250 leaves 50. Once bought, it is saved under its own name as
		// key and value, and it turns into an equip button.
		Assert.Contains("label Coins_Abilities: 50", lines);
		Assert.Contains("label ability[1]: Tap to Equip", lines);
		Assert.Contains("label abilityBuyNowLabels[0]: ", lines);
		Assert.Equal(50, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal("FrenziedBlade", PlayerPrefs.GetString("FrenziedBlade"));
		Assert.False(PlayerPrefs.HasKey("KingOfThieves"));
	}

	[Fact]
	public void ConfirmedAbilityIsEquippedAndDeclinedOneIsNot()
	{
		Start("Sting", 0, () =>
		{
			PlayerPrefs.SetString("FrenziedBlade", "FrenziedBlade");
			PlayerPrefs.SetString("RageAbility", "Protection");
		});
		Player.Type("click Button_Menu", "click Button_Abilities");
		List<string> open = Player.Type("click Button_Ability2");
		// Clicking an owned ability opens a confirm panel named for it.
		Assert.Contains("label abilitySetLabel: Frenzied Blade", open);
		Assert.Contains("shown abilitySetPanel", open);
		// The back button is refused while the panel is open.
		Assert.Contains("Button_BackAbilities is not on screen", Player.Type("click Button_BackAbilities"));
		Assert.Contains("hidden abilitySetPanel", Player.Type("click Button_NoAbility"));
		// Declining keeps the old ability both in RageManager and in PlayerPrefs.
		Assert.Equal("Protection", RageManager.instance.rageAbility);
		Assert.Equal("Protection", PlayerPrefs.GetString("RageAbility"));
		List<string> yes = Player.Type("click Button_Ability2", "click Button_YesAbility");
		// Confirming swaps the Current/Tap to Equip labels, saves the choice and plays the
		// ability's particle for about a second.
		Assert.Contains("label ability[1]: Current Ability", yes);
		Assert.Contains("label ability[0]: Tap to Equip", yes);
		Assert.Contains("shown abilityParticles[1]", yes);
		Assert.Equal("FrenziedBlade", RageManager.instance.rageAbility);
		Assert.Equal("FrenziedBlade", PlayerPrefs.GetString("RageAbility"));
		Assert.Contains("hidden abilityParticles[1]", Player.Type("wait 1.1"));
	}

	[Fact]
	public void WeaponsScreenBrowsesNamesStatsAndPricesWithinItsEnds()
	{
		Start("Sting", 0, () => PlayerPrefs.SetInt("Weapon1_Sting", 1));
		List<string> open = Player.Type("click Button_Menu", "click Button_Weapons");
		// Weapon 1 is owned but none is equipped, so the screen opens on weapon 0, the Iron Sword,
		// marked Equipped. Left at the first weapon prints nothing.
		Assert.Contains("label weaponLabels[0]: Iron Sword", open);
		Assert.Equal("Equipped", UIManager.instance.weaponLabelLevel.GetComponent<UILabel>().text);
		Assert.Empty(Player.Type("click Button_Left"));
		// An owned weapon offers Equip, and an unowned one shows its price and offers Buy.
		List<string> owned = Player.Type("click Button_Right");
		Assert.Contains("shown weapons[1]", owned);
		Assert.Contains("label weaponLabels[0]: Steel Sword", owned);
		Assert.Contains("label weaponBuyEquipLabel: Equip", owned);
		List<string> priced = Player.Type("click Button_Right");
		Assert.Contains("label weaponLabels[3]: Price: 500 coins", priced);
		Assert.Contains("label weaponBuyEquipLabel: Buy", priced);
		// After three more steps the list is at index 5, its sixth and last weapon, so one more
		// Right prints nothing.
		Assert.Contains("label weaponLabels[1]: 4", Player.Type("click Button_Right", "click Button_Right", "click Button_Right"));
		Assert.Empty(Player.Type("click Button_Right"));
	}

	[Fact]
	public void BuyingAWeaponTakesItsPriceAndSavesItOnlyWithEnoughCoins()
	{
		Start("Sting", 300);
		Player.Type("click Button_Menu", "click Button_Weapons", "click Button_Right");
		List<string> lines = Player.Type("click Button_Buy_Equip");
		// The Steel Sword costs 250: 300 - 250 leaves 50, and the weapon is saved as owned.
		Assert.Contains("label Coins_Weapons: 50", lines);
		Assert.Contains("label weaponBuyEquipLabel: Equip", lines);
		Assert.Equal(50, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal(1, PlayerPrefs.GetInt("Weapon1_Sting"));
		Player.Type("click Button_Right");
		// The next weapon costs 500, more than the 50 left, so nothing is printed or saved.
		Assert.Empty(Player.Type("click Button_Buy_Equip"));
		Assert.False(PlayerPrefs.HasKey("Weapon2_Sting"));
	}

	[Fact]
	public void EquippingAWeaponShowsItAndSetsDamageAndThievery()
	{
		Start("Sting", 0, () => PlayerPrefs.SetInt("Weapon3_Sting", 1));
		Player.Type("click Button_Menu", "click Button_Weapons", "click Button_Right", "click Button_Right", "click Button_Right");
		List<string> lines = Player.Type("click Button_Buy_Equip");
		// Equipping weapon 3 shows its model on the hero and saves its damage of 3 and thievery of
		// 2. It also sets them on the live Player_Battle and CoinManager, so the current run uses
		// them at once.
		Assert.Contains("shown playerWeapons_S1[3]", lines);
		Assert.Contains("label weaponLabels[3]: Equipped", lines);
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentWeapon_Sting"));
		Assert.Equal(3, PlayerPrefs.GetInt("Damage_Sting"));
		Assert.Equal(2, PlayerPrefs.GetInt("Thievery_Sting"));
		Assert.Equal(3, Player_Battle.instance.damage);
		Assert.Equal(2, CoinManager.instance.thievery);
	}

	[Fact]
	public void ArmorScreenShowsTheWornArmorAndBrowsesWithinItsEnds()
	{
		Start("Sting", 0, () =>
		{
			PlayerPrefs.SetInt("Armor_Sting1", 1);
			PlayerPrefs.SetInt("CurrentArmor_Sting", 1);
			PlayerPrefs.SetInt("Armor1Level_Sting", 1);
		});
		List<string> open = Player.Type("click Button_Menu", "click Button_Armor");
		// The screen opens on the worn armor, index 1. armorLabels[3] shows "2" for saved level 1.
		Assert.Contains("label armorLabels[0]: Knight Armor", open);
		Assert.Contains("label armorLabels[3]: 2", open);
		Assert.Contains("shown iconArmor[1]", open);
		List<string> dragon = Player.Type("click Button_Right");
		Assert.Contains("label armorLabels[0]: Dragon Armor", dragon);
		Assert.Contains("label armorLabels[1]: Price: 10000 coins", dragon);
		// There are three armors, Tuxedo, Knight and Dragon, and the arrows stop at either end
		// without output.
		Assert.Empty(Player.Type("click Button_Right"));
		Assert.Contains("label armorLabels[1]: Equipped", Player.Type("click Button_Left"));
		Assert.Contains("label armorLabels[0]: Tuxedo", Player.Type("click Button_Left"));
		Assert.Empty(Player.Type("click Button_Left"));
	}

	[Fact]
	public void BuyingAnArmorTakesItsPriceOrOpensTheStore()
	{
		Start("Sting", 1000);
		Player.Type("click Button_Menu", "click Button_Armor", "click Button_Right");
		// The Knight Armor costs exactly the 1000 coins seeded, leaving 0.
		Assert.Contains("label Coins_Armor: 0", Player.Type("click Button_Buy_Equip"));
		Assert.Equal(0, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal(1, PlayerPrefs.GetInt("Armor_Sting1"));
		// With no coins left, buying the Dragon Armor opens the store and closes the armor screen
		// without saving anything.
		List<string> poor = Player.Type("click Button_Right", "click Button_Buy_Equip");
		Assert.Contains("shown UI_Store", poor);
		Assert.Contains("hidden UI_Armor", poor);
		Assert.False(PlayerPrefs.HasKey("Armor_Sting2"));
	}

	[Fact]
	public void EquippingAnArmorSetsRageAndLifeByItsLevel()
	{
		Start("Sting", 0, () =>
		{
			PlayerPrefs.SetInt("Armor_Sting1", 1);
			PlayerPrefs.SetInt("Armor1Level_Sting", 2);
		});
		List<string> lines = Player.Type("click Button_Menu", "click Button_Armor", "click Button_Right", "click Button_Buy_Equip");
		Assert.Contains("shown playerArmorS[1]", lines);
		Assert.Contains("hidden playerArmorS[0]", lines);
		// Knight Armor at level 2 gives a rage multiplier of 3 and 4 lives. Both are saved and
		// applied at once, and the lives label already shows them.
		Assert.Contains("label labelHP: Lives x4", lines);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentArmor_Sting"));
		Assert.Equal(3, PlayerPrefs.GetInt("RageMultiplier_Sting"));
		Assert.Equal(4, PlayerPrefs.GetInt("Life_Sting"));
		Assert.Equal(3, RageManager.instance.rageMultiplier);
		// The hero dies in the armor just put on.
		Assert.Contains("anim playerArmorS[1]: Die", Player.Type("click Button_BackArmor", "click Button_PlayGameFromMenu", "set Player Player_Life.lifeCount 1", "call Player_Life PlayerHit"));
	}

	[Fact]
	public void UpgradingTheWornArmorToTheTopThenTooFewCoinsOpenTheStore()
	{
		Start("Sting", 800);
		Player.Type("click Button_Menu", "click Button_Armor");
		// The worn armor is armor 0. The panel shows coins against the price, 800/250, in green
		// because the coins cover it.
		Assert.Contains("label armorUpgrades[5]: 800/250", Player.Type("click Button_UpgradeArmor"));
		Assert.Equal(Color.green, Player.Get<UILabel>("armorUpgrades[5]").color);
		List<string> yes = Player.Type("click Button_UpgradeArmorYes");
		Assert.Contains("shown armorParticle", yes);
		Assert.Contains("hidden armorUpgrades[0]", yes);
		// The first upgrade costs 250, leaving 550, and raises the rage multiplier to 2.
		Assert.Equal(1, PlayerPrefs.GetInt("Armor0Level_Sting"));
		Assert.Equal(550, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal(2, PlayerPrefs.GetInt("RageMultiplier_Sting"));
		// The second upgrade costs 500, leaving 50, and raises lives to 2. After it the armor is
		// complete, and the panel says so with a grey button.
		Player.Type("click Button_UpgradeArmor", "click Button_UpgradeArmorYes");
		Assert.Equal(2, PlayerPrefs.GetInt("Life_Sting"));
		Assert.Contains("label armorUpgrades[2]: (3/3) Upgrade Complete", Player.Type("click Button_UpgradeArmor"));
		Assert.Equal(Color.gray, Player.Get<UISprite>("Button_UpgradeArmorSprite").color);
		Assert.Contains("hidden armorUpgrades[0]", Player.Type("click Button_BackArmorUpgrade"));
		// Moving to the next armor brings the upgrade button back to white.
		Player.Type("click Button_Right");
		Assert.Equal(Color.white, Player.Get<UISprite>("Button_UpgradeArmorSprite").color);
		Player.Type("click Button_UpgradeArmor");
		// At 50 coins the price shows in red, and confirming opens the store without saving a
		// level for armor 1.
		Assert.Equal(Color.red, Player.Get<UILabel>("armorUpgrades[5]").color);
		Assert.Contains("shown UI_Store", Player.Type("click Button_UpgradeArmorYes"));
		Assert.Equal(50, PlayerPrefs.GetInt("CoinTotal"));
		Assert.False(PlayerPrefs.HasKey("Armor1Level_Sting"));
	}

	[Fact]
	public void LionessShopShowsHerPairedBladesAndArmorSlotsAndSavesHerKeys()
	{
		Start("Lioness", 10000, () => PlayerPrefs.SetInt("Weapon1_Lioness", 1));
		// Her weapon models come in pairs, so one weapon shows both weapons[8] and weapons[9].
		List<string> blades = Player.Type("click Button_Menu", "click Button_Weapons", "click Button_Right");
		Assert.Contains("shown weapons[8]", blades);
		Assert.Contains("shown weapons[9]", blades);
		Assert.Contains("label weaponLabels[0]: Steel Daggers", blades);
		Player.Type("click Button_Buy_Equip", "click Button_BackWeapons");
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentWeapon_Lioness"));
		// The first Buy_Equip buys the Lion Armor with all 10000 coins, and the second one equips
		// it, giving 5 lives. Her armor uses playerArmorL and iconArmor[5] rather than the Sting
		// slots.
		List<string> armor = Player.Type("click Button_Armor", "click Button_Right", "click Button_Right", "click Button_Buy_Equip", "click Button_Buy_Equip");
		Assert.Contains("shown iconArmor[5]", armor);
		Assert.Contains("label armorLabels[0]: Lion Armor", armor);
		Assert.Contains("shown playerArmorL[2]", armor);
		Assert.Equal(1, PlayerPrefs.GetInt("Armor_Lioness2"));
		Assert.Equal(0, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal(5, PlayerPrefs.GetInt("Life_Lioness"));
	}
}
