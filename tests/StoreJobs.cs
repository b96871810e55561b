/*
 * Tests for the store screens. Purchases go out through SuperSDK and print an "sdk: pay" line.
 * They fail unless AnswerPaidForTest(true) is set, and on failure the store shows a failure title
 * and grants nothing. On success, each item's grant is checked in PlayerPrefs and on the live
 * managers. One-time items disable their buttons once bought. The free tab pays coins once per
 * social button, after the app is paused and resumed.
 */
using System.Collections.Generic;
using com.dataeye.apptutti.supersdk;
using UnityEngine;
using Xunit;

/// <summary>
/// The store: opening it, buying through the SuperSDK stand-in, the promotion, the free share coins.
/// </summary>
public class StoreJobs
{
	[Fact]
	public void StoreOpensOnItsFirstPageWithBoughtOneTimeItemsMarked()
	{
		// A DoubleCoins value already saved marks the doubled-coins item as bought, so its button
		// is disabled and its label shows store62.
		Player.StartAs(null, true, () => PlayerPrefs.SetInt("DoubleCoins", 2));
		List<string> lines = Player.Type("click Button_StoreMenu");
		Assert.Contains("shown UI_Store", lines);
		Assert.Contains("hidden UI_Main", lines);
		Assert.Equal(Player.L("store5"), Player.Text("purchaseLabels[0]"));
		Assert.Equal(Player.L("store62"), Player.Text("purchaseLabels[3]"));
		Assert.False(IAP_Manager.instance.buttons[3].enabled);
		Assert.True(IAP_Manager.instance.buttons[0].enabled);
		Assert.NotEqual(Color.white, Player.Get<UISprite>("Button_FreeSprite").color);
		// The Free and Shop tabs switch between storeAssets[0] and [1]. The selected tab's sprite
		// is white and the other's is not.
		lines = Player.Type("click Button_Free");
		Assert.Equal(new[] { "shown storeAssets[1]", "hidden storeAssets[0]" }, lines);
		Assert.Equal(Color.white, Player.Get<UISprite>("Button_FreeSprite").color);
		Assert.NotEqual(Color.white, Player.Get<UISprite>("Button_ShopSprite").color);
		Assert.Equal(new[] { "shown storeAssets[0]", "hidden storeAssets[1]" }, Player.Type("click Button_Shop"));
		Assert.Equal(Color.white, Player.Get<UISprite>("Button_ShopSprite").color);
		Assert.Contains("shown UI_Menu", Player.Type("click Button_BackStore"));
		// Opening the store from the menu hides the menu.
		Assert.Contains("shown UI_Store", Player.Type("click Button_Store"));
		Assert.False(Player.Find("UI_Menu").activeSelf);
	}

	[Fact]
	public void PurchaseFromTheStartFailsAndGrantsNothing()
	{
		Player.StartAs(null, true);
		List<string> lines = Player.Type("click Button_StoreMenu", "click Button_Item10_SackCoins", "wait 0.1");
		// The number in the sdk line matches the item's number.
		Assert.Contains("sdk: pay 10 to GameManager", lines);
		Assert.Equal(Player.L("store85"), Player.Text("purchaseTitle[0]"));
		Assert.Equal(Player.L("store69"), Player.Text("purchaseMessage[0]"));
		// A failed payment opens storeAssets[2] with the failure title and message, and the coin
		// total stays at 0.
		Assert.True(Player.Find("storeAssets[2]").activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("CoinTotal"));
	}

	[Fact]
	public void EachPaidItemGrantsWhatItSells()
	{
		Player.StartAs(null, true);
		SuperSDK.getInstance().AnswerPaidForTest(true);
		Player.Type("click Button_StoreMenu");
		// Each purchase is clicked, given a second to settle, and its result panel closed, so
		// purchases never overlap.
		System.Func<string, List<string>> buy = item => Player.Type("click " + item, "wait 1", "click Button_BackPurchase");

		Assert.Contains("label purchaseTitle[0]: " + Player.L("store84"), buy("Button_Item11_Lioness"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level_Lioness"));
		buy("Button_Item12_Sting");
		Assert.Equal(1, PlayerPrefs.GetInt("Level_Sting"));

		buy("Button_Item1_FirstPurchase");
		// The first-purchase pack gives 100 coins, 10 gems and the FirstPurchase flag.
		Assert.Equal(new[] { 100, 10, 1 }, new[] { PlayerPrefs.GetInt("CoinTotal"), PlayerPrefs.GetInt("GemTotal"), PlayerPrefs.GetInt("FirstPurchase") });
		buy("Button_Item2_Revive");
		Assert.True(PlayerPrefs.HasKey("FreeRevive") && Player_Life.instance.freeRevive);
		buy("Button_Item3_VIP");
		Assert.True(PlayerPrefs.HasKey("VIP"));
		// VIP adds 300 gems: 10 + 300 = 310.
		Assert.Equal(310, PlayerPrefs.GetInt("GemTotal"));
		buy("Button_Item4_DoubleCoins");
		Assert.Equal(2, CoinManager.instance.multiplier);
		// By the time doubled coins are bought, every button in the list is disabled and reads
		// store62.
		Assert.All(IAP_Manager.instance.buttons, button => Assert.False(button.enabled));
		Assert.All(IAP_Manager.instance.purchaseLabels, label => Assert.Equal(Player.L("store62"), label.text));

		buy("Button_Item5_HandfulOfGems");
		buy("Button_Item6_PouchGems");
		List<string> lines = buy("Button_Item7_PileOfGems");
		// The three gem packs together add 125, going from 310 to 435. The gems label is updated
		// after more than two of these purchases.
		Assert.Equal(435, PlayerPrefs.GetInt("GemTotal"));
		Assert.Contains("label Gems_Store: 435", lines);
		Assert.True(lines.FindAll(line => line.StartsWith("label Gems_Store")).Count > 2);

		buy("Button_Item8_SmallStackCoins");
		buy("Button_Item9_LargeStackCoins");
		lines = buy("Button_Item10_SackCoins");
		// The three coin packs together add 3500 to the 100 already held. Both the saved total and
		// CoinManager reach 3600, and the message reports the new total.
		Assert.Equal(3600, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal(3600, CoinManager.instance.coinTotal);
		Assert.Contains("label Coins_Store: 3600", lines);
		Assert.Contains("label purchaseMessage[0]: " + Player.L("store74") + " 3600 " + Player.L("store76"), lines);
	}

	[Fact]
	public void OnTheCharacterScreenAFailedPurchaseStaysThereAndAPaidOneUnlocksTheHeroShown()
	{
		Player.StartAs("Sting", false, () => PlayerPrefs.SetInt("Level_Sting", 4));
		Player.Type("click Button_Menu", "click Button_Characters", "click Button_MoveCharacterRight", "wait 1.2");
		List<string> lines = Player.Type("click Button_Item11_Lioness", "wait 0.1");
		// On the character screen a failed purchase is only logged. The store's failure title is
		// not shown.
		Assert.Contains("log: Purchase Failed in Character UI", lines);
		Assert.DoesNotContain("label purchaseTitle[0]: " + Player.L("store85"), lines);

		SuperSDK.getInstance().AnswerPaidForTest(true);
		Player.Type("click Button_Item11_Lioness", "wait 0.1");
		// A paid unlock saves the hero and sets her level to 1, leaves the other hero's level of 4
		// alone, removes her lock and switches the label to char1.
		Assert.Equal(new[] { 4, 1, 1 }, new[] { PlayerPrefs.GetInt("Level_Sting"), PlayerPrefs.GetInt("Lioness"), PlayerPrefs.GetInt("Level_Lioness") });
		Assert.False(Player.Find("locks[1]").activeSelf);
		Assert.Equal(Player.L("char1"), Player.Text("characterSelectLabel"));
	}

	[Fact]
	public void PromotionalFirstPurchaseGrantsWithoutPaying()
	{
		Player.StartAs(null, true);
		Player.Type("click Button_StoreMenu");
		Assert.False(Player.Find("promoAssets[0]").activeSelf);
		// The console refuses this call, since it does not go through the store, so nothing is
		// granted.
		Assert.Equal(new[] { "call cannot reach PromoFirstPurchase: purchases go through the store" }, Player.Type("call IAP_Manager PromoFirstPurchase"));
		Assert.False(PlayerPrefs.HasKey("FirstPurchase"));
		List<string> lines = new List<string>();
		// Calling the method directly, with output captured through Engine.Output, skips the
		// payment: no sdk line is printed.
		Engine.Output = lines.Add;
		IAP_Manager.instance.PromoFirstPurchase();
		Assert.DoesNotContain(lines, line => line.StartsWith("sdk:"));
		Assert.Contains("label purchaseTitle[0]: " + Player.L("store84"), lines);
		Assert.Contains("label purchaseMessage[0]: " + Player.L("store97"), lines);
		// The promotion grants both heroes level 1 together with the first-purchase pack, and it
		// disables the first-purchase button.
		Assert.Equal(new[] { 1, 1, 100, 10, 1 }, new[] { PlayerPrefs.GetInt("Level_Sting"), PlayerPrefs.GetInt("Level_Lioness"), PlayerPrefs.GetInt("CoinTotal"), PlayerPrefs.GetInt("GemTotal"), PlayerPrefs.GetInt("FirstPurchase") });
		Assert.False(IAP_Manager.instance.buttons[0].enabled);
	}

	[Fact]
	public void SharingPaysFiftyCoinsOncePerNetwork()
	{
		Player.StartAs(null, true);
		// Pausing and resuming after the share click is what pays the 50 coins, saves the
		// network's key and disables that button's collider.
		List<string> lines = Player.Type("click Button_StoreMenu", "click Button_Free", "click Button_LikeFacebook", "pause", "resume", "wait 0.5");
		Assert.Contains("label Coins_Store: 50", lines);
		Assert.Contains("label Button_LikeFacebookLabel: " + Player.L("store61"), lines);
		Assert.Contains("label purchaseMessage[0]: " + Player.L("store64"), lines);
		Assert.Equal("fb1101", PlayerPrefs.GetString("fb1101"));
		Assert.False(FreeOffersManager.instance.socialButtons[0].GetComponent<Collider>().enabled);
		// A second network pays 50 more, even across two resumes, so the total is 100 both in
		// PlayerPrefs and in CoinManager.
		lines = Player.Type("click Button_BackPurchase", "click Button_Free", "click Button_FollowTwitter", "pause", "resume", "wait 0.5", "resume", "wait 0.5");
		Assert.Contains("label purchaseMessage[0]: " + Player.L("store65"), lines);
		Assert.Equal(100, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal(100, CoinManager.instance.coinTotal);
	}
}
