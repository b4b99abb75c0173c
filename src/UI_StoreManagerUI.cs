/*
 * Builds the store's item buttons from the item manager's coin and booster data and handles their
 * clicks. Coin-priced items take gold and add booster count on the spot. Money-priced items are
 * chosen by their position in their list and either show a rewarded ad or start an in-app purchase
 * by product name. Gold for ads and purchases arrives later through event handlers, which are
 * added in OnEnable and removed in OnDisable, and through the Unity Ads result callback. Start
 * must run before any click, since GetItemUIID reads the arrays it fills.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using EasyMobile;


public class UI_StoreManagerUI : Jun_ComponentSingletonObject<UI_StoreManagerUI> {

    public string UnityAdID = "YOUR_UNITY_ADS_GAME_ID";

    public UI_Store_ItemUI itemUI;
    public Transform coinUIRoot;
    public Transform boosterUIRoot;
    public StoreItemManager itemManager;

    /// <summary>
    /// Set to the clicked money item before an ad or purchase starts; OnPurchase reads its count
    /// when crediting.
    /// </summary>
    StoreItemData iapStoreData;

    /// <summary>
    /// Filled in the same order as the data, so each UI's array index equals its data index.
    /// </summary>
    UI_Store_ItemUI[] coinItems;
    UI_Store_ItemUI[] boosterItems;

    bool isInitialized = false;

    private void Start() {

        // Initialized here so that later ShowAd calls can check whether an ad is ready.
        Advertisement.Initialize(UnityAdID);

        //Create the coin item UI
        coinItems = new UI_Store_ItemUI[itemManager.coinDatas.itemCount];
        for( int i = 0; i < itemManager.coinDatas.itemCount; i++) {
            StoreItemData data = itemManager.coinDatas.GetItemData( i );

            // Each entry clones the itemUI template under the matching root and routes its click
            // to ItemUI_OnClick.
            GameObject createdItemUI = Instantiate(itemUI.gameObject, coinUIRoot);
            UI_Store_ItemUI storeItemUI = createdItemUI.GetComponent<UI_Store_ItemUI>();
            storeItemUI.SetData( data );
            storeItemUI.SetNewListener( ItemUI_OnClick );
            coinItems[i] = storeItemUI;
        }

        //Create the booster item UI
        boosterItems = new UI_Store_ItemUI[itemManager.gameBoosterDatas.itemCount];
        for (int i = 0; i < itemManager.gameBoosterDatas.itemCount; i++) {
            StoreItemData data = itemManager.gameBoosterDatas.GetItemData(i);

            GameObject createdItemUI = Instantiate(itemUI.gameObject, boosterUIRoot);
            UI_Store_ItemUI storeItemUI = createdItemUI.GetComponent<UI_Store_ItemUI>();
            storeItemUI.SetData(data);
            storeItemUI.SetNewListener(ItemUI_OnClick);
            boosterItems[i] = storeItemUI;
        }
    }

    /// <summary>
    /// go may be a child object, so GetComponentInParent finds the UI_Store_ItemUI on it or on the
    /// nearest ancestor.
    /// </summary>
    private void ItemUI_OnClick(GameObject go) {


        var ui = go.GetComponentInParent<UI_Store_ItemUI>();
        var data = ui.getData;

        switch (data.buyType) {
            case StoreItemData.StoreItemBuyType.Coin:

                // With gold 300 and price 250, gold drops to 50 and the booster gains data.count.
                // With gold 200, nothing changes and only the tip is shown.
                if (PlayerDataManager.inter.gold >= data.price) {
                    PlayerDataManager.inter.gold -= data.price;

                    data.booster.ChangeCount(data.count);
                    Jun_ComponentSingletonObject<UI_TipsUI>.instance.Show("Purchase success!");
                }
                else {
                    Jun_ComponentSingletonObject<UI_TipsUI>.instance.Show("Your Coin is insufficient!");
				}
                break;

            case StoreItemData.StoreItemBuyType.Money:
                iapStoreData = data;

                // The branch follows the item's list index, not its data: 0 and 5 offer a rewarded
                // ad, and 1 to 4 buy the named product. Gold is added later by
                // PurchaseCompletedHandler, not here.
                switch (GetItemUIID(ui)) {
                    case 0:
                        // When EasyMobile has no rewarded ad loaded, this falls back to Unity Ads
                        // through ShowAd with the default zone.
                        if (Advertising.IsRewardedAdReady()) {
                            Advertising.ShowRewardedAd();
                        }
                        else {
                            ShowAd();
                        }
                        break;
                    case 1:
                        Debug.Log("PURCHASED ITEM 9K COINS");
                        InAppPurchasing.Purchase("9000COINS");
                        break;
                    case 2:
                        Debug.Log("PURCHASED ITEM 20K COINS");
                        InAppPurchasing.Purchase("20000COINS");
                        break;
                    case 3:
                        InAppPurchasing.Purchase("45000COINS");
                        break;
                    case 4:
                        InAppPurchasing.Purchase("100000COINS");
                        break;
                    case 5:
                        if (Advertising.IsRewardedAdReady()) {
                            Advertising.ShowRewardedAd();
                        }
                        else {
                            ShowAd();
                        }
                        break;

                }
                break;
        }
    }

    /// <summary>
    /// Adds iapStoreData.count to gold on success, so a money item must have been clicked first to
    /// set it.
    /// </summary>
    void OnPurchase(bool isSuccess) {
        if (isSuccess) {
            PlayerDataManager.inter.gold += iapStoreData.count;
            Jun_ComponentSingletonObject<UI_TipsUI>.instance.Show("Successful Purchase!");
        }
        else {
            Jun_ComponentSingletonObject<UI_TipsUI>.instance.Show("Failed Purchase!");
        }
    }

    /// <summary>
    /// Searches coin items first, then boosters, and returns the index within whichever array holds
    /// the item. The first booster therefore also yields 0, as does an item found in neither array.
    /// </summary>
    private int GetItemUIID( UI_Store_ItemUI curItemUI) {
        for(int i = 0; i < coinItems.Length; i++) {
            if(curItemUI == coinItems[i]) {
                return i;
            }
        }

        for (int i = 0; i < boosterItems.Length; i++) {
            if (curItemUI == boosterItems[i]) {
                return i;
            }
        }

        return 0;
    }

    private void OnEnable()
    {
        // Handlers are attached only while this object is enabled, and OnDisable removes the same
        // four, so results are handled only during that time.
        Advertising.RewardedAdCompleted += RewardedAdCompletedHandler;
        Advertising.RewardedAdSkipped += RewardedAdSkippedHandler;
        InAppPurchasing.PurchaseCompleted += PurchaseCompletedHandler;
        InAppPurchasing.PurchaseFailed += PurchaseFailedHandler;
    }

    // Unsubscribe from events
    private void OnDisable()
    {
        Advertising.RewardedAdCompleted -= RewardedAdCompletedHandler;
        Advertising.RewardedAdSkipped -= RewardedAdSkippedHandler;
        InAppPurchasing.PurchaseCompleted -= PurchaseCompletedHandler;
        InAppPurchasing.PurchaseFailed -= PurchaseFailedHandler;
    }

    // Purchase button callbacks
    public void PurchaseSampleProduct()
    {
    }

    // Rewarded ad callback handlers
    void RewardedAdCompletedHandler(RewardedAdNetwork network, AdLocation location)
    {
        // Reward player here.
        PlayerDataManager.inter.gold += 500;
        // A completed EasyMobile rewarded ad adds a fixed 500 gold, the same amount as the Unity
        // Ads Finished case.
        Jun_ComponentSingletonObject<UI_TipsUI>.instance.Show("The Reward was success credited!");
    }

    void RewardedAdSkippedHandler(RewardedAdNetwork network, AdLocation location)
    {
        // No reward for skipping video ad.
    }

    // In-app purchasing callback handlers
    void PurchaseCompletedHandler(IAPProduct product)
    {
        // The credited amount comes from the product name. A name not listed here adds nothing and
        // shows no tip.
        switch (product.Name)
        {
            case "4000COINS":
                PlayerDataManager.inter.gold += 4000;
                Jun_ComponentSingletonObject<UI_TipsUI>.instance.Show("Successful Purchase!");
                break;
            case "9000COINS":
                PlayerDataManager.inter.gold += 9000;
                Jun_ComponentSingletonObject<UI_TipsUI>.instance.Show("Successful Purchase!");
                break;
            case "20000COINS":
                PlayerDataManager.inter.gold += 20000;
                Jun_ComponentSingletonObject<UI_TipsUI>.instance.Show("Successful Purchase!");
                break;
            case "45000COINS":
                PlayerDataManager.inter.gold += 45000;
                Jun_ComponentSingletonObject<UI_TipsUI>.instance.Show("Successful Purchase!");
                break;
            case "100000COINS":
                PlayerDataManager.inter.gold += 100000;
                Jun_ComponentSingletonObject<UI_TipsUI>.instance.Show("Successful Purchase!");
                break;
        }
    }

    void PurchaseFailedHandler(IAPProduct product)
    {
        // Every failure shows the same tip, whatever the product.
        Jun_ComponentSingletonObject<UI_TipsUI>.instance.Show("Failed Purchase!");

    }

    public void ShowAd(string zone = "") {
        // An empty zone becomes null so that Unity Ads uses its default placement.
        if (string.Equals(zone, string.Empty))
            zone = null;

        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackHandler;

        // If no ad is ready, nothing is shown and AdCallbackHandler never runs, so the player gets
        // neither gold nor a tip.
        if (Advertisement.IsReady(zone)) {
            Advertisement.Show(zone, options);
        }
    }


    /// <summary>
    /// Only Finished grants 500 gold; Skipped and Failed are only logged.
    /// </summary>
    void AdCallbackHandler(ShowResult result) {
        switch (result) {
            case ShowResult.Finished:
                PlayerDataManager.inter.gold += 500;
                Jun_ComponentSingletonObject<UI_TipsUI>.instance.Show("The Reward was success credited!");
                Debug.Log("Ad Finished. Rewarding player...");
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                break;
        }
    }

    IEnumerator WaitForAd() {
        // Freezes game time while an ad plays, then restores the earlier scale once
        // Advertisement.isShowing turns false. The first yield gives the ad a frame to begin
        // before polling starts, and yield null still advances each frame while timeScale is 0.
        float currentTimeScale = Time.timeScale;
        Time.timeScale = 0f;

        yield return null;

        while (Advertisement.isShowing) yield return null;

        Time.timeScale = currentTimeScale;
    }
}
