/*
 * Tests the top bar and store of the Level scene, which the constructor opens after the base class
 * resets save, ads and billing. Items are reached by index under the store's coin and booster
 * roots, and outcomes are read from gold, booster counts and the tips text.
 */
using EasyMobile;
using UnityEngine;
using Xunit;

public class StoreTests : SceneTest
{
    public StoreTests()
    {
        OpenLevelScene();
    }

    static UI_StoreManagerUI store => UI_StoreManagerUI.instance;

    /// <summary>
    /// Slot numbers follow the order of the store's children.
    /// </summary>
    static UI_Store_ItemUI Coin(int slot) => store.coinUIRoot.GetChild(slot).GetComponent<UI_Store_ItemUI>();

    static UI_Store_ItemUI Booster(int i) => store.boosterUIRoot.GetChild(i).GetComponent<UI_Store_ItemUI>();

    static string tip => UI_TipsUI.instance.tipsText.text;

    static void OpenStore()
    {
        GameScenes.Click(topUI.buttonGroup.tabs[1]);
    }

    [Fact]
    public void TopBarShowsPlayerDataAndOpensStoreAndSettings()
    {
        PlayerPrefs.SetInt("PlayerLevel", 4);
        PlayerPrefs.SetInt("PlayerExp", 125);
        PlayerDataManager.inter.gold = 1200;
        // Sending Update refreshes the top bar: stored level 4 shows as 5, and 125 of 500
        // experience fills the bar to 0.25.
        GameScenes.Send("Update");

        Assert.Equal("1200", topUI.goldText.text);
        Assert.Equal("5", topUI.levelText.text);
        Assert.Equal("125/500", topUI.expText.text);
        Assert.Equal(0.25f, topUI.expScrollbar.value);

        GameScenes.Click(topUI.moreCoinButton);
        Assert.True(store.gameObject.activeSelf);
        Assert.False(hunt.gameObject.activeSelf);

        GameScenes.Click(topUI.settingButton);
        Assert.True(UI_GameSettingUI.instance.gameObject.activeSelf);
    }

    [Fact]
    public void StoreListsOneItemPerData()
    {
        Assert.Equal(6, store.coinUIRoot.childCount);
        Assert.Equal(2, store.boosterUIRoot.childCount);
        Assert.Equal("9000", Coin(1).countText.text);
        Assert.Equal("99", Coin(1).priceText.text);
        Assert.Equal("3", Booster(1).countText.text);
        Assert.Equal("800", Booster(1).priceText.text);
    }

    [Fact]
    public void ABoosterCostsItsPriceInGoldAndNeedsEnough()
    {
        OpenStore();
        GameBooster booster = Booster(0).getData.booster;
        // The first purchase spends all 300 gold, leaving 0, so the second click fails without
        // changing the count.
        PlayerDataManager.inter.gold = 300;

        GameScenes.Click(Booster(0));
        Assert.Equal(0, PlayerDataManager.inter.gold);
        Assert.Equal(1, booster.count);
        Assert.Equal("Purchase success!", tip);
        Assert.True(UI_TipsUI.instance.gameObject.activeSelf);

        GameScenes.Click(Booster(0));
        Assert.Equal(0, PlayerDataManager.inter.gold);
        Assert.Equal(1, booster.count);
        Assert.Equal("Your Coin is insufficient!", tip);
    }

    [Fact]
    public void FreeCoinSlotsPayForARewardedAdFromEitherNetwork()
    {
        OpenStore();

        // On the empty save, slot 0 grants 500 gold through a rewarded ad.
        GameScenes.Click(Coin(0));
        Assert.Equal(500, PlayerDataManager.inter.gold);
        Assert.Equal("The Reward was success credited!", tip);

        // With the rewarded ad not ready, slot 5 still pays 500 more, through a path whose output
        // names Unity Ads.
        Advertising.rewardedAdReady = false;
        GameScenes.Click(Coin(5));
        Assert.Equal(1000, PlayerDataManager.inter.gold);
        Assert.Contains("Unity Ads", output.ToString());
    }

    [Fact]
    public void CoinPacksPayOnlyWhenTheBillingAnswersPaid()
    {
        OpenStore();
        PlayerDataManager.inter.gold = 100;

        // Billing answers unpaid by default, so slot 1 leaves gold at 100; once paid, slot 4 adds
        // 100000.
        GameScenes.Click(Coin(1));
        Assert.Equal(100, PlayerDataManager.inter.gold);
        Assert.Equal("Failed Purchase!", tip);

        InAppPurchasing.answerPaid = true;
        GameScenes.Click(Coin(4));
        Assert.Equal(100100, PlayerDataManager.inter.gold);
        Assert.Equal("Successful Purchase!", tip);
    }
}
