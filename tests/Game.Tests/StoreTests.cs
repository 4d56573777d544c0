/*
 * Checks store tabs, coin purchases of power-ups, boxes and upgrades, and the in-app purchase
 * flow. A purchase is answered paid or unpaid according to IAPManager.AnswerPaid, and tests wait
 * AnswerDelay seconds before checking the result. OpenStore writes the coin total straight into
 * PlayerPrefs, so each test starts from a known balance.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StoreTests : SceneTest
	{
		GUIManager Gui { get { return GUIManager.instance; } }
		DataManager Data { get { return DataManager.instance; } }

		void OpenStore(int coins, string tab)
		{
			Accept();
			PlayerPrefs.SetInt("TotalCoins", coins);
			scene.Click("Store");
			scene.Click(tab);
		}

		[Fact]
		public void TabsSwitchAndBackReturnsToTheOpener()
		{
			Accept();
			scene.Click("RealMoneyPurchase");
			// Each tab click hides the previous tab, and back returns to the main menu.
			Assert.True(Gui.storeFreeCoinsPanel.activeInHierarchy);
			scene.Click("StorePowerUps");
			Assert.True(Gui.storePowerUpsPanel.activeInHierarchy);
			Assert.False(Gui.storeFreeCoinsPanel.activeSelf);
			scene.Click("StoreUpgrades");
			Assert.True(Gui.storeUpgradesPanel.activeInHierarchy);
			scene.Click("BackFromStore");
			Assert.False(Gui.storePanel.activeSelf);
			Assert.True(Gui.mainMenuPanel.activeInHierarchy);
		}

		[Fact]
		public void BuyingAHeadStartSpendsItsCost()
		{
			// 1000 minus 750 puts a head start at 250 coins. It shows as 1 in the first power-up
			// slot.
			OpenStore(1000, "StorePowerUps");
			scene.Click("BuyHeadStart");
			scene.Wait(1.5f);
			Assert.Equal(750, Data.GetTotalCoins());
			Assert.Equal(1, Data.GetHeadStartCount());
			Assert.Equal("1", StoreData.instance.powerUpDisplay[0].Status.text);
			Assert.Equal("750", StorePanel.instance.CurrentCoins.text);
		}

		[Fact]
		public void TooFewCoinsOpensTheBuyMoreCoinsPopup()
		{
			OpenStore(0, "StorePowerUps");
			scene.Click("BuyHeadStart");
			Assert.True(Gui.buyMoreCoinsPopup.activeInHierarchy);
			Assert.Equal(0, Data.GetTotalCoins());
			Assert.Equal(0, Data.GetHeadStartCount());
		}

		[Fact]
		public void TheScoreBoosterHasItsOwnSlot()
		{
			OpenStore(1000, "StorePowerUps");
			// 1000 minus 400 puts the score booster at 600. Its count shows in slot 4 while slot 2
			// stays at 0.
			scene.Click("BuyScoreBooster");
			Assert.Equal(400, Data.GetTotalCoins());
			Assert.Equal("1", StoreData.instance.powerUpDisplay[4].Status.text);
			Assert.Equal("0", StoreData.instance.powerUpDisplay[2].Status.text);
		}

		[Fact]
		public void BoxesTokensAndUpgrades()
		{
			OpenStore(1000, "StoreNaans");
			// Five revive tokens trade for 5000 coins, taking 1000 to 6000, and the mystery box
			// then costs 500. Magnet at stored level 4 with 8000 coins rises to level 5 for all
			// 8000, and its duration becomes 16.
			Data.UpdateReviveCount(5);
			scene.Click("BuyPouchofCoin");
			Assert.Equal(0, Data.GetReviveCount());
			Assert.Equal(6000, Data.GetTotalCoins());
			Assert.Equal("Purchase successful!", Gui.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text);
			scene.Click("DisablePopup");
			scene.Click("BuyMysteryBox");
			Assert.Equal(5500, Data.GetTotalCoins());
			Assert.True(Gui.mysteryBoxObj.activeInHierarchy);
			Assert.Equal(1, Data.GetBoughtMysteryBoxCount());
			scene.Click("CloseMysteryBoxReward");
			scene.Click("ViewMysteryBoxPrice");
			Assert.True(Gui.mysteryBoxRewardPanel.activeInHierarchy);
			PlayerPrefs.SetInt("UpgradeLevel_Magnet", 4);
			PlayerPrefs.SetInt("TotalCoins", 8000);
			scene.Click("Upgrade1");
			Assert.Equal(0, Data.GetTotalCoins());
			Assert.Equal(5, UpgradeData.instance.upgradeDataItem[0].getUpgradelevel());
			Assert.Equal(16f, UpgradeData.instance.upgradeDataItem[0].getDuration());
			Assert.Equal("Fully upgraded!", Gui.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text);
		}

		[Fact]
		public void TheUpgradesScreenShowsTheRowsAndTheCoins()
		{
			Accept();
			// Buying the first Shield level takes 1200 down to 700, a cost of 500. The row then
			// shows 1/5 and the next cost, 1000.
			PlayerPrefs.SetInt("TotalCoins", 1200);
			scene.Click("Upgrades");
			scene.Click("Upgrade2");
			string shown = scene.Show();
			Assert.Contains("Upgrade2Level: Shield 1/5", shown);
			Assert.Contains("Upgrade2Cost: 1000", shown);
			Assert.Contains("Upgrade5Cost: 750", shown);
			Assert.Contains("coinsLabel: 700", shown);
		}

		[Fact]
		public void AnUnpaidPurchaseGrantsNothingAndUnblocks()
		{
			OpenStore(0, "StoreNaans");
			// Loading stays up until the answer. An unpaid answer grants nothing and clears
			// loading, the blocker popup and the static blocker flag. Restore with nothing owned
			// prints not owned.
			scene.Click("BuyPouchOfCurrency");
			Assert.True(Gui.loadingPanel.activeSelf);
			scene.Wait(IAPManager.AnswerDelay);
			Assert.Contains("answered unpaid", Printed());
			Assert.False(Gui.loadingPanel.activeSelf);
			Assert.False(Gui.blockerPopup.activeSelf);
			Assert.False(GUIClickEventReceiver.enableGameBlockerPopup);
			Assert.Equal(0, Data.GetReviveCount());
			scene.Click("RestorePurchase");
			Assert.Contains("not owned", Printed());
			Assert.Equal(0, Data.getAdRemoval());
		}

		[Fact]
		public void PaidPurchasesReachTheirGrants()
		{
			OpenStore(0, "StoreNaans");
			// Each purchase waits out AnswerDelay before the next click, and together they give 10
			// revive tokens, ad removal and 10000 coins. After the ad removal key is deleted,
			// restore brings it back.
			IAPManager.AnswerPaid = true;
			foreach (var click in new[] { "BuyPouchOfCurrency", "AdRemoval", "PopupCoinPack4", "BuyCoinPack1" })
			{
				scene.Click(click);
				scene.Wait(IAPManager.AnswerDelay);
			}
			Assert.Equal(10, Data.GetReviveCount());
			Assert.Equal(1, Data.getAdRemoval());
			Assert.Equal(10000, Data.GetTotalCoins());
			Assert.False(Gui.loadingPanel.activeSelf);
			scene.Click("AdRemoval");
			Assert.Equal(Globals.GetText("Already_Purchased"), Gui.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text);
			PlayerPrefs.DeleteKey("AdRemoval");
			scene.Click("RestorePurchase");
			Assert.Equal(1, Data.getAdRemoval());
		}

		[Fact]
		public void TheStarterPackOfferLeavesOnceBought()
		{
			// The offer is hidden while StarterPackPurchased is set and shown once it is cleared.
			// A paid pack adds 10000 coins and hides the offer.
			GameObject offer = StorePanel.instance.starterpackobj;
			Data.StarterPackPurchased = true;
			OpenStore(0, "StoreNaans");
			Assert.False(offer.activeSelf);
			scene.Click("BackFromStore");
			Data.StarterPackPurchased = false;
			scene.Click("Store");
			Assert.True(offer.activeSelf);
			IAPManager.AnswerPaid = true;
			scene.Click("BuyStarterpack");
			scene.Wait(IAPManager.AnswerDelay);
			Assert.Equal(10000, Data.GetTotalCoins());
			Assert.False(offer.activeSelf);
		}

		[Fact]
		public void OfflinePurchasesShowTheNoNetworkPopup()
		{
			OpenStore(0, "StoreNaans");
			// Offline, the click shows the no-network text and prints no IAP line. The finally
			// block sets reachability back to a local network.
			Application.internetReachability = NetworkReachability.NotReachable;
			try
			{
				scene.Click("BuyStarterpack");
				Assert.DoesNotContain("IAP:", Printed());
				Assert.Equal(Globals.GetText("No_Network_Connection"), Gui.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text);
			}
			finally
			{
				Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			}
		}

		[Fact]
		public void VideoTokensAndTheCatalogue()
		{
			OpenStore(0, "StoreNaans");
			// Catalogue item 8 shows 5000 as its first quantity. Click must return true for the
			// video button, and after one second it has given 2 revive tokens.
			Assert.Equal("5000", StorePanel.instance.IAPItems[8].quantityLabels[0].text);
			Assert.Equal("$0.99", StorePanel.instance.PouchPrice.text);
			Assert.True(scene.Click("WatchVideo_Btn"));
			scene.Wait(1f);
			Assert.Equal(2, Data.GetReviveCount());
			Assert.Equal("2", StorePanel.instance.CurrentPremiumCoins.text);
		}
	}
}
