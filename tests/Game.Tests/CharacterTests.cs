/*
 * Drives the character screen, the in-run token pickups and the costume shop through the scene's
 * clicks and touches, then checks the panel labels, coins, current selection and saved prefs.
 * Restart saves PlayerPrefs to a temporary file and builds a second scene from it, so unlocks,
 * tokens and selections can be checked across a fresh start. The static accessors re-read each
 * singleton on every use and are never cached, so after Restart they return whatever instances are
 * current then.
 */
using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class CharacterTests : SceneTest
	{
		static CharacterSelectionPanel Panel { get { return MBSingleton<CharacterSelectionPanel>.Instance; } }
		static CharacterManager Characters { get { return CharacterManager.instance; } }
		static StoreViewCustomCharacter Costume { get { return StoreViewCustomCharacter.instance; } }

		/// <summary>
		/// Checks all three labels at once; an empty price is expected where nothing is for sale,
		/// as for the selected character or one marked "Coming soon".
		/// </summary>
		void Shows(string name, string status, string price)
		{
			Assert.Equal(name, Panel.nameLabel.text);
			Assert.Equal(status, Panel.statusLabel.text);
			Assert.Equal(price, Panel.priceLabel.text);
		}

		/// <summary>Saves the prefs and starts the game again from them.</summary>
		static Scene Restart()
		{
			// The Guid gives every call its own file, so no two saves share a path.
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
			try
			{
				// FilePath has to be set before Save so the prefs land in this file, which
				// Scene.Build is then given; two frames run before the new scene is returned.
				PlayerPrefs.FilePath = path;
				PlayerPrefs.Save();
				Scene second = Scene.Build(path);
				second.Frames(2);
				return second;
			}
			finally
			{
				// Runs whether or not Build throws, so nothing after Restart can read the file
				// again.
				File.Delete(path);
			}
		}

		[Fact]
		public void FreshStartHasTheDefaultsAndTheScreenWalksTheCatalogue()
		{
			Accept();
			Assert.Equal(CharacterType.Gopal, Characters.CurrentSelChar);
			Assert.Equal(BikeType.Bike1, Characters.CurrentSelBike);
			scene.Click("CharacterSelection");
			Shows("Gopal", "Selected", "");
			// The catalogue is walked in a loop: right from Gopal gives Madhav, then three lefts
			// go Madhav, Gopal, Lucky (wrapping from the first entry to the last), Warrior Laxman.
			scene.Click("OnClickRightArrow");
			Shows("Madhav", "Locked", "5000");
			Assert.Equal("0/50", Panel.tokensLabel.text);
			scene.Click("OnClickLeftArrow");
			scene.Click("OnClickLeftArrow");
			Shows("Lucky", "Coming soon", "");
			scene.Click("OnClickLeftArrow");
			Shows("Warrior Laxman", "Locked", "$2.99");
			scene.Click("BackFromCharacterSelection");
			Assert.True(GUIManager.instance.mainMenuPanel.activeSelf);
			Assert.False(GUIManager.instance.CharacterSelectionPanel.activeSelf);
		}

		[Fact]
		public void BoughtCharacterStaysUnlockedAndTokensGoToTheLockedOne()
		{
			Accept();
			// 5000 coins is exactly Madhav's shown price of 5000, so buying him leaves 0.
			DataManager.instance.adjustTotalCoins(5000);
			scene.Click("CharacterSelection");
			scene.Click("OnClickRightArrow");
			scene.Click("OnClickKrishna_Warrior_Purchase");
			Assert.Equal(0, DataManager.instance.GetTotalCoins());
			Shows("Madhav", "Selected", "");

			Scene second = Restart();
			Assert.True(Characters.IsCharacterUnlocked(CharacterType.Madhav));
			Assert.Equal(CharacterType.Madhav, Characters.CurrentSelChar);
			Assert.True(GUIManager.instance.mainMenuPanel.activeSelf);
			second.Click("PlaceholderTutorial");
			// One token for the still-locked Laxman1 drops its cost to 9990, 10 under the 10000
			// the screen shows for Laxman.
			second.Touch("CharacterToken");
			Assert.Equal(1, Characters.GetCharacterData(CharacterType.Laxman1).CollectedTokens);
			Assert.Equal(9990, DataManager.instance.getCharacterCost((int)CharacterType.Laxman1));
			second.Touch("RedProjectile");
			second.Click("ReviveNo");
			EndGamePanel end = GUIManager.instance.endGamePanel.GetComponent<EndGamePanel>();
			// The end panel shows dummy 1, not dummy 0, for the run played as Madhav, and that
			// dummy carries Bike1.
			Assert.True(end.playerDummies[1].gameObject.activeSelf);
			Assert.False(end.playerDummies[0].gameObject.activeSelf);
			Assert.Equal(BikeType.Bike1, end.playerDummies[1].currentBike);
		}

		[Fact]
		public void TheFifthCharacterAndBikeKeepTheirUnlockAndTokensAcrossStarts()
		{
			Accept();
			// Lucky and Bike5 are fifth in their lists; their unlock flags and Lucky's 3 tokens
			// must come back after the saved prefs are reloaded.
			Characters.SetCharCollectedTokens(CharacterType.Lucky, 3);
			Characters.SetCharacterUnlocked(CharacterType.Lucky);
			Characters.SetBikeUnlocked(BikeType.Bike5);
			Restart();
			Assert.True(Characters.IsCharacterUnlocked(CharacterType.Lucky));
			Assert.Equal(3, Characters.GetCharacterData(CharacterType.Lucky).CollectedTokens);
			Assert.True(Characters.IsBikeUnlocked(BikeType.Bike5));
		}

		[Fact]
		public void TokensKeepSpawningWhileTheFifthTokenCharacterIsLocked()
		{
			// No Accept here; with Lucky no longer "coming soon" but still locked, token spawning
			// stays on even after Madhav and Laxman1 are unlocked.
			Characters.GetCharacterData(CharacterType.Lucky).comingSoon = false;
			Characters.SetCharacterUnlocked(CharacterType.Madhav);
			Characters.SetCharacterUnlocked(CharacterType.Laxman1);
			Assert.True(Characters.infiniteObjectManager.spawnCharacterTokens);
		}

		[Fact]
		public void TouchReachesTheRunnerOfTheNewCharacter()
		{
			// Madhav is unlocked before Accept; picking him, then touching a token in the run,
			// must raise the revive count to 1.
			Characters.SetCharacterUnlocked(CharacterType.Madhav);
			Accept();
			scene.Click("CharacterSelection");
			scene.Click("OnClickWarrior_Purchase");
			scene.Click("BackFromCharacterSelection");
			scene.Click("PlaceholderTutorial");
			scene.Touch("Token");
			Assert.Equal(1, DataManager.instance.GetReviveCount());
		}

		[Fact]
		public void PurchaseButtonsActOnTheirOwnCharacter()
		{
			Accept();
			scene.Click("CharacterSelection");
			// Called only to drop what was printed so far; the Contains check further down reads
			// what Printed returns then.
			Printed();
			// With 0 coins the coin purchase fails: Laxman stays locked at 10000 and the
			// buy-more-coins popup opens.
			scene.Click("OnClickKrishna_Mighty_Purchase");
			Shows("Laxman", "Locked", "10000");
			Assert.True(GUIManager.instance.buyMoreCoinsPopup.activeSelf);
			scene.Click("DisablePopup");
			scene.Click("OnClickKrishna_Supreme_Purchase");
			// The IAP answer comes only after AnswerDelay, so the test waits that long before
			// checking; the first answer is unpaid and nothing changes, and after AnswerPaid is
			// set the second purchase selects Laxman2.
			scene.Wait(IAPManager.AnswerDelay);
			Assert.Contains("IAP: purchase character_laxman2 answered unpaid", Printed());
			Shows("Warrior Laxman", "Locked", "$2.99");
			IAPManager.AnswerPaid = true;
			scene.Click("OnClickKrishna_Supreme_Purchase");
			scene.Wait(IAPManager.AnswerDelay);
			Assert.Equal(CharacterType.Laxman2, Characters.CurrentSelChar);
			Shows("Warrior Laxman", "Selected", "");
		}

		[Fact]
		public void StoreCharacterBuysOrSelectsTheHighlightedOne()
		{
			Accept();
			scene.Click("CharacterSelection");
			scene.Click("OnClickRightArrow");
			// Trace: at Madhav (5000) with 0 coins the click opens the popup; with 6000 the next
			// click buys him, leaving 1000 and Gopal still selected; a third click only selects
			// Madhav, and the coins stay at 1000.
			scene.Click("Character");
			Assert.True(GUIManager.instance.buyMoreCoinsPopup.activeSelf);
			scene.Click("DisablePopup");
			DataManager.instance.adjustTotalCoins(6000);
			scene.Click("Character");
			Assert.Equal(1000, DataManager.instance.GetTotalCoins());
			Assert.Equal(CharacterType.Gopal, Characters.CurrentSelChar);
			scene.Click("Character");
			Assert.Equal(CharacterType.Madhav, Characters.CurrentSelChar);
			Assert.Equal(1000, DataManager.instance.GetTotalCoins());
		}

		[Fact]
		public void CostumeBoughtIsKeptAndLeavingPutsTheOldOneBack()
		{
			Accept();
			scene.Click("Store");
			scene.Click("StoreClothes");
			scene.Click("ShowShirts");
			scene.Click("ShowShoes");
			// The shirt and shoes picked together cost 800, more than the 0 coins held, so buying
			// opens the popup.
			Assert.Equal("800", Costume.totalCostLabel.text);
			scene.Click("BuyNowInsideShop");
			Assert.True(GUIManager.instance.buyMoreCoinsPopup.activeSelf);
			scene.Click("DisablePopup");
			// Leaving without buying puts the old Shirt_0 back and returns to the main menu.
			scene.Click("RemoveAndExit");
			Assert.Equal("Shirt_0", Costume.shirtSprite.spriteName);
			Assert.True(GUIManager.instance.mainMenuPanel.activeSelf);
			Assert.False(GUIManager.instance.storeClothsPanel.activeSelf);

			DataManager.instance.adjustTotalCoins(1000);
			scene.Click("Store");
			scene.Click("StoreClothes");
			scene.Click("ShowShirts");
			scene.Click("ShowShoes");
			scene.Click("BuyNow");
			// 1000 - 800 = 200; both items are saved as bought under prefs keys with index 1, and
			// on reopening Shirt_1 is worn with an empty total.
			Assert.Equal(200, DataManager.instance.GetTotalCoins());
			Assert.Equal(1, PlayerPrefs.GetInt("ShirtBought_1"));
			Assert.Equal(1, PlayerPrefs.GetInt("ShoesBought_1"));
			Assert.True(GUIManager.instance.mainMenuPanel.activeSelf);
			scene.Click("Store");
			scene.Click("StoreClothes");
			Assert.Equal("Shirt_1", Costume.shirtSprite.spriteName);
			Assert.Equal("", Costume.totalCostLabel.text);
		}
	}
}
