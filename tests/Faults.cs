/*
 * Starts the game with Player.StartAs and chosen PlayerPrefs. Then drives menus and objects with
 * Player's text commands (click, wait, call, set), and checks labels, label colours, local
 * positions and saved keys.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The faults that showed in play, each through the screen where a player meets it.
/// </summary>
public class Faults
{
	[Fact]
	public void ArmorUpgradePanelShowsWhatTheUpgradeGives()
	{
		Player.StartAs("Sting", false, () => PlayerPrefs.SetInt("Armor1Level_Sting", 2));
		Player.Type("click Button_Menu", "click Button_Armor", "click Button_Right", "click Button_UpgradeArmor");
		Assert.Equal("4", Player.Text("armorUpgrades[3]"));
		// After going back and pressing Button_Right again, the panel must show the gain as a
		// green 3(+1) beside a white 5.
		Player.Type("click Button_BackArmorUpgrade", "click Button_Right", "click Button_UpgradeArmor");
		Assert.Equal("5", Player.Text("armorUpgrades[3]"));
		Assert.Equal("3(+1)", Player.Text("armorUpgrades[4]"));
		Assert.Equal(Color.white, Player.Get<UILabel>("armorUpgrades[3]").color);
		Assert.Equal(Color.green, Player.Get<UILabel>("armorUpgrades[4]").color);

		// A French start checks label [2] against the localized text Player.L gives for armor13,
		// not against a fixed string.
		Player.StartAs("Lioness", true, () =>
		{
			PlayerPrefs.SetString("Language", "French");
			PlayerPrefs.SetInt("Armor0Level_Lioness", 2);
		});
		Player.Type("click Button_Menu", "click Button_Armor", "click Button_UpgradeArmor");
		Assert.Equal(Player.L("armor13"), Player.Text("armorUpgrades[2]"));
	}

	[Fact]
	public void SelectingAHeroKeepsTheSavedAbilityAndStartsTheNewHerosXPAtZero()
	{
		Player.StartAs("Sting", false, () =>
		{
			PlayerPrefs.SetString("RageAbility", "Faedora");
			PlayerPrefs.SetFloat("Experience_Sting", 0.9f);
			PlayerPrefs.SetInt("Lioness", 1);
		});
		Player.Type("click Button_Menu", "click Button_Characters", "click Button_MoveCharacterRight", "wait 1.5", "click Button_SelectCharacter");
		Assert.Equal("Lioness", PlayerPrefs.GetString("ActivePlayer"));
		Assert.Equal("Faedora", PlayerPrefs.GetString("RageAbility"));
		Assert.Equal("Faedora", RageManager.instance.rageAbility);
		Player.Type("call XPManager AddExperience");
		// 0.5 is well under Sting's saved 0.9, so this tells a fresh start for Lioness from
		// experience carried over.
		Assert.True(PlayerPrefs.GetFloat("Experience_Lioness") < 0.5f);
	}

	[Fact]
	public void VIPGemsStayAfterTheNextGemOfARun()
	{
		Player.StartAs("Sting", false, () => PlayerPrefs.SetInt("GemTotal", 5));
		com.dataeye.apptutti.supersdk.SuperSDK.getInstance().AnswerPaidForTest(true);
		Player.Type("click Button_StoreMenu", "click Button_Item3_VIP", "wait 0.2", "call CoinManager AddGem");
		// 306 is the 5 saved gems plus 301 from the VIP purchase and AddGem together, so a total
		// reset by the later gem fails here.
		Assert.Equal(306, PlayerPrefs.GetInt("GemTotal"));
	}

	[Fact]
	public void LevelUpRewardPanelStaysInItsOwnPlane()
	{
		Player.StartAs("Sting", false);
		// Distinct z values, 3 and 9, make any move of panel 5 into panel 6's plane show in the
		// final check.
		Player.Find("gameOverPanels[5]").transform.localPosition = new Vector3(0f, 10f, 3f);
		Player.Find("gameOverPanels[6]").transform.localPosition = new Vector3(0f, 20f, 9f);
		Player.Type("call UIManager LevelUpReward", "wait 3");
		Assert.Equal(new Vector3(0f, 10f, 3f), Player.Find("gameOverPanels[5]").transform.localPosition);
	}

	[Fact]
	public void ReviveAchievementNeedsNineRevives()
	{
		Player.StartAs("Sting", false);
		// 4 revives save nothing and 9 save Achievement_revive9, so the threshold lies between 5
		// and 9.
		Player.Type("set ChallengesManager ChallengesManager.reviveCount 4", "call GameCenterAchievements SubmitAchievements");
		Assert.False(PlayerPrefs.HasKey("Achievement_revive9"));
		Player.Type("set ChallengesManager ChallengesManager.reviveCount 9", "call GameCenterAchievements SubmitAchievements");
		Assert.True(PlayerPrefs.HasKey("Achievement_revive9"));
	}
}
