using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RGPlugins.AdMediation;
using RGPlugins.PricingTool;
using UnityEngine.UI;

public class StorePanel : MonoBehaviour
{
	/// <summary>
	/// OnEnable assigns a ClickType to each of these receivers every time the store is enabled, so
	/// any value set in the inspector is replaced.
	/// </summary>
	public GUIClickEventReceiver BackButton,UpgradeButton,IAPButton,PowerUpsButton;
	public GUIClickEventReceiver Upgrade1,Upgrade2,Upgrade3,Upgrade4,Upgrade5;

	/// <summary>
	/// OnEnable sets the StoreEventType on the listeners it uses; AdRemoval and FacebookInvite are
	/// null-checked there, the other listeners it touches are not.
	/// </summary>
	public StoreEventListener BuyHeadStart,BuyMegaHeadStart,BuyRevive,BuyScoreBooster,CurrencyPouch;
	public StoreEventListener FacebookInvite, VideoAd,CurrencyPot,CurrencyBarrel,AdRemoval,CoinPouch,CoinPot,CoinBarrel,MysteryBox,ViewMysteryBoxPrice, FbLoginbtn;

	public UILabel PouchPrice,PotPrice,BarrelPrice,StarterpackPrice,NoAdPrice, CurrentCoins, CurrentPremiumCoins, freeTokensLabel;
	/// <summary>
	/// Pairs one catalogue item with the labels that show it; InitializeIAPItems fills item by a
	/// fixed array position.
	/// </summary>
	[Serializable]
	public struct StoreIAPItem
	{
		public string name;
		public Item item;
		public UILabel offerLabel;
		public UISprite offerImage;
		/// <summary>
		/// Cleared to empty text when the item is not on discount.
		/// </summary>
		public UILabel[] additionalLabels;
		/// <summary>
		/// What each label holds depends on the entry's position; see InitializeIAPItems.
		/// </summary>
		public UILabel[] quantityLabels;
	}

	/// <summary>
	/// Indexed 0 to 9 directly, so it needs at least ten entries in this order: starter pack,
	/// remove ads, three gem packs, free gems, three coin packs, Facebook reward.
	/// </summary>
	[Header("Store IAPs")]
	public StoreIAPItem[] IAPItems;

	/// <summary>
	/// Wraps the array in a class because JsonUtility serializes objects, not a bare array at the
	/// root.
	/// </summary>
	[Serializable]
	public class ItemQuantities
	{
		public string[] quantities;
	}

	/// <summary>
	/// Set in Awake; if more than one StorePanel wakes, the last one assigned wins.
	/// </summary>
	public static StorePanel instance = null;
	public GameObject FbLogin, starterpackobj, Invite_Friends,remove_ads_obj;
	public UIGrid StoreGrid,UpgradeGrid;
	public GameObject UpgradeData5,WatchVideo_Btn;
	public UIScrollView[] storeScrollViews;

	GUIManager guimanager;

	public UITexture Home_Greedy_Texture;

	public UISprite centerSprite;

	public enum eStore
	{
		NONE,
		UPGRADE,
		COINS,
		ONE_TIME_USE
	}

	eStore m_estore = eStore.NONE;
	/// <summary>
	/// The setter always calls ActivatePanel, which does nothing for NONE, so assigning NONE only
	/// records the value.
	/// </summary>
	public eStore _estore
	{
		get
		{
			return m_estore;
		}
		set
		{
			m_estore = value;
			ActivatePanel();
		}
	}

	UISprite upgradesButton,storeButton,singleUseButton;

	/// <summary>
	/// Sprite names that Highlight_ActivatedPanel swaps onto the three tab buttons.
	/// </summary>
	public string unselectedButtonText = "Button_normal";
	public string selectedButtonText = "ButtonoOff";

	/// <summary>
	/// Caches the UISprite of each tab for highlighting; GUIManager.instance must already exist
	/// here because guimanager is used by OnEnable and the panel methods.
	/// </summary>
	void Awake()
	{
		instance = this;
		guimanager = GUIManager.instance;

		upgradesButton = UpgradeButton.GetComponent<UISprite>();
		storeButton = IAPButton.GetComponent<UISprite>();
		singleUseButton = PowerUpsButton.GetComponent<UISprite>();
		ResizeUIButtons();
	}

	void ResizeUIButtons()
	{
		// The ratio is 1 on a 720x1280 portrait screen, giving a width of 386. On a 1080x2340
		// screen it is 720*2340/(1280*1080) = 1.21875, so the width becomes (int)(386/1.21875) =
		// 316 while the height stays 176.
		float CurrentRatio = 720f * Screen.height / (1280f * Screen.width);
		centerSprite.SetDimensions((int)(386 / CurrentRatio), 176);
	}

	void Start()
	{
	}

	/// <summary>
	/// Looks up ten catalogue items by key, writes their amounts into the quantity labels, shows or
	/// hides discount badges, then refreshes store prices. It relies on
	/// GameManager.instance.virtualItems being loaded.
	/// </summary>
	public void InitializeIAPItems()
	{
		// Initialize Store items.
		IAPItems[0].item = GameManager.instance.virtualItems.GetItem("STARTER_PACK");
		IAPItems[1].item = GameManager.instance.virtualItems.GetItem("REMOVE_ADS");
		IAPItems[2].item = GameManager.instance.virtualItems.GetItem("CHEST_OF_GEMS");
		IAPItems[3].item = GameManager.instance.virtualItems.GetItem("HEAP_OF_GEMS");
		IAPItems[4].item = GameManager.instance.virtualItems.GetItem("BUNCH_OF_GEMS");
		IAPItems[5].item = GameManager.instance.virtualItems.GetItem("FREE_GEMS");
		IAPItems[6].item = GameManager.instance.virtualItems.GetItem("CHEST_OF_COINS");
		IAPItems[7].item = GameManager.instance.virtualItems.GetItem("PILE_OF_COINS");
		IAPItems[8].item = GameManager.instance.virtualItems.GetItem("STACK_OF_COINS");
		IAPItems[9].item = GameManager.instance.virtualItems.GetItem("FB_REWARD");

		// Starter pack labels show Price2, Price1 and the Extra_1 text, in that order.
		IAPItems[0].quantityLabels[0].text = IAPItems[0].item.Price2.ToString();
		IAPItems[0].quantityLabels[1].text = IAPItems[0].item.Price1.ToString();
		IAPItems[0].quantityLabels[2].text = IAPItems[0].item.Extra_1;

		// The three gem packs (indices 2 to 4) show Price1 in every quantity label; entries 1 and
		// 5 get no quantity text here.
		for(int i=2;i<5;i++)
		{
			for(int j=0;j<IAPItems[i].quantityLabels.Length;j++)
				IAPItems[i].quantityLabels[j].text = IAPItems[i].item.Price1.ToString();
		}

		for(int i=6;i<9;i++)
		{
			IAPItems[i].quantityLabels[0].text = IAPItems[i].item.Price2.ToString();
			IAPItems[i].quantityLabels[1].text = IAPItems[i].item.Price1.ToString();
		}

		// Same layout as the starter pack. OnClickFbLogin grants these same values: Price2 as
		// coins, Price1 as revives and Extra_1 as head starts.
		IAPItems[9].quantityLabels[0].text = IAPItems[9].item.Price2.ToString();
		IAPItems[9].quantityLabels[1].text = IAPItems[9].item.Price1.ToString();
		IAPItems[9].quantityLabels[2].text = IAPItems[9].item.Extra_1;
		// Setting Special Offer texture & label
		for (int i = 0; i < IAPItems.Length; i++) {
			if (IAPItems [i].offerLabel != null) {
				if (IAPItems [i].item.IsOnDiscount) {
					IAPItems [i].offerLabel.text = IAPItems [i].item.Discount;
					IAPItems [i].offerImage.enabled = true;
				} else {
					IAPItems [i].offerLabel.text = string.Empty;
					IAPItems [i].offerImage.enabled = false;
					for (int j = 0; j < IAPItems [i].additionalLabels.Length; j++) {
						IAPItems [i].additionalLabels [j].text = string.Empty;
					}
				}
			}
		}

		UpdateIAPPrice();

	}
	/// <summary>
	/// Each time the store opens it refreshes the token count and video button, shows the panel for
	/// the stored tab, rebinds every click type, and updates the Facebook and starter pack objects.
	/// </summary>
	void OnEnable()
	{

		if (InGameRightPanel.instance != null)
			InGameRightPanel.instance.ForceDisableHoverBoard();

		freeTokensLabel.text = "x" + GameManager.instance.freeTokens.ToString();

		// The video button shows only when the device is online, a video ad is ready and the
		// remaining store token count is above zero; the three panel methods repeat this same
		// check.
		bool CheckIfVideoExist = AdMediationManager.IsVideoAdAvailable(AdMonetizationVariables.FREE_TOKENS_STORE);

		if (Application.internetReachability == NetworkReachability.NotReachable || !CheckIfVideoExist || GameManager.instance.Free_Tokens_Store_count <= 0)
		{
			WatchVideo_Btn.SetActive(false);
		}
		else
		{
			WatchVideo_Btn.SetActive(true);
		}

		
		// All three panels are hidden first, so at most one is shown after the switch, and NONE
		// leaves all of them hidden. Unlike the panel methods, this path does not highlight a tab.
		guimanager.storeFreeCoinsPanel.SetActive(false);
		guimanager.storePowerUpsPanel.SetActive(false);
		guimanager.storeUpgradesPanel.SetActive(false);

		switch(m_estore)
		{
		case eStore.NONE:
			break;
		case eStore.UPGRADE:
			guimanager.storeUpgradesPanel.SetActive(true);
                FirebaseAnalyticsManager.SharedInstance.SendAnalyticEvent_ShopStage(A_ShopStages.Upgrades);
			break;
		case eStore.COINS:
			guimanager.storeFreeCoinsPanel.SetActive(true);
                FirebaseAnalyticsManager.SharedInstance.SendAnalyticEvent_ShopStage(A_ShopStages.Store);
			break;
		case eStore.ONE_TIME_USE:
			guimanager.storePowerUpsPanel.SetActive(true);
                FirebaseAnalyticsManager.SharedInstance.SendAnalyticEvent_ShopStage(A_ShopStages.Boosters);
			break;
		}

		BackButton.clickType = ClickType.BackFromStore;
		UpgradeButton.clickType = ClickType.StoreUpgrades;
		IAPButton.clickType = ClickType.StoreNaans;
		PowerUpsButton.clickType = ClickType.StorePowerUps;
		Upgrade1.clickType = ClickType.Upgrade1;
		Upgrade2.clickType = ClickType.Upgrade2;
		Upgrade3.clickType = ClickType.Upgrade3;
		Upgrade4.clickType = ClickType.Upgrade4;
		Upgrade5.clickType = ClickType.Upgrade5;

		BuyHeadStart.clickType = StoreEventType.BuyHeadStart;
		BuyMegaHeadStart.clickType = StoreEventType.BuyMegaHeadStart;
		BuyScoreBooster.clickType = StoreEventType.BuyScoreBooster;
		CurrencyPouch.clickType = StoreEventType.BuyPouchOfCurrency;

		CurrencyPot.clickType = StoreEventType.BuyPotOfCurrency;
		CurrencyBarrel.clickType = StoreEventType.BuyBarrelOfCurrency;

		CoinPouch.clickType = StoreEventType.BuyPouchofCoin;

		CoinPot.clickType = StoreEventType.BuyPotofCoin;

		CoinBarrel.clickType = StoreEventType.BuyBarrelofCoin;

		if (AdRemoval != null)
		{
			AdRemoval.clickType = StoreEventType.AdRemoval;
		}


		MysteryBox.clickType = StoreEventType.BuyMysteryBox;
		ViewMysteryBoxPrice.clickType=StoreEventType.ViewMysteryBoxPrice;

		if (FacebookInvite != null) 
		{
			FacebookInvite.clickType = StoreEventType.FacebookInvite;
		}
		FbLoginbtn.clickType = StoreEventType.FacebookLogin;

		UpdateFbButton();
		UpdateStarterPack();

		// Once the reward has been claimed, FbLogin is destroyed rather than hidden, so it is gone
		// for the rest of the session.
		if (PlayerPrefsX.GetBool ("FbClaim") == true) 
		{
			if (FbLogin != null) 
			{
				Destroy (FbLogin);
			}
		}

		// Resets the scroll views after a 0.1 s delay, not in this frame.
		StartCoroutine (ResetStoreScrollViews ());

		var productIds = new string[] {
			"com.ralletec.golmaaljunior.noads"
		};
		Debug.LogError("### Restore Purchase Initiated");
	}

	/// <summary>
	/// Assigning NONE through the property runs ActivatePanel with no effect; the panels are then
	/// hidden so the next open shows none unless a tab is set.
	/// </summary>
	void OnDisable()
	{
		_estore = eStore.NONE;
		guimanager.storeUpgradesPanel.SetActive(false);
		guimanager.storePowerUpsPanel.SetActive(false);
		guimanager.storeFreeCoinsPanel.SetActive(false);
	}

	public void OnGreedyClick()
	{
	}

	/// <summary>
	/// Resets all three tabs to the unselected sprite, then marks obj; obj must carry a UISprite.
	/// </summary>
	internal void Highlight_ActivatedPanel(GameObject obj)
	{
		upgradesButton.spriteName = unselectedButtonText;
		storeButton.spriteName = unselectedButtonText;
		singleUseButton.spriteName = unselectedButtonText;
		obj.GetComponent<UISprite>().spriteName = selectedButtonText;
	}

	/// <summary>
	/// Swaps the first child sprite of each tab to an alternate label set at 200x60; the English
	/// version restores the default sprites and sizes.
	/// </summary>
	void ChangeStoreLabels_Hindi()
	{
		UpgradeButton.gameObject.transform.GetChild(0).GetComponent<UISprite>().spriteName = "label_upgrade 1";
		UpgradeButton.gameObject.transform.GetChild(0).GetComponent<UISprite>().SetDimensions(200,60);

		IAPButton.gameObject.transform.GetChild(0).GetComponent<UISprite>().spriteName = "label_Coins 1";
		IAPButton.gameObject.transform.GetChild(0).GetComponent<UISprite>().SetDimensions(200,60);

		PowerUpsButton.gameObject.transform.GetChild(0).GetComponent<UISprite>().spriteName = "label_powerups 1";
		PowerUpsButton.gameObject.transform.GetChild(0).GetComponent<UISprite>().SetDimensions(200,60);
	}
	void ChangeStoreLabels_English()
	{
		UpgradeButton.gameObject.transform.GetChild(0).GetComponent<UISprite>().spriteName = "label_upgrade";
		UpgradeButton.gameObject.transform.GetChild(0).GetComponent<UISprite>().SetDimensions(154,38);

		IAPButton.gameObject.transform.GetChild(0).GetComponent<UISprite>().spriteName = "label_Coins";
		IAPButton.gameObject.transform.GetChild(0).GetComponent<UISprite>().SetDimensions(154,38);

		PowerUpsButton.gameObject.transform.GetChild(0).GetComponent<UISprite>().spriteName = "label_powerups";
		PowerUpsButton.gameObject.transform.GetChild(0).GetComponent<UISprite>().SetDimensions(185,38);
	}

	/// <summary>
	/// Hides the login object if the reward is claimed or the first login is done; otherwise it
	/// shows the object and sets the button text to "Login". The scroll reset only runs while this
	/// component is active, because StartCoroutine cannot start on an inactive object.
	/// </summary>
	public void UpdateFbButton()
	{
		if (IsFBClaimed ()) {
			if (FbLogin != null) {
				FbLogin.SetActive (false);
			}
			if (this.isActiveAndEnabled) 
			{
				StartCoroutine (ResetStoreScrollViews ());
			}
		} else 
		{
			FbLogin.SetActive (true);
			if (GameManager.instance.FirstFbLoginDone) {
				FbLogin.SetActive (false);
				if (this.isActiveAndEnabled) 
				{
					StartCoroutine (ResetStoreScrollViews ());
				}
			} else 
			{
				FbLoginbtn.transform.GetChild (0).GetComponent<Fix3dTextCS> ().LabelID = "Login";
				FbLoginbtn.transform.GetChild (0).GetComponent<Fix3dTextCS> ().TextFixer ("Login");
			}
		}
	}

	/// <summary>
	/// There are three outcomes. Offline with no valid session shows a no-network popup. Without a
	/// valid session or login it records STORE as the login source and requests the user_friends
	/// permission. Otherwise it grants the Facebook reward and sets the FbClaim flag.
	/// </summary>
	public void OnClickFbLogin()
	{
		if (!GameManager.instance.FirstFbLoginDone) {
			if (Application.internetReachability == NetworkReachability.NotReachable && !FacebookSDKManager.Instance.IsSessionValid ()) {
				GUIManager.instance.ShowFullyUpgradePopup (true);
				GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp> ().m_desc.text = Globals.GetText ("No_Network_Connection");
			} else {
				if (!FacebookSDKManager.Instance.IsSessionValid () || !FacebookSDKManager.isValidLogin) 
				{
					GameManager._FBLoginSource = GameManager.eFacebookLoginSource.STORE;
					FacebookSDKManager.Instance.LoginWithReadPermissions (new List<string>() { "user_friends" });
				} else {
					GUIManager.instance.ShowFullyUpgradePopup (true);
					GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp> ().m_desc.GetComponent<Fix3dTextCS> ().TextFixer ("FacebookRewardsClaimed");
					// Price1 is added as revives and Price2 as coins; Extra_1 must be integer
					// text, or int.Parse throws before the FbClaim flag is saved.
					DataManager.instance.UpdateReviveCount (IAPItems[9].item.Price1);
					DataManager.instance.adjustTotalCoins (IAPItems[9].item.Price2);
					DataManager.instance.UpdateHeadStartCount (int.Parse (IAPItems[9].item.Extra_1));
					// Starts the counter animations, which move the labels toward the new
					// DataManager totals.
					CoinUpdate ();
					TokenUpdate ();
					PlayerPrefsX.SetBool ("FbClaim", true);
					RGAnalyticsManager.SendEvent_LittleSingham("Shop", "FacebookClaim", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Source", "1", "500", DataManager.instance.GetTotalCoins().ToString());
					RGAnalyticsManager.SendEvent_LittleSingham("Shop", "FacebookClaim", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Source", "3", "2", DataManager.instance.GetReviveCount().ToString());
				}
			}
		} else {
			GUIManager.instance.ShowFullyUpgradePopup (true);
			GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp> ().m_desc.GetComponent<Fix3dTextCS> ().TextFixer ("FacebookRewardsClaimed");
			DataManager.instance.UpdateReviveCount (IAPItems[9].item.Price1);
			DataManager.instance.adjustTotalCoins (IAPItems[9].item.Price2);
			DataManager.instance.UpdateHeadStartCount (int.Parse (IAPItems[9].item.Extra_1));
			CoinUpdate ();
			TokenUpdate ();
			PlayerPrefsX.SetBool ("FbClaim", true);
			RGAnalyticsManager.SendEvent_LittleSingham("Shop", "FacebookClaim", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Source", "1", IAPItems[9].item.Price2.ToString(), DataManager.instance.GetTotalCoins().ToString());
			RGAnalyticsManager.SendEvent_LittleSingham("Shop", "FacebookClaim", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Source", "3", IAPItems[9].item.Price1.ToString(), DataManager.instance.GetReviveCount().ToString());
		}
		// Refreshes the button for the new claim or login state and re-enables the grid so it lays
		// itself out again.
		UpdateFbButton();
		StoreGrid.enabled = true;
	}

	/// <summary>
	/// Shows the starter pack offer until the "StarterPack" flag is set to true.
	/// </summary>
	public void UpdateStarterPack()
	{
		if (IsStarterPackPurchased ()) 
		{
			starterpackobj.SetActive (false);
		} else 
		{
			starterpackobj.SetActive (true);
		}
	}

	/// <summary>
	/// Reads the persisted flag that OnClickFbLogin sets after granting the reward.
	/// </summary>
	public bool IsFBClaimed()
	{
		return PlayerPrefsX.GetBool("FbClaim");
	}

	public bool IsStarterPackPurchased()
	{
		return PlayerPrefsX.GetBool("StarterPack");
	}

	/// <summary>
	/// Turns both Facebook objects on or off together, then re-enables the grid with a fixed cell
	/// height of 280.
	/// </summary>
	public void EnableDisableFacebookObjects(bool enable)
	{
		FbLogin.SetActive (enable);
		Invite_Friends.SetActive (enable);
		StoreGrid.enabled = true;
		StoreGrid.cellHeight = 280.0f;
	}

	/// <summary>
	/// Besides switching panels, this tab refreshes the Facebook button and the IAP prices, which
	/// the other two tabs do not.
	/// </summary>
	public void ActiveCoinsPanel()
	{
        FirebaseAnalyticsManager.SharedInstance.SendAnalyticEvent_ShopStage(A_ShopStages.Store);
        guimanager.activateObject (guimanager.storePowerUpsPanel, false);
		guimanager.activateObject (guimanager.storeUpgradesPanel, false);
		guimanager.activateObject (guimanager.storeFreeCoinsPanel, true);
		Highlight_ActivatedPanel(IAPButton.gameObject);

		StartCoroutine (ResetStoreScrollViews ());
		UpdateFbButton();
		UpdateIAPPrice();
		bool CheckIfVideoExist = AdMediationManager.IsVideoAdAvailable(AdMonetizationVariables.FREE_TOKENS_STORE);
        Debug.LogError(GameManager.instance.Free_Tokens_Store_count + " IsVideoAdAvailable>>" + CheckIfVideoExist);
        if (Application.internetReachability == NetworkReachability.NotReachable || !CheckIfVideoExist || GameManager.instance.Free_Tokens_Store_count <= 0)
		{
			WatchVideo_Btn.SetActive(false);
		}
		else
		{
			WatchVideo_Btn.SetActive(true);
		}

        StoreGrid.enabled = true;
	}

	/// <summary>
	/// Fills the five price labels with strings from IAPManager for each product id.
	/// </summary>
	void UpdateIAPPrice()
	{
			PouchPrice.text = IAPManager.instance.GetIAPPrice ("com.ralletec.golmaaljunior.pack1");
			PotPrice.text = IAPManager.instance.GetIAPPrice ("com.ralletec.golmaaljunior.pack2");
			BarrelPrice.text = IAPManager.instance.GetIAPPrice ("com.ralletec.golmaaljunior.pack3");
			StarterpackPrice.text = IAPManager.instance.GetIAPPrice ("com.ralletec.golmaaljunior.starterpack");
			NoAdPrice.text = IAPManager.instance.GetIAPPrice ("com.ralletec.golmaaljunior.noads");
	}

	/// <summary>
	/// Asks UpgradeData to redraw the upgrade levels before the scroll views are reset.
	/// </summary>
	public void ActiveUpgradePanel()
	{
        FirebaseAnalyticsManager.SharedInstance.SendAnalyticEvent_ShopStage(A_ShopStages.Upgrades);
        guimanager.activateObject (guimanager.storeUpgradesPanel, true);
		guimanager.storeFreeCoinsPanel.SetActive (false);
		guimanager.storePowerUpsPanel.SetActive (false);
		Highlight_ActivatedPanel(UpgradeButton.gameObject);
		UpgradeData.instance.ShowUpgradeData();
		StartCoroutine (ResetStoreScrollViews ());

		DisableUpgrade5();
		bool CheckIfVideoExist = AdMediationManager.IsVideoAdAvailable(AdMonetizationVariables.FREE_TOKENS_STORE);
        Debug.LogError(GameManager.instance.Free_Tokens_Store_count + " IsVideoAdAvailable>>" + CheckIfVideoExist);
        if (Application.internetReachability == NetworkReachability.NotReachable || !CheckIfVideoExist || GameManager.instance.Free_Tokens_Store_count <= 0)
		{
			WatchVideo_Btn.SetActive(false);
		}
		else
		{
			WatchVideo_Btn.SetActive(true);
		}

		StoreGrid.enabled=true;
	}
		
	public void ActivateOneTimeUsePanel()
	{
        FirebaseAnalyticsManager.SharedInstance.SendAnalyticEvent_ShopStage(A_ShopStages.Boosters);
        guimanager.activateObject (guimanager.storeUpgradesPanel, false);
		guimanager.activateObject (guimanager.storeFreeCoinsPanel, false);
		guimanager.activateObject (guimanager.storePowerUpsPanel, true);
		Highlight_ActivatedPanel (PowerUpsButton.gameObject);

		{
			bool CheckIfVideoExist = AdMediationManager.IsVideoAdAvailable(AdMonetizationVariables.FREE_TOKENS_STORE);
            Debug.LogError(GameManager.instance.Free_Tokens_Store_count + " IsVideoAdAvailable>>" + CheckIfVideoExist);
            if (Application.internetReachability == NetworkReachability.NotReachable || !CheckIfVideoExist || GameManager.instance.Free_Tokens_Store_count <= 0)
			{
				WatchVideo_Btn.SetActive(false);
			}
			else
			{
				WatchVideo_Btn.SetActive(true);
			}
		}
		StoreGrid.enabled=true;
	}

	/// <summary>
	/// NONE has no case, so the panels are left unchanged.
	/// </summary>
	public void ActivatePanel()
	{
		switch(_estore)
		{
		case eStore.UPGRADE:
			ActiveUpgradePanel();
			break;
		case eStore.COINS:
			ActiveCoinsPanel();
			break;
		case eStore.ONE_TIME_USE:
			ActivateOneTimeUsePanel();
			break;
		}
	}

	public void DisableUpgrade5()
	{
	}

	/// <summary>
	/// Waits 0.1 s, then re-enables the grid and resets every scroll view to its start position.
	/// </summary>
	public IEnumerator ResetStoreScrollViews()
	{
		yield return new WaitForSeconds (0.1f);
		StoreGrid.enabled=true;
		for(int i=0;i<storeScrollViews.Length;i++)
		{
			storeScrollViews [i].ResetPosition ();
		}
	}

	/// <summary>
	/// The coroutine is started by name so StopCoroutine(string) can cancel a running animation
	/// before a new one starts; the two calls must both use the string form.
	/// </summary>
	public void CoinUpdate()
	{
		StopCoroutine ("CoinUpdateAnimation");
		StartCoroutine ("CoinUpdateAnimation");
	}

	/// <summary>
	/// Steps a tenth of the gap every 0.1 s and clamps at the target. For example, from 100 to 1005
	/// the step is 90: after ten ticks the label reads 1000, then the eleventh tick clamps to 1005.
	/// From 100 to 103 the step rounds to 0 and becomes 1, giving three ticks. The label text must
	/// parse as an int.
	/// </summary>
	IEnumerator CoinUpdateAnimation()
	{
		int count = int.Parse (CurrentCoins.text);

		int real = DataManager.instance.GetTotalCoins ();

		int step = (real - count)/10;

		// Forces a step of at least one in the right direction, so a small gap still moves and the
		// loop ends.
		if (step == 0)
			step = real >= count ? 1 : -1;

		if (step > 0) 
		{
			while (count < real) 
			{
				count += step;

				if (count > real)
					count = real;

				CurrentCoins.text = count.ToString ();

				yield return new WaitForSeconds (0.1f);
			}
		} else 
		{
			while (count > real) 
			{
				count += step;

				if (count < real)
					count = real;

				CurrentCoins.text = count.ToString ();

				yield return new WaitForSeconds (0.1f);
			}
		}
	}

	public void TokenUpdate()
	{
		StopCoroutine ("TokenUpdateAnimation");
		StartCoroutine ("TokenUpdateAnimation");
	}

	/// <summary>
	/// Same stepping and clamping as CoinUpdateAnimation, but it tracks the revive count shown in
	/// CurrentPremiumCoins.
	/// </summary>
	IEnumerator TokenUpdateAnimation()
	{
		int count = int.Parse (CurrentPremiumCoins.text);

		int real = DataManager.instance.GetReviveCount ();

		int step = (real - count) / 10; 

		if (step == 0)
			step = real >= count ? 1 : -1;

		if (step > 0) 
		{
			while (count < real) 
			{
				count += step;

				if (count > real)
					count = real;

				CurrentPremiumCoins.text = count.ToString ();

				yield return new WaitForSeconds (0.1f);
			}
		} else 
		{
			while (count > real) 
			{
				count += step;

				if (count < real)
					count = real;

				CurrentPremiumCoins.text = count.ToString ();

				yield return new WaitForSeconds (0.1f);
			}
		}
	}

	/// <summary>
	/// Re-checks the Facebook button state half a second after it is started.
	/// </summary>
	IEnumerator FBLoginCheck()
	{
		yield return new WaitForSeconds (0.5f);
		UpdateFbButton ();
	}

	/// <summary>
	/// When the app regains focus while the login button is active, it schedules a delayed
	/// FbLoginCheck.
	/// </summary>
	void OnApplicationFocus(bool focus)
	{
		if (focus) 
		{
			if (FbLoginbtn.isActiveAndEnabled) 
			{
				Debug.LogError ("StorePauseCheck");
				StartCoroutine (FBLoginCheck ());
			}
		}
	}

	/// <summary>
	/// Unlike the button visibility check, this only requires a network and an available video, not
	/// a remaining token count. The reward decision is passed to GameManager in the callback.
	/// </summary>
	public void WatchAd()
	{
        bool CheckIfVideoExist = AdMediationManager.IsVideoAdAvailable(AdMonetizationVariables.FREE_TOKENS_STORE);

        Debug.LogError(GameManager.instance.Free_Tokens_Store_count + " IsVideoAdAvailable>>" + CheckIfVideoExist);
        if (Application.internetReachability == NetworkReachability.NotReachable || !CheckIfVideoExist)
        {
            Debug.LogError("Cannot Connect");
            GUIManager.instance.ShowFullyUpgradePopup(true);
            GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text = "video not available";
            return;
        }
        FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_Watch_Ad("Rewarded", AdMonetizationVariables.FREE_TOKENS_STORE);
        AdMonetizationVariables.ShowVideoAd(AdMonetizationVariables.FREE_TOKENS_STORE,

        (OnAdRequestResult) =>
        {
            // GameManager is told to grant the reward only when the request succeeded and the
            // result says the reward should be released.
            GameManager.instance.OnIronSourceVideoGratified(AdMonetizationVariables.FREE_TOKENS_STORE, OnAdRequestResult.ShouldReleaseReward && OnAdRequestResult.IsRequestSuccessfull);

        });
    }

    /// <summary>
    /// Logs the starter pack quantity label texts as JSON in the form {"quantities":[...]}, one
    /// string per label.
    /// </summary>
    public void ShowStarterPackJson()
    {
        ItemQuantities itemQuantities = new ItemQuantities();
        itemQuantities.quantities = new string[IAPItems[0].quantityLabels.Length];
		for(int i=0;i<itemQuantities.quantities.Length;i++)
        {
            itemQuantities.quantities[i] = IAPItems[0].quantityLabels[i].text;
        }
        Debug.Log(JsonUtility.ToJson(itemQuantities));
    }

}
