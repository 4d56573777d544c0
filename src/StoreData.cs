using UnityEngine;

/// <summary>
/// The store's catalogue: the single-use items sold for coins with their count labels (slots: 0 head
/// start, 1 mega head start, 2 revive, 3 hoverboard, 4 score booster), the store's coin label and the
/// legacy coin-pack products.
/// </summary>
public class StoreData : MonoBehaviour
{
	public static StoreData instance;
	public StorePowerUpData[] powerUpData;
	public StorePowerUpDisplay[] powerUpDisplay;
	public UILabel currentCoins;
	public StoreIAPData[] iapData;
	/// <summary>The iapData entry that the coin-pack popup is buying.</summary>
	public int productIndexForIAP;

	void Awake()
	{
		instance = this;
		IAPManager.OnPurchaseFinished += OnPurchaseFinished;
		if (powerUpData == null || powerUpData.Length == 0)
		{
			powerUpData = new StorePowerUpData[]
			{
				new StorePowerUpData("SPEED MODE", 250),
				new StorePowerUpData("SUPER SPEED MODE", 750),
				new StorePowerUpData("REVIVE", 500),
				new StorePowerUpData("HOVER BOARD", 1000),
				new StorePowerUpData("SCORE BOOSTER", 600)
			};
		}
		if (powerUpDisplay == null || powerUpDisplay.Length == 0)
		{
			powerUpDisplay = new StorePowerUpDisplay[powerUpData.Length];
			for (int i = 0; i < powerUpDisplay.Length; i++)
			{
				powerUpDisplay[i] = new StorePowerUpDisplay();
			}
		}
		// Count labels that the scene did not wire are made here and moved onto the boosters tab in Start.
		for (int i = 0; i < powerUpDisplay.Length; i++)
		{
			if (powerUpDisplay[i].Status == null)
			{
				GameObject go = new GameObject(powerUpData[i].productName + " Count");
				go.transform.SetParent(transform);
				powerUpDisplay[i].Status = go.AddComponent<UILabel>();
			}
		}
		if (iapData == null || iapData.Length == 0)
		{
			iapData = new StoreIAPData[]
			{
				new StoreIAPData("Pouch of Coins", "49"),
				new StoreIAPData("Pot of Coins", "99"),
				new StoreIAPData("Barrel of Coins", "199"),
				new StoreIAPData("Chest of Coins", "399"),
				new StoreIAPData("Coin Doubler", "149")
			};
		}
	}

	void Start()
	{
		// Unwired, the coin label is the store panel's own, the one StorePanel.CoinUpdate counts up from.
		if (currentCoins.transform.parent == transform)
		{
			currentCoins = StorePanel.instance.CurrentCoins;
		}
		for (int i = 0; i < powerUpDisplay.Length; i++)
		{
			if (powerUpDisplay[i].Status.transform.parent == transform)
			{
				powerUpDisplay[i].Status.transform.SetParent(GUIManager.instance.storePowerUpsPanel.transform);
			}
		}
		UpdateDate();
		StorePanel.instance.InitializeIAPItems();
	}

	/// <summary>Writes the coins, the tokens and every single-use item's count on the store's labels.</summary>
	public void UpdateDate()
	{
		DataManager data = DataManager.instance;
		currentCoins.text = data.GetTotalCoins().ToString();
		StorePanel.instance.CurrentPremiumCoins.text = data.GetReviveCount().ToString();
		powerUpDisplay[0].Status.text = data.GetHeadStartCount().ToString();
		powerUpDisplay[1].Status.text = data.GetMegaHeadStartCount().ToString();
		powerUpDisplay[2].Status.text = data.GetReviveCount().ToString();
		powerUpDisplay[3].Status.text = data.GetHoverBoardCount().ToString();
		powerUpDisplay[4].Status.text = data.GetScoreBoosterCount().ToString();
	}

	/// <summary>
	/// Hands a store purchase's answer (product id by its last part) on to the store's grant; paid or not,
	/// the loading panel and the blocker close. Other products are left to their own buyers.
	/// </summary>
	void OnPurchaseFinished(string productId, bool paid)
	{
		StoreEventListener grants = StorePanel.instance.CurrencyPouch;
		StoreEventListener.IAPHandler grant;
		switch (productId.Substring(productId.LastIndexOf('.') + 1))
		{
			case "pack1": grant = grants.OnBuyPouchOfCurrency; break;
			case "pack2": grant = grants.OnBuyPotOfCurrency; break;
			case "pack3": grant = grants.OnBuyBarrelOfCurrency; break;
			case "starterpack": grant = grants.OnBuyStarterpack; break;
			case "noads": grant = grants.OnAdRemoval; break;
			case "coin_pack_1": grant = grants.ConsumeProduct; break;
			default: return;
		}
		GUIManager.instance.ShowLoadingPanel(false);
		GUIManager.instance.EnableBlockerPopup(false);
		if (paid)
		{
			grant();
			// A bought starter pack leaves the store's offer.
			StorePanel.instance.UpdateStarterPack();
		}
	}
}
