/*
 * Starts runs with stored consumables (shields, magnets, hover boards, head starts, score boosters
 * and others) and checks how the right panel shows them, that each use spends exactly one, and
 * which power-ups and bike effects turn on and off. Counts are set through DataManager before
 * StartRun, so the run begins already holding them. Further cases cover the free power-up popup,
 * which pauses the game, the free-coins video with and without network, and an upgraded hover
 * board's duration.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ConsumableTests : SceneTest
	{
		static DataManager Data { get { return DataManager.instance; } }
		static PowerUpManager PowerUps { get { return PowerUpManager.instance; } }
		static InGameRightPanel Right { get { return InGameRightPanel.instance; } }

		void StartRun()
		{
			// Accept, the tutorial placeholder click, then two frames; tests that set counts do so
			// before calling this.
			Accept();
			scene.Click("PlaceholderTutorial");
			scene.Frames(2);
		}

		[Fact]
		public void RightPanelShowsOnlyHeldConsumables()
		{
			Data.UpdateShieldCount(2);
			Data.UpdateHoverBoardCount(3);
			StartRun();
			// Held counts (shield 2, hover board 3) are shown, while consumables with none held
			// keep their counters hidden.
			Assert.True(Right.shieldcount.gameObject.activeInHierarchy);
			Assert.Equal("2", Right.shieldcount.text);
			Assert.Equal("3", Right.hoverBoardCount.text);
			Assert.True(Right.hoverBoardButton.activeInHierarchy);
			Assert.False(Right.magnetcount.gameObject.activeInHierarchy);
			Assert.False(Right.doublecoinbtn.gameObject.activeInHierarchy);
		}

		[Fact]
		public void HeadStartAndScoreBoosterStartAndSpendOne()
		{
			Data.UpdateHeadStartCount(2);
			Data.UpdateScoreBoosterCount(1);
			StartRun();
			Assert.True(GUIManager.instance.inGameRightPanel_HeadStart.activeSelf);
			scene.Click("ActivateHeadStart");
			// Head start goes 2 to 1, and once it runs both start offers (head start and score
			// booster) are hidden; the score booster can still be clicked, spending 1 to 0 and
			// setting the score multiplier to 2.
			Assert.Equal(1, Data.GetHeadStartCount());
			Assert.Equal(SpecialPowerUpTypes.HeadStart, PowerUps.activeSpecialPowerUp);
			Assert.False(GUIManager.instance.inGameRightPanel_HeadStart.activeSelf);
			Assert.False(GUIManager.instance.inGameRightPanel_ScoreBooster.activeSelf);
			scene.Click("ActivateScoreBooster");
			Assert.Equal(0, Data.GetScoreBoosterCount());
			Assert.Equal(2f, Data.scoreMult);
		}

		[Fact]
		public void RunnersBikeSwitchesTheBoostersOfItsPowerUps()
		{
			Data.UpdateMegaHeadStartCount(1);
			Data.UpdateHeadStartCount(1);
			StartRun();
			// The runner's bike must be the selected bike, since the effects checked below are the
			// objects on that bike.
			BikeDummy bike = PlayerController.instance.GetBike();
			Assert.Equal(CharacterManager.instance.CurrentSelBike, bike.bikeType);
			scene.Click("ActivateMegaHeadStart");
			Assert.True(bike.megaHeadStartBoosters[0].activeSelf);
			// Picking up the jet pack swaps the mega head start boosters for the drones; a speed
			// boost pickup then lights the speed boosters.
			scene.Touch("JetPack");
			Assert.False(bike.megaHeadStartBoosters[0].activeSelf);
			Assert.True(bike.drones[0].activeSelf);
			scene.Touch("SpeedBoost");
			Assert.True(bike.speedBoosters[0].activeSelf);
			scene.Click("Pause");
			scene.Click("MainMenuPopUp");
			scene.Click("MainMenuRestart");
			// Restarting from the pause menu clears the drones and speed boosters on the same bike
			// object.
			Assert.False(bike.drones[0].activeSelf);
			Assert.False(bike.speedBoosters[0].activeSelf);
			scene.Click("PlaceholderTutorial");
			scene.Click("ActivateHeadStart");
			Assert.True(bike.headStartBoosters[0].activeSelf);
			// One second past headStartDuration is waited, so the head start has surely ended when
			// its boosters are checked.
			scene.Wait(PowerUps.headStartDuration + 1);
			Assert.False(bike.headStartBoosters[0].activeSelf);
		}

		[Fact]
		public void HeadStartWithNoneLeavesTheRun()
		{
			StartRun();
			// With none held, both clicks change nothing: no special power-up starts and both
			// counts stay at 0.
			scene.Click("ActivateHeadStart");
			scene.Click("ActivateMegaHeadStart");
			Assert.Equal(SpecialPowerUpTypes.None, PowerUps.activeSpecialPowerUp);
			Assert.Equal(0, Data.GetHeadStartCount());
			Assert.Equal(0, Data.GetMegaHeadStartCount());
		}

		[Fact]
		public void HoverBoardRunsDownEndsAndRefills()
		{
			Data.UpdateHoverBoardCount(2);
			StartRun();
			scene.Click("ActivateHoverBoard");
			// 2 to 1 on activation; after 5 seconds the fill is near half (0.4 to 0.6), and by 11
			// seconds the board has ended.
			Assert.Equal(1, Data.GetHoverBoardCount());
			Assert.True(PlayerController.instance.IsHoverboardActive);
			scene.Wait(5);
			Assert.InRange(Right.HoverBoard_FillTex.fillAmount, 0.4f, 0.6f);
			scene.Wait(6);
			Assert.Equal(SpecialPowerUpTypes.None, PowerUps.activeSpecialPowerUp);
			Assert.False(PlayerController.instance.IsHoverboardActive);
			// After the board ends the button's collider stays off for a while, and 6 seconds
			// later it is back, so the last board (1 to 0) can be used.
			Assert.False(Right.hoverBoardButton.GetComponent<BoxCollider>().enabled);
			scene.Wait(6);
			Assert.True(Right.hoverBoardButton.GetComponent<BoxCollider>().enabled);
			Assert.True(Right.hoverBoardButton.activeInHierarchy);
			scene.Click("ActivateHoverBoard");
			Assert.Equal(0, Data.GetHoverBoardCount());
		}

		[Fact]
		public void StoredPowerUpsAreUsedOneEach()
		{
			Data.UpdateShieldCount(1);
			Data.UpdateMagnetCount(1);
			Data.UpdateSpeedBoostCount(1);
			Data.UpdateCoinDoublerCount(1);
			StartRun();
			// Each click spends one of the four held items, so the summed counts reach 0, and each
			// turns on its own power-up type in the same order: shield gives Invincibility, magnet
			// CoinMagnet, speed boost SpeedIncrease, double coin DoubleCoin.
			foreach (var click in new[] { "OnClickShield", "OnClickMagnet", "OnClickSpeedBoost", "OnClickDoubleCoin" })
				scene.Click(click);
			Assert.Equal(0, Data.GetShieldCount() + Data.GetMagnetCount() + Data.GetSpeedBoostCount() + Data.GetCoinDoublerCount());
			foreach (var type in new[] { PowerUpTypes.Invincibility, PowerUpTypes.CoinMagnet, PowerUpTypes.SpeedIncrease, PowerUpTypes.DoubleCoin })
				Assert.True(PowerUps.IsPowerUpActive(type));
			Assert.False(Right.shieldbtn.gameObject.activeSelf);
		}

		[Fact]
		public void FreePowerUpChoiceIsGrantedAfterTheVideo()
		{
			GameManager.instance.Free_PowerUp_count = 1;
			Data.UpdateHeadStartCount(1);
			StartRun();
			// With a free power-up owed, the popup opens at run start and the game is paused, and
			// the head start offer stays hidden until a choice is made.
			Assert.True(GUIManager.instance.freePowerUpPopup.activeSelf);
			Assert.True(GameManager.instance._gamePaused);
			Assert.False(GUIManager.instance.inGameRightPanel_HeadStart.activeSelf);
			// Picking the magnet closes the popup, unpauses, turns CoinMagnet on and only then
			// shows the head start offer; Restart afterwards leaves the game unpaused.
			scene.Click("OnClickMagnet_btn");
			Assert.False(GUIManager.instance.freePowerUpPopup.activeSelf);
			Assert.False(GameManager.instance._gamePaused);
			Assert.True(PowerUps.IsPowerUpActive(PowerUpTypes.CoinMagnet));
			Assert.True(GUIManager.instance.inGameRightPanel_HeadStart.activeSelf);
			scene.Click("Restart");
			Assert.False(GameManager.instance._gamePaused);
		}

		[Fact]
		public void DecliningTheFreePowerUpResumesWithTheStartupOffer()
		{
			GameManager.instance.Free_PowerUp_count = 1;
			Data.UpdateHeadStartCount(1);
			StartRun();
			Assert.False(GUIManager.instance.inGameRightPanel_HeadStart.activeSelf);
			// Declining has the same outcome as choosing: unpaused, popup closed, head start offer
			// shown.
			scene.Click("FreePowerUpContinue");
			Assert.False(GameManager.instance._gamePaused);
			Assert.False(GUIManager.instance.freePowerUpPopup.activeSelf);
			Assert.True(GUIManager.instance.inGameRightPanel_HeadStart.activeSelf);
		}

		[Fact]
		public void FreeCoinsVideoRaisesTheCoinsOnlineOnly()
		{
			Accept();
			var coins = GUIManager.instance.mainMenuPanel.GetComponent<HUDPanel>()._coinlabel;
			Assert.Equal("0", coins.text);
			scene.Click("FreeCoins");
			// Online the video adds 250 to the shown coins; offline the total stays at 250 and a
			// popup mentioning "No network" opens instead.
			Assert.Equal("250", coins.text);
			Application.internetReachability = NetworkReachability.NotReachable;
			scene.Click("FreeCoins");
			Assert.Equal(250, Data.GetTotalCoins());
			Assert.True(GUIManager.instance.FullyupgradePopup.activeSelf);
			Assert.Contains("No network", scene.Show());
		}

		[Fact]
		public void UpgradedHoverBoardLastsItsNewDuration()
		{
			Data.adjustTotalCoins(500);
			Data.UpdateHoverBoardCount(1);
			Accept();
			scene.Click("OnClickSpecialPowerUpPanel");
			// The upgrade takes all 500 coins; after it, a hover board starts with 12 seconds
			// left, compared to one decimal place.
			scene.Click("UpgradeSpecialPowerUp");
			Assert.Equal(0, Data.GetTotalCoins());
			scene.Click("BackFromSpecialPowerUpPanel");
			Assert.Equal(GUIState.MainMenu, GUIManager.instance.guiState);
			scene.Click("PlaceholderTutorial");
			scene.Click("ActivateHoverBoard");
			Assert.Equal(12f, PowerUps.specialPowerUpTimeLeft, 1);
		}
	}
}
