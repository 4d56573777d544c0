/*
 * Runs the store's buttons. Each listener has a StoreEventType set in the Inspector, and OnClick
 * switches on it to do one of several things: spend coins on power-ups, trade revive tokens for
 * coins, start real-money purchases through IAPManager, or open Facebook, mystery-box and panel
 * views. Balances live in DataManager, while prices and labels come from StoreData and StorePanel,
 * and the StorePanel counters are redrawn after changes. The OnBuy handlers and OnAdRemoval grant
 * the goods of a finished purchase and run no checks of their own, so they must only follow a
 * successful purchase. NoInternetOnPurchase and OwnedPopup report failures through one shared
 * popup.
 */
using UnityEngine;
using System;
using RGPlugins;
using RGPlugins.Billing;

public class StoreEventListener : MonoBehaviour
{
    /// <summary>
    /// Static, so every listener shares it. It is set true only when the fourth coin-pack popup
    /// opens, and nothing here sets it back.
    /// </summary>
    public static bool isIAPEventLogEnebled;

    /// <summary>
    /// Chosen per button in the Inspector. It alone decides which branch OnClick runs.
    /// </summary>
    public StoreEventType clickType;
    /// <summary>
    /// Cached in Awake from the StoreData singleton. OnClick reads power-up prices, display labels
    /// and IAP product data through it.
    /// </summary>
    private StoreData storeData;
    private bool playSoundEffect = true;
    /// <summary>
    /// Optional. Under RealMoney_Panel it may be stored as the GUIManager callback object and is
    /// then hidden.
    /// </summary>
    public GameObject UpgradePanel = null;
    public GameObject pleaseWaitPanel = null;
    public GameObject DisablePopUp = null;
    /// <summary>
    /// Labels of the two-button confirm dialog. Only Desc_Txt is written here, when PopupCoinPack4
    /// fills in the product name.
    /// </summary>
    [System.Serializable]
    public class PopupText
    {
        public UILabel Desc_Txt;
        public UILabel Yes_Btn_Txt;
        public UILabel No_Btn_Txt;
    }

    [System.Serializable]
    public class OneButtonPopupText
    {
        public UILabel Desc_Txt;
        public UILabel Yes_Btn_Txt;
    }
    public PopupText storeDialogPopup;
    public OneButtonPopupText singleButtonPopup;
    /// <summary>
    /// Filled by ConsumeProduct from the selected product's price text. int.TryParse writes 0 when
    /// that text is not a whole number, so a price like "0.99" leaves 0.
    /// </summary>
    private int amount;
    #region Monobehaviour Methods
    /// <summary>
    /// Runs before any click can arrive, so storeData is set before OnClick indexes it. This needs
    /// StoreData.instance to already be assigned.
    /// </summary>
    public void Awake()
    {
        storeData = StoreData.instance;
    }

    #endregion
    #region IAP Functions

    /// <summary>
    /// Grants 10 revive tokens and redraws the token counter before logging, so the logged balance
    /// includes the new tokens. For example, 5 tokens become 15 and "15" is sent.
    /// </summary>
    public void OnBuyPouchOfCurrency()
    {
        DataManager.instance.UpdateReviveCount(10);
        StorePanel.instance.TokenUpdate();
        RGAnalyticsManager.SendEvent_LittleSingham("Store", "BunchOfTokens", "com.ralletec.golmaaljunior.coinpack1", "Successfull", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Source", "3", "25", DataManager.instance.GetReviveCount().ToString());
    }
    /// <summary>
    /// Same flow as the pouch, with 25 tokens added before the balance is logged.
    /// </summary>
    public void OnBuyPotOfCurrency()
    {
        DataManager.instance.UpdateReviveCount(25);
        StorePanel.instance.TokenUpdate();
        RGAnalyticsManager.SendEvent_LittleSingham("Store", "HeapOfTokens", "com.ralletec.golmaaljunior.coinpack2", "Successfull", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Source", "3", "150", DataManager.instance.GetReviveCount().ToString());
    }
    /// <summary>
    /// Same flow as the pouch, with 100 tokens added before the balance is logged.
    /// </summary>
    public void OnBuyBarrelOfCurrency()
    {
        DataManager.instance.UpdateReviveCount(100);
        StorePanel.instance.TokenUpdate();
        RGAnalyticsManager.SendEvent_LittleSingham("Store", "ChestOfTokens", "com.ralletec.golmaaljunior.coinpack3", "Successfull", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Source", "3", "325", DataManager.instance.GetReviveCount().ToString());
    }

    /// <summary>
    /// Grants 10 revives, 10,000 coins and 10 score boosters in one call and marks
    /// StarterPackPurchased. It then sends one event per item. The coin and token events carry the
    /// balances after the grant; the booster event carries no balance.
    /// </summary>
    public void OnBuyStarterpack()
    {   
        DataManager.instance.UpdateReviveCount(10);
        DataManager.instance.adjustTotalCoins(10000);
        DataManager.instance.UpdateScoreBoosterCount(10);
        DataManager.instance.StarterPackPurchased = true;
        RGAnalyticsManager.SendEvent_LittleSingham("Store", "Starterpack", "COINS", "Successful", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Source", "1", "10000", DataManager.instance.GetTotalCoins().ToString());
        RGAnalyticsManager.SendEvent_LittleSingham("Store", "Starterpack", "TOKENS", "Successful", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Source", "3", "10", DataManager.instance.GetReviveCount().ToString());
        RGAnalyticsManager.SendEvent_LittleSingham("Store", "Starterpack", "SCORE BOOSTER", "Successful", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Source", string.Empty, "10", string.Empty);
    }
    /// <summary>
    /// Closes the IAP dialog and loading panel first, so the no-network text shows alone in the
    /// reused fully-upgrade popup. Every purchase case returns right after calling this, so no
    /// purchase request is made.
    /// </summary>
    public void NoInternetOnPurchase()
    {
        GUIManager.instance.ShowIAPPopup(false);
        GUIManager.instance.ShowLoadingPanel(false);
        GUIManager.instance.ShowFullyUpgradePopup(true);
				GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text=Globals.GetText("No_Network_Connection");
    }
    /// <summary>
    /// Shows the same popup as NoInternetOnPurchase, but the text goes through
    /// Fix3dTextCS.TextFixer with a key rather than being set directly. OnClick calls it when the
    /// ad-removal product is already owned.
    /// </summary>
    public void OwnedPopup()
    {
        GUIManager.instance.ShowIAPPopup(false);
        GUIManager.instance.ShowLoadingPanel(false);
        GUIManager.instance.ShowFullyUpgradePopup(true);
        GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.GetComponent<Fix3dTextCS>().TextFixer("Already_Purchased");
    }
    /// <summary>
    /// Saves the flag as 1 and then rereads it into DataManager's AdRemoval field, so that field
    /// matches what was stored. OnClick treats getAdRemoval() == 1 as already owned.
    /// </summary>
    public void OnAdRemoval()
    {
        DataManager.instance.SetAdRemoval(1);
        DataManager.instance.AdRemoval = DataManager.instance.getAdRemoval();
    }

    #endregion
    public delegate void IAPHandler();
    #region UI Callback functions
    /// <summary>
    /// Button entry point. Cases that end in break reach the press sound at the bottom. Cases that
    /// end in return, and every offline path of the purchase cases, skip the sound.
    /// </summary>
    public void OnClick()
    {
        int cost;
        // Stays true throughout, so each case that reaches the end with break plays the press
        // sound.
        bool playSoundEffect = true;
        switch (clickType)
        {
            case StoreEventType.BuyFortumoCoins:
                // Hands off to the FortumoBilling component on GUIManager's Fortumo object.
                // Nothing is granted or charged here.
                GUIManager.instance.Fortumo.GetComponent<mp.demo.FortumoBilling>().MakePaymentRequest();
                break;
            case StoreEventType.BuyHoverBoards:
                // powerUpData and powerUpDisplay share slot numbers: 0 head start, 1 mega head
                // start, 2 revive, 3 hover board, 4 score booster.
                cost = storeData.powerUpData[3].getCost();
                // Coin-purchase pattern: buy only when the balance covers the price, and an exact
                // match is enough. For example, 300 coins at a price of 300 succeeds and leaves 0;
                // 299 opens the buy-more-coins popup instead.
                if (DataManager.instance.GetTotalCoins() >= cost)
                {
                    // Sent before the deduction, so the balance in this event is the total before
                    // the purchase.
                    RGAnalyticsManager.SendEvent_LittleSingham("Single_Use", "HOVER BOARD", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Sink", "1", cost.ToString(), DataManager.instance.GetTotalCoins().ToString());
                    DataManager.instance.adjustTotalCoins(-cost);
                    // Called next to adjustTotalCoins in every coin purchase in this method, so
                    // the spend is recorded apart from the balance change.
                    DataManager.instance.SpentCoinOnShopping(cost);
                    DataManager.instance.UpdateHoverBoardCount(1);
                    // The saved language picks which branch writes the new power-up count into its
                    // store label.
                    LanguageSelectionType currentSelectedLanguageType = (LanguageSelectionType)DataManager.instance.getLanguage();
                    if (currentSelectedLanguageType.ToString() != LanguageSelectionType.Arabic.ToString())
                    {
                        storeData.powerUpDisplay[3].Status.text = DataManager.instance.GetHoverBoardCount().ToString();                        
                    }
                    else
                    {
                        storeData.powerUpDisplay[3].Status.text = DataManager.instance.GetHoverBoardCount().ToString();
                    }
                    // Redraws the coin counter after the label, so the panel shows the reduced
                    // balance.
                    StorePanel.instance.CoinUpdate();
                }
                else
                {
                    GUIManager.instance.ShowBuyMoreCoinsPopup();
                }
                break;
            case StoreEventType.BuyMegaHeadStart:
                cost = storeData.powerUpData[1].getCost();
                if (DataManager.instance.GetTotalCoins() >= cost)
                {
                    // Sent before the deduction, like the hover-board event, so the balance is the
                    // pre-purchase total.
                    RGAnalyticsManager.SendEvent_LittleSingham("Single_Use", "SUPER SPEED MODE", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Sink", "1", cost.ToString(), DataManager.instance.GetTotalCoins().ToString());
                    DataManager.instance.adjustTotalCoins(-cost);
                    DataManager.instance.SpentCoinOnShopping(cost);
                    DataManager.instance.UpdateMegaHeadStartCount(1);
                    LanguageSelectionType currentSelectedLanguageType = (LanguageSelectionType)DataManager.instance.getLanguage();
                    if (currentSelectedLanguageType.ToString() != LanguageSelectionType.Arabic.ToString())
                    {
                        storeData.powerUpDisplay[1].Status.text = DataManager.instance.GetMegaHeadStartCount().ToString();
                    }
                    else
                    {
                        storeData.powerUpDisplay[1].Status.text = DataManager.instance.GetMegaHeadStartCount().ToString();
                    }
                    StorePanel.instance.CoinUpdate();
                }
                else
                {
                    GUIManager.instance.ShowBuyMoreCoinsPopup();
                }
                break;
            case StoreEventType.BuyHeadStart:
                cost = storeData.powerUpData[0].getCost();
                if (DataManager.instance.GetTotalCoins() >= cost)
                {
                    DataManager.instance.adjustTotalCoins(-cost);
                    DataManager.instance.SpentCoinOnShopping(cost);
                    DataManager.instance.UpdateHeadStartCount(1);
                    LanguageSelectionType currentSelectedLanguageType = (LanguageSelectionType)DataManager.instance.getLanguage();
                    if (currentSelectedLanguageType.ToString() != LanguageSelectionType.Arabic.ToString())
                    {
                        storeData.powerUpDisplay[0].Status.text = DataManager.instance.GetHeadStartCount().ToString();
                    }
                    else
                    {
                        storeData.powerUpDisplay[0].Status.text = DataManager.instance.GetHeadStartCount().ToString();
                    }
                    // Sent after the deduction, unlike the hover-board and mega head start events,
                    // so the balance is the post-purchase total. For example, 1,000 coins at a
                    // price of 200 sends "800".
                    RGAnalyticsManager.SendEvent_LittleSingham("Single_Use", "SPEED MODE", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Sink", "1", cost.ToString(), DataManager.instance.GetTotalCoins().ToString());
					StorePanel.instance.CoinUpdate();
                }
                else
                {
                    GUIManager.instance.ShowBuyMoreCoinsPopup();
                }
                break;

            // Follows the same coin pattern but sends no analytics event.
            case StoreEventType.BuyRevive:
                cost = storeData.powerUpData[2].getCost();
                if (DataManager.instance.GetTotalCoins() >= cost)
                {
                    DataManager.instance.adjustTotalCoins(-cost);
                    DataManager.instance.SpentCoinOnShopping(cost);
                    DataManager.instance.UpdateReviveCount(1);
                    LanguageSelectionType currentSelectedLanguageType = (LanguageSelectionType)DataManager.instance.getLanguage();
                    if (currentSelectedLanguageType.ToString() != LanguageSelectionType.Arabic.ToString())
                    {
                        storeData.powerUpDisplay[2].Status.text = DataManager.instance.GetReviveCount().ToString();
                    }
                    else
                    {
                        storeData.powerUpDisplay[2].Status.text = DataManager.instance.GetReviveCount().ToString();
                    }
                    StorePanel.instance.CoinUpdate();
                }
                else
                {
                    GUIManager.instance.ShowBuyMoreCoinsPopup();
                }
                break;

            case StoreEventType.BuyScoreBooster:
                // The score booster has its own slot, 4, apart from the revive's slot 2.
                cost = storeData.powerUpData[4].getCost();
                if (DataManager.instance.GetTotalCoins() >= cost)
                {
                    // Sent before the deduction, so the balance in this event is the pre-purchase
                    // total.
                    RGAnalyticsManager.SendEvent_LittleSingham("Single_Use", "SCORE BOOSTER", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Sink", "1", cost.ToString(), DataManager.instance.GetTotalCoins().ToString());
                    DataManager.instance.adjustTotalCoins(-cost);
                    DataManager.instance.SpentCoinOnShopping(cost);
                    DataManager.instance.UpdateScoreBoosterCount(1);
                    LanguageSelectionType currentSelectedLanguageType = (LanguageSelectionType)DataManager.instance.getLanguage();
                    if (currentSelectedLanguageType.ToString() != LanguageSelectionType.Arabic.ToString())
                    {
                        storeData.powerUpDisplay[4].Status.text = DataManager.instance.GetScoreBoosterCount().ToString();
                    }
                    else
                    {
                        storeData.powerUpDisplay[4].Status.text = DataManager.instance.GetScoreBoosterCount().ToString();
                    }
                    StorePanel.instance.CoinUpdate();
                }
                else
                {
                    GUIManager.instance.ShowBuyMoreCoinsPopup();
                }
                break;

            case StoreEventType.VideoAd:
                // Only reports a missing connection; when online, nothing happens in this case.
                // Either way, return skips the button sound.
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    GUIManager.instance.ShowFullyUpgradePopup(true);
					GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text=Globals.GetText("No_Network_Connection");
                }
                return;

            case StoreEventType.FacebookInvite:
                // Shows the no-network popup when offline; otherwise sends the Facebook app
                // request. Both paths return without the sound.
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    GUIManager.instance.ShowFullyUpgradePopup(true);
					GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text=Globals.GetText("No_Network_Connection");
                }
                else
                {
                    FacebookSDKManager.Instance.SendAppRequest("Can you beat my score in Golmaal Junior");
                }
                return;

            case StoreEventType.FacebookLike:
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    GUIManager.instance.ShowFullyUpgradePopup(true);
					GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text=Globals.GetText("No_Network_Connection");
                }
                else
                {
                   // The IsFacebookLiked pref, which defaults to 0, makes the 1,000-coin reward
                   // one-time. It is set to 1 before the page opens, so a later tap finds 1 and
                   // does nothing. The button switches to its disabled sprite and its first child
                   // is hidden.
                   if (PlayerPrefs.GetInt("IsFacebookLiked",0) == 0)
                   {
                       PlayerPrefs.SetInt("IsFacebookLiked", 1);
                       GUIManager.instance.facebookLikeUsButton.GetComponent<UISprite>().spriteName="button_facebook_disable";
                       GUIManager.instance.facebookLikeUsButton.transform.GetChild(0).gameObject.SetActive(false);
                       Application.OpenURL("https://www.facebook.com/samplegamepage");
                       DataManager.instance.adjustTotalCoins(1000);
                   }
                }
                return;

            // Coin packs 1 to 3 return at once, with no action and no sound.
            case StoreEventType.PopupCoinPack1:
                return;
            case StoreEventType.PopupCoinPack2:
                return;
            case StoreEventType.PopupCoinPack3:
                return;
            case StoreEventType.PopupCoinPack4:
                // Index 3 selects the fourth iapData product. Its name is passed with the label
                // through Fix3dTextCS.Arabic before being shown in the opened IAP popup.
                storeData.productIndexForIAP = 3;
                isIAPEventLogEnebled = true;
                GUIManager.instance.ShowIAPPopup(true);
                storeDialogPopup.Desc_Txt.text = Fix3dTextCS.Arabic(storeData.iapData[storeData.productIndexForIAP].getProductName(), storeDialogPopup.Desc_Txt);
                break;

#region IAP
            // Real-money pattern: redraw coins, check the network, then hide the buy-more popup,
            // show the loading panel and blocker, and request the purchase as a consumable.
            // Nothing is granted in this method.
            case StoreEventType.BuyPouchOfCurrency:
                StorePanel.instance.CoinUpdate();
                string pouchProductId = "com.ralletec.golmaaljunior.pack1";
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    NoInternetOnPurchase();
                    return;
                }
                else
                {
                    GUIManager.instance.HideBuyMoreCoinsPopup();
                    GUIManager.instance.ShowLoadingPanel(true);
                    // The loading panel and blocker cover the UI while the purchase request is
                    // outstanding.
                    GUIManager.instance.EnableBlockerPopup(true);
                    IAPManager.Instance.PurchaseIAPItem(pouchProductId, RGPurchaseType.InAppConsumable, string.Empty);
                }
                break;

            case StoreEventType.BuyPotOfCurrency:
                StorePanel.instance.CoinUpdate();
                string potProductId = "com.ralletec.golmaaljunior.pack2";
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    NoInternetOnPurchase();
                    return;
                }
                else
                {
                    GUIManager.instance.HideBuyMoreCoinsPopup();
                    GUIManager.instance.ShowLoadingPanel(true);
                    GUIManager.instance.EnableBlockerPopup(true);
                    IAPManager.Instance.PurchaseIAPItem(potProductId, RGPurchaseType.InAppConsumable, string.Empty);
                }
                break;

            case StoreEventType.BuyBarrelOfCurrency:
                StorePanel.instance.CoinUpdate();
                string barrelProductId = "com.ralletec.golmaaljunior.pack3";
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    NoInternetOnPurchase();
                    return;
                }
                else
                {
                    GUIManager.instance.HideBuyMoreCoinsPopup();
                    GUIManager.instance.ShowLoadingPanel(true);
                    GUIManager.instance.EnableBlockerPopup(true);
                    IAPManager.Instance.PurchaseIAPItem(barrelProductId, RGPurchaseType.InAppConsumable, string.Empty);
                }
                break;

            case StoreEventType.BuyStarterpack:
                StorePanel.instance.CoinUpdate();
                string starterPackProductId = "com.ralletec.golmaaljunior.starterpack";
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    NoInternetOnPurchase();
                    return;
                }
                else
                {
                    // Stops the main-menu DisplayStarterPack coroutine by name and hides the offer
                    // before the purchase starts.
                    MainMenuPanel.instance.StopCoroutine("DisplayStarterPack");
                    MainMenuPanel.instance.HideStarterPack();
                    GUIManager.instance.HideBuyMoreCoinsPopup();
                    GUIManager.instance.ShowLoadingPanel(true);
                    GUIManager.instance.EnableBlockerPopup(true);
                    // Requested as a consumable, like the coin packs. OnBuyStarterpack sets
                    // StarterPackPurchased separately.
                    IAPManager.Instance.PurchaseIAPItem(starterPackProductId, RGPurchaseType.InAppConsumable, string.Empty);
                }
                break;
#endregion
            // Reverse trade: revive tokens pay for coins. IAPItems[8] holds the token price in
            // Price1 and the coin amount in Price2. For example, Price1 10 and Price2 5000 with 12
            // tokens leaves 2 tokens and adds 5000 coins.
            case StoreEventType.BuyPouchofCoin:
                cost = StorePanel.instance.IAPItems[8].item.Price1;
                // A token shortfall opens the buy-more-currency popup, not the buy-more-coins one.
                if (DataManager.instance.GetReviveCount() >= cost)
                {
                    DataManager.instance.UpdateReviveCount(-cost);
                    DataManager.instance.adjustTotalCoins(StorePanel.instance.IAPItems[8].item.Price2);
                    RGAnalyticsManager.SendEvent_LittleSingham("Store", "StackOfCoins", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Sink", "3", cost.ToString(), DataManager.instance.GetReviveCount().ToString());
                    RGAnalyticsManager.SendEvent_LittleSingham("Store", "StackOfCoins", string.Empty,string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Source", "1", "5000", DataManager.instance.GetTotalCoins().ToString());
                    StorePanel.instance.CoinUpdate();
                    // Both counters are redrawn because both balances changed.
                    StorePanel.instance.TokenUpdate();
                    GUIManager.instance.ShowFullyUpgradePopup(true);
                    GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.GetComponent<Fix3dTextCS>().TextFixer("Purchase_Successful");
                }
                else
                {
                    GUIManager.instance.ShowBuyMoreCurrencyPopup();
                }
                break;
            case StoreEventType.BuyPotofCoin:
                // Same token-for-coins trade, priced from IAPItems[7].
                cost = StorePanel.instance.IAPItems[7].item.Price1;
                if (DataManager.instance.GetReviveCount() >= cost)
                {
                    DataManager.instance.UpdateReviveCount(-cost);
                    DataManager.instance.adjustTotalCoins(StorePanel.instance.IAPItems[7].item.Price2);
                    RGAnalyticsManager.SendEvent_LittleSingham("Store", "PileOfCoins", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Sink", "3", cost.ToString(), DataManager.instance.GetReviveCount().ToString());
                    RGAnalyticsManager.SendEvent_LittleSingham("Store", "PileOfCoins", string.Empty,string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Source", "1", "12000", DataManager.instance.GetTotalCoins().ToString());
                    StorePanel.instance.CoinUpdate();
                    StorePanel.instance.TokenUpdate();
                    GUIManager.instance.ShowFullyUpgradePopup(true);
                    GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.GetComponent<Fix3dTextCS>().TextFixer("Purchase_Successful");
                }
                else
                {
                    GUIManager.instance.ShowBuyMoreCurrencyPopup();
                }
                break;
            case StoreEventType.BuyBarrelofCoin:
                // Same token-for-coins trade, priced from IAPItems[6].
                cost = StorePanel.instance.IAPItems[6].item.Price1;
                if (DataManager.instance.GetReviveCount() >= cost)
                {
                    DataManager.instance.UpdateReviveCount(-cost);
                    DataManager.instance.adjustTotalCoins(StorePanel.instance.IAPItems[6].item.Price2);
                    RGAnalyticsManager.SendEvent_LittleSingham("Store", "ChestOfCoins", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Sink", "3", cost.ToString(), DataManager.instance.GetReviveCount().ToString());
                    RGAnalyticsManager.SendEvent_LittleSingham("Store", "ChestOfCoins", string.Empty,string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Source", "1", "30000", DataManager.instance.GetTotalCoins().ToString());
                    StorePanel.instance.CoinUpdate();
                    StorePanel.instance.TokenUpdate();
                    GUIManager.instance.ShowFullyUpgradePopup(true);
                    GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.GetComponent<Fix3dTextCS>().TextFixer("Purchase_Successful");
                }
                else
                {
                    GUIManager.instance.ShowBuyMoreCurrencyPopup();
                }
                break;
            case StoreEventType.BuyMysteryBox:
                // A fixed price of 500 coins, not read from StoreData.
                cost = 500;
                if (DataManager.instance.GetTotalCoins() >= cost)
                {
                    DataManager.instance.adjustTotalCoins(-cost);
                    DataManager.instance.SpentCoinOnShopping(cost);
                    // Writes the new balance straight into the StoreData coin label, instead of
                    // calling StorePanel.CoinUpdate.
                    storeData.currentCoins.text = DataManager.instance.GetTotalCoins().ToString();
                    // The two static MysteryBox fields are set around ShowMysteryBoxPanel: the
                    // origin state before it, the chest source after it.
                    MysteryBox.m_transitionfrom = GUIState.Store;
					// Raises the collected-box count; the bought count below is kept separately.
					DataManager.instance.SetNumOfMysteryBoxCollected(DataManager.instance.GetNumOfMysteryBoxCollected() + 1);          
                    GUIManager.instance.ShowMysteryBoxPanel();
					MysteryBox.m_ChestSource = MysteryBox.eChestSource.SHOP_BOX;
					RGAnalyticsManager.SendEvent_LittleSingham("Single_Use", "SafeBox", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Sink", "1", cost.ToString(), DataManager.instance.GetTotalCoins().ToString());
                    FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_Gift_Box_Collected("Store");
                    DataManager.instance.SetBoughtMysteryBoxCount(DataManager.instance.GetBoughtMysteryBoxCount() +1);
                    // The check is >= 100, so UnlockAchievement is called on the hundredth
                    // purchase and on every purchase after it.
                    if (DataManager.instance.GetBoughtMysteryBoxCount() >= 100)
                    {
                      MBSingleton<GPGSManager>.Instance.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER");
                    }
                }
                else
                {
                    GUIManager.instance.ShowBuyMoreCoinsPopup();
                }
                break;
            case StoreEventType.ViewMysteryBoxPrice:
                GUIManager.instance.ShowMysteryBoxRewardPanel();
                RGAnalyticsManager.SendEvent_LittleSingham("Safe_Box", "Click_View", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                break;
            
            case StoreEventType.FacebookLogin:
                StorePanel.instance.OnClickFbLogin();
                break;

            case StoreEventType.None:
                {
                    // Deactivates this button's parent and everything under it, which closes the
                    // panel that holds the button.
                    InfiniteRunnerStarterPackUtility.ActiveRecursively(this.transform.parent, false);
                    break;
                }
            case StoreEventType.RealMoney_Panel:
                {                        
                        GUIManager.instance.CustomizationPopup(false);
                        GUIManager.instance.ShowStoreNaans();
                        GUIManager.instance.HideBuyMoreCoinsPopup();
                        // A visible upgrade panel is stored as GUIManager.CallBack_Object before
                        // it is hidden. An already hidden one is deactivated again without being
                        // stored.
                        if (UpgradePanel != null)
                        {
                            if (UpgradePanel.activeInHierarchy)
                                GUIManager.instance.CallBack_Object = UpgradePanel;
                            InfiniteRunnerStarterPackUtility.ActiveRecursively(UpgradePanel.transform, false);
                        }
                    break;
                }
            case StoreEventType.AdRemoval:
                string noAdsProductId = "com.ralletec.golmaaljunior.noads";
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    NoInternetOnPurchase();
                    return;
                }
                else
                {
                    // A value of 1, written by OnAdRemoval, means the product is owned. In that
                    // case OwnedPopup is shown and return skips both the purchase and the sound.
                    // Otherwise the product is requested as non-consumable.
                    if (DataManager.instance.getAdRemoval() != 1)
                    {
                        GUIManager.instance.HideBuyMoreCoinsPopup();
                        GUIManager.instance.ShowLoadingPanel(true);
                        GUIManager.instance.EnableBlockerPopup(true);
                        Debug.LogError("$$$ AdRemoval Clicked");
                        IAPManager.Instance.PurchaseIAPItem(noAdsProductId, RGPurchaseType.InAppNonConsumable, string.Empty);
                    }
                    else
                    {
                        OwnedPopup();
                        return;
                    }
                }
                break;

            case StoreEventType.RestorePurchase:

                // The array goes to the billing, which answers each owned product like a purchase.
                string[] productIds = { "com.ralletec.golmaaljunior.noads"};
                Debug.LogError("$$$ Restore Purchase Initiated");
                // Unlike the purchase cases, restore runs without a network check, loading panel
                // or blocker.
                IAPManager.Instance.RestorePurchases(productIds);
                RGAnalyticsManager.SendEvent_LittleSingham("Setting", "Restore_Purchase", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                break;
        }

        // Reached only by cases that end in break.
        if (playSoundEffect)
        {
            AudioManager.instance.playSoundEffect(SoundEffects.ButtonPress);
        }
    }
    /// <summary>
    /// Adds a fixed 10,000 coins whatever product is selected, then parses that product's price
    /// into amount. For index 4 it activates the coin doubler in place of the first refresh; the
    /// refresh after the if runs for every index.
    /// </summary>
    public void ConsumeProduct()
    {        

        DataManager.instance.adjustTotalCoins(10000);
        int.TryParse(storeData.iapData[storeData.productIndexForIAP].getPrice(), out amount);
        if (storeData.productIndexForIAP == 4)
        {
            DataManager.instance.SetCoinDoublerActive();
        }
        else
        {
            StorePanel.instance.CoinUpdate();
        }
        StorePanel.instance.CoinUpdate();
    }
#endregion
}
