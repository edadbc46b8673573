/*
 * Runs the gem shop. On Awake it caches the sibling InAppData and InAppView, registers itself as
 * the shared instance and starts purchasing setup. Start then builds one view item per gem entry.
 * Gems and stamina are granted through ProfileUserController, daily packs are tracked through
 * GameMannager, and PlayerPrefs keys of the form GetBought{id} mark once-only items as bought. The
 * two static store references are assigned only in OnInitialized, and IsInitialized needs both of
 * them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InAppShop : MonoBehaviour {
    private InAppData inAppData;
    private InAppView inAppView;
    /// <summary>
    /// Same array as inAppData.gemDatas; its order is the index used for the matching items in
    /// InAppView.
    /// </summary>
    private GemData[] gemDatas;
    /// <summary>
    /// Set at the end of InitViewItem; InitPrice does nothing until then.
    /// </summary>
    private bool isViewInited = false;
    private ProfileUserController userData;
    public delegate void OnBuyItem(string id);
    public static OnBuyItem delegateDoneBuyItem;
    public static InAppShop instance;
    /// <summary>
    /// Static, so every InAppShop shares these and they outlive scene loads; only OnInitialized
    /// assigns them.
    /// </summary>
    static object m_StoreController;       // The Unity Purchasing system.
    static object m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    private void Awake() {
        if (instance == null) {
            instance = this;
        } else if (instance != this) {
            Destroy(gameObject);
        }
        inAppData = GetComponent<InAppData>();
        inAppView = GetComponent<InAppView>();
        // gemDatas and userData are read here, so InAppData and DataController.Instance must be
        // ready before this Awake runs.
        gemDatas = inAppData.gemDatas;
        userData = DataController.Instance.userController;

        // Because the controller is static, setup is attempted only while no earlier OnInitialized
        // has stored one.
        if (m_StoreController == null) {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }
    /// <summary>
    /// Asks the player through PopUpManager and, on confirm, shows a video through
    /// YAdsController.ShowVideo.
    /// </summary>
    public void OpenShop()
    {
        PopUpManager.instance.ShowAskQuestion("免费宝石!", "是否免费领取?", ()=> {
            YAdsController.ShowVideo(2, "看视频免费领宝石", "");
        });
    }
    private void Start() {
        Debug.Log("创建窗口");
        InitViewItem();
    }
    public void InitializePurchasing() {
        if (IsInitialized()) {
            return;
        }

        for (int i = 0; i < gemDatas.Length; ++i) {
            GemData e = gemDatas[i];
        }

        for (int i = 0; i < StringHelper.listNewHeroPack.Length; ++i) {
            string e = StringHelper.listNewHeroPack[i];
        }

        // Add starter Pack 
        List<StarterPackData> listStarterPackData = DataController.Instance.shopdataController.listDataStarterPack;
        for (int i = 0; i < listStarterPackData.Count; i++) {
            
        }

        for (int i = 0;i<StringHelper.listIdSpecialOffer.Length;i++) {

        }
    }

    public string CheckPrice(string productId) {
        string fullProductId = string.Format("com.example.shop.{0}", productId);
        return null;
    }

    /// <summary>
    /// Both references must be set, and OnInitialized assigns them together.
    /// </summary>
    public bool IsInitialized() {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }
    /// <summary>
    /// Prefixes the short id with the shop namespace, e.g. "gem1" becomes "com.example.shop.gem1",
    /// before calling BuyProductID.
    /// </summary>
    public void BuyProduct(string id) {
        BuyProductID(string.Format("com.example.shop.{0}", id));
    }
    /// <summary>
    /// Acts only while the store is not initialized. It grants the gems of the first entry whose id
    /// occurs inside productId, shows a thank-you popup and reports the gems to PlayerPrefManager.
    /// With no match, or once the store is initialized, it only logs the failure line.
    /// </summary>
    void BuyProductID(string productId) {
        if (!IsInitialized()) {
            for (int i = 0; i <gemDatas.Length; i++) {
                if (productId.Contains(gemDatas[i].id)) {
                    Debug.Log("当前物品的ID为="+gemDatas[i].id);
                    // user data here
                    userData.AddGem(gemDatas[i].amountGem);
                    string message = string.Format("感谢你的购买! 你将得到 : <color=cyan>{0}</color> 水晶", gemDatas[i].amountGem);
                    PopUpManager.instance.ShowComfirm("非常感谢",message);
                    PlayerPrefManager.AddQuantity(10, gemDatas[i].amountGem);
                    return;
                }
            }
        }
        Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
    }
    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google.
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases() {
        // If not initialized then stop and warn.
        if (!IsInitialized()) {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }
        // Only iPhone and macOS players take the restore branch, and that branch only logs; other
        // platforms log an unsupported message.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer) {
            Debug.Log("RestorePurchases started ...");
            Debug.Log("RestorePurchases continuing: If no further messages, no purchases available to restore.");
        }
        else {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }
    /// <summary>
    /// Gives the view item at each index the CheckPrice result for gemDatas at the same index. It
    /// is skipped until InitViewItem has built the items, so an OnInitialized that fires before
    /// Start sets no prices.
    /// </summary>
    private void InitPrice() {
        if (!isViewInited) return;

        for (int i = 0; i < gemDatas.Length; i++) {
            GemData gemdata = gemDatas[i];
            inAppView.InitPrice(i, CheckPrice(gemdata.id));            
        }
    }

    /// <summary>
    /// Instantiates one view item per gem entry in array order, so view index i pairs with
    /// gemDatas[i]. Once-only entries whose "GetBought{id}" PlayerPrefs value is 1 have their
    /// button removed. The grid is then resized for the full entry count.
    /// </summary>
    private void InitViewItem() {
        Debug.Log("长度为"+gemDatas.Length);
        for (int i = 0; i < gemDatas.Length; i++) {
            GemData gemdata = gemDatas[i];
            inAppView.InitItems(gemdata);
            if (gemdata.isOnlyBuyOnce && PlayerPrefs.GetInt(string.Format("GetBought{0}",gemdata.id), 0) == 1) {
                inAppView.RemoveElement(i);
            }
        }

        inAppView.ReScaleGrid(gemDatas.Length);
        isViewInited = true;
    }

    /// <summary>
    /// Pays out every owned daily pack whose IsThisDayRewarded check is false. Packs flagged
    /// isRewardAtDailyQuest add their item directly. The others add their amount times the owned
    /// count to running totals, e.g. 50 gems per pack with 3 owned gives 150. Each paid pack is
    /// marked rewarded and validated with its owned count and dailyDay.
    /// </summary>
    public void RewardDailyPack() {
        Debug.Log("开始显示");
        int addGem = 0;
        int addStamina = 0;

        for (int i = 0; i < gemDatas.Length; ++i) {
            GemData gemData = gemDatas[i];
            if (gemData.isDaily && GameMannager.IsThisDayRewarded(gemData.id) == false) {

                int amountOwned = GameMannager.GetAmountDailyPack(gemData.id);

                if (amountOwned > 0) {
                    // Promotion acting at DailyQuest
                    if (gemData.isRewardAtDailyQuest) {
                        DataController.Instance.userController.AddQuantityItem((int)gemData.typeAddDailyQuest, amountOwned);
                    }
                    else {// promotion acting in game
                        addGem += gemData.amountGem * amountOwned;
                        addStamina += gemData.amountStamina * amountOwned;
                    }
                    GameMannager.SetRewardedDay(gemData.id);

                    GameMannager.CheckValidateOfDailyPack(gemData.id, amountOwned, gemData.dailyDay);
                }
            }
        }

        // If nothing was accumulated, e.g. only daily-quest packs paid out, no popup is shown.
        if (addGem == 0 && addStamina == 0) return;

        if (addGem > 0) {
            userData.AddGem(addGem);
        }

        if (addStamina > 0) {
            userData.AddStamina(addStamina);
        }

        // The popup shows both totals even when one of them is zero.
        PopUpManager.instance.ShowComfirm("Daily Pack", string.Format("You received {0} Gems and {1} Staminas", addGem, addStamina));
    }
    public void OnInitialized(object controller, object extensions) {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
        
        // Prices can be filled only once the view items exist; see InitPrice.
        InitPrice();
    }
    public void OnInitializeFailed(object error) {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        // Builds the view items the same way Start does.
        InitViewItem();
    }
    /// <summary>
    /// AddQuantityItem(15, 1) runs on every call, before and regardless of any match. The first
    /// matching entry then grants its gems and stamina and shows a thank-you popup.
    /// </summary>
    public void ProcessPurchase(object args) {
        
        bool done = false;
        DataController.Instance.userController.AddQuantityItem(15, 1);
        for (int i = 0; i < gemDatas.Length; i++) {
            if (String.Equals(gemDatas[i].id, StringComparison.Ordinal.ToString())) {
                GemData gemData = gemDatas[i];
                string id = gemData.id;
                int amountGem = gemData.amountGem;
                int amountStamina = gemData.amountStamina;
                userData.AddGem(amountGem);
                userData.AddStamina(amountStamina);
                
                // Once-only items are flagged in PlayerPrefs so InitViewItem hides them on later
                // runs, and their button is removed right away here.
                if (gemData.isOnlyBuyOnce) {
                    PlayerPrefs.SetInt(string.Format("GetBought{0}", id), 1);
                    inAppView.RemoveElement(i);
                }
                
                // The owned count is read before the new pack is added, so the start day is stored
                // with the old count, e.g. 0 for a first purchase. Marking today as rewarded keeps
                // RewardDailyPack from paying this pack again today.
                if (gemData.isDaily) {
                    int amountOwned = GameMannager.GetAmountDailyPack(id);
                    GameMannager.AddNewDailyPack(id, 1);
                    GameMannager.SetStartDayActiveDailyPack(id, amountOwned);
                    GameMannager.SetRewardedDay(id);
                }

                string message = string.Format("感谢你的购买! 你将得到 : <color=cyan>{0}</color> 水晶和 <color=yellow>{1}</color> 体力", amountGem, amountStamina);
                PopUpManager.instance.ShowComfirm("非常感谢", message);
                PlayerPrefManager.AddQuantity(10, amountGem);
                done = true;
                // Stops at the first matching entry.
                break;
            }
        }
    }
    public void OnPurchaseFailed(object product, object failureReason ) {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log("OnPurchaseFailed: FAIL. Product: PurchaseFailureReason");
    }
}
