/*
 * Plays runs from the main menu and checks the HUD, score, pause, revive, end screen and restart.
 * Play accepts the agreement, starts a run with PlaceholderTutorial and lets simulated seconds
 * pass. Touching RedProjectile brings up the revive offer, which is how tests end a run. Score
 * reads the HUD label, so comparisons use what the player sees.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class RunTests : SceneTest
	{
		GUIManager Gui { get { return GUIManager.instance; } }

		void Play(float seconds)
		{
			Accept();
			scene.Click("PlaceholderTutorial");
			scene.Wait(seconds);
		}

		/// <summary>
		/// int.Parse throws if the label holds anything but an integer.
		/// </summary>
		int Score()
		{
			return int.Parse(Gui.inGameScore.text);
		}

		[Fact]
		public void PlayHidesTheMenuAndRunsOn()
		{
			Accept();
			scene.Click("ToggleTutorial");
			Assert.True(GameManager.instance.showTutorial);
			scene.Click("PlaceholderTutorial");
			scene.Wait(1);
			Assert.False(Gui.mainMenuPanel.activeSelf);
			Assert.True(Gui.hudPanel.activeSelf);
			// A positive z in the generator's delta shows the track is moving.
			Assert.True(InfiniteObjectGenerator.instance.delta.z > 0);
			int score = Score();
			scene.Wait(1);
			// The score is positive after one second and grows in the next. The distance label is
			// the run distance followed by m.
			Assert.True(Score() > score && score > 0);
			Assert.Equal(DataManager.instance.GetRunOnlyDistance() + "m", Gui.inGameDistance.text);
		}

		[Fact]
		public void ScoreGrowsByTheLevelsMultiplier()
		{
			// Stored level 9 gives a multiplier of 10, as the level-up panel shows X26 for stored
			// 25. Score over distance after two seconds must therefore fall between 10 and 10.3.
			PlayerPrefs.SetInt("ProgressionLevel", 9);
			Play(2);
			Assert.InRange((float)Score() / DataManager.instance.GetRunOnlyDistance(), 10f, 10.3f);
		}

		[Fact]
		public void PlayDoesNothingWhileAPopupIsOn()
		{
			Accept();
			// With the quit popup open, the play click is ignored and no run starts.
			scene.Click("QuitMenuPopUp");
			scene.Click("PlaceholderTutorial");
			Assert.False(GameManager.instance.gameActive);
			Assert.True(Gui.mainMenuPanel.activeSelf);
		}

		[Fact]
		public void HudFollowsPickUpsAndAnnouncesTheLap()
		{
			Play(1);
			// Each pickup shows 1 on the HUD. Twenty-five seconds finish the first lap, which sets
			// the lap count and a notification naming 1 lap.
			scene.Touch("Token");
			scene.Touch("MysteryBox");
			HUDPanel hud = Gui.hudPanel.GetComponent<HUDPanel>();
			Assert.Equal("1", hud.premiumcurrencylabel.text);
			Assert.Equal("1", hud.safeBoxInventorylabel.text);
			scene.Wait(25);
			Assert.Equal("1", LapPercentage.instance.Lapcount.text);
			Assert.Contains("1 lap", Gui.missionNotificationText.text);
		}

		[Fact]
		public void PauseFreezesTheRunAndResumeGoesOn()
		{
			var heard = new List<bool>();
			Play(1);
			// Subscribing after Play records only the pause and resume, giving true then false.
			// The score stays fixed for three paused seconds and rises after Resume.
			GameManager.instance.onPauseGame += heard.Add;
			scene.Click("Pause");
			int score = Score();
			scene.Wait(3);
			Assert.True(Gui.pausePanel.activeSelf);
			Assert.Equal(score, Score());
			scene.Click("Resume");
			scene.Wait(3);
			Assert.False(Gui.pausePanel.activeSelf);
			Assert.True(Score() > score);
			Assert.Equal(new[] { true, false }, heard);
		}

		[Fact]
		public void LeaveAsksFirstThenGoesHome()
		{
			Play(1);
			scene.Click("Pause");
			scene.Click("MainMenuPopUp");
			// Declining the prompt keeps the game paused on the pause panel. Confirming ends the
			// run and returns to the main menu.
			scene.Click("MainmenupopupNo");
			Assert.True(Gui.pausePanel.activeSelf);
			Assert.True(GameManager.instance._gamePaused);
			scene.Click("MainMenuPopUp");
			scene.Click("MainMenuRestart");
			Assert.True(Gui.mainMenuPanel.activeSelf);
			Assert.False(Gui.hudPanel.activeSelf);
			Assert.False(GameManager.instance.gameActive);
		}

		[Fact]
		public void ReviveWithTokensSpendsThemAndRunsOn()
		{
			Play(1);
			// One revive token is enough: reviving spends it, closes the panel and the run moves
			// on.
			DataManager.instance.UpdateReviveCount(1);
			scene.Touch("RedProjectile");
			Assert.True(Gui.revivePanel.activeSelf);
			scene.Click("Revive");
			Assert.Equal(0, DataManager.instance.GetReviveCount());
			Assert.False(Gui.revivePanel.activeSelf);
			Assert.True(GameManager.instance.IsRunMoving());
		}

		[Fact]
		public void ReviveWithoutTokensOffersTheStoreOrAVideo()
		{
			Play(1);
			scene.Touch("RedProjectile");
			// With no tokens, Revive opens a popup and the run stops. The store reached from it
			// returns to the revive panel with the HUD still up, twice in a row, and the video
			// option revives and resumes.
			scene.Click("Revive");
			Assert.True(Gui.revivePopup.activeSelf);
			Assert.False(GameManager.instance.IsRunMoving());
			scene.Click("ReviveYes");
			Assert.True(Gui.storePanel.activeSelf);
			scene.Click("BackFromStore");
			Assert.True(Gui.revivePanel.activeSelf);
			Assert.True(Gui.hudPanel.activeSelf);
			scene.Click("ReviveYes");
			Assert.True(Gui.storePanel.activeSelf);
			scene.Click("BackFromStore");
			Assert.True(Gui.revivePanel.activeSelf);
			scene.Click("ReviveWatchVideo");
			Assert.Contains("Revived by video", Printed());
			Assert.True(GameManager.instance.IsRunMoving());
		}

		[Fact]
		public void StoreOpenedAfterADeclinedReviveGoesBackToTheMenu()
		{
			Play(1);
			scene.Touch("RedProjectile");
			scene.Click("Revive");
			scene.Click("ReviveNo");
			// After declining the revive and going home, the store opened from the popup must
			// return to the main menu. Waiting past reviveDuration then checks that the timer
			// changes neither the coins nor the end screen.
			scene.Click("MainMenu");
			int coins = DataManager.instance.GetTotalCoins();
			scene.Click("PopUpToStoreNaans");
			scene.Click("BackFromStore");
			Assert.True(Gui.mainMenuPanel.activeSelf);
			scene.Wait(GameManager.instance.reviveDuration + 1);
			Assert.Equal(coins, DataManager.instance.GetTotalCoins());
			Assert.False(Gui.endGamePanel.activeSelf);
		}

		[Fact]
		public void ReviveTimerRunningOutEndsTheRun()
		{
			Play(1);
			scene.Touch("RedProjectile");
			// One second past reviveDuration with no choice made, the timer ends the run on the
			// end screen.
			scene.Wait(GameManager.instance.reviveDuration + 1);
			Assert.True(Gui.endGamePanel.activeSelf);
			Assert.False(Gui.revivePanel.activeSelf);
		}

		[Fact]
		public void EndScreenShowsTheRunAndDoublesItsCoins()
		{
			Play(2);
			scene.Touch("Token");
			scene.Touch("JetPack");
			// All the jetpack's flying coins are collected within six seconds, so run coins equal
			// totalCoinGroupsToSpawn times coinsPerGroup.
			int early = DataManager.instance.levelCoins;
			scene.Wait(6);
			int coins = DataManager.instance.levelCoins;
			Assert.True(early < coins);
			Assert.Equal(FlyCoinsManager.instance.totalCoinGroupsToSpawn * FlyCoinsManager.instance.coinsPerGroup, coins);
			scene.Touch("RedProjectile");
			int score = Score();
			scene.Click("ReviveNo");
			EndGamePanel panel = Gui.endGamePanel.GetComponent<EndGamePanel>();
			Assert.True(panel.gameObject.activeSelf);
			Assert.Equal(score.ToString(), Gui.endGameScore.text);
			Assert.Equal(score.ToString(), panel.Player_HighScore.text);
			Assert.Equal(coins.ToString(), Gui.endGameCoins.text);
			Assert.Equal("1", Gui.endGameTokens.text);
			// Single throws unless exactly one player dummy is active, and that dummy must match
			// the selected character.
			Assert.Equal(CharacterManager.instance.CurrentSelChar, panel.playerDummies.Single(d => d.gameObject.activeSelf).characterType);
			// The double-coin button appears after two frames. Doubling sets the end screen coins,
			// the total coins and the current coins label to twice the run's coins, and then hides
			// the button.
			scene.Frames(2);
			Assert.True(panel.DoubleCoin.gameObject.activeSelf);
			scene.Click("DoubleCoinEndGame");
			scene.Wait(2);
			Assert.Equal((2 * coins).ToString(), Gui.endGameCoins.text);
			Assert.Equal(2 * coins, DataManager.instance.GetTotalCoins());
			Assert.Equal((2 * coins).ToString(), panel.CurrentCoins.text);
			Assert.False(panel.DoubleCoin.gameObject.activeSelf);
			// A second run after Restart must offer doubling again.
			scene.Click("Restart");
			scene.Touch("JetPack");
			scene.Wait(6);
			scene.Touch("RedProjectile");
			scene.Click("ReviveNo");
			scene.Frames(2);
			Assert.True(panel.DoubleCoin.gameObject.activeSelf);
		}

		[Fact]
		public void EndScreenShowsTheInterstitialOnItsFirstOpeningOnly()
		{
			Play(1);
			scene.Touch("RedProjectile");
			scene.Click("ReviveNo");
			// The interstitial prints on the end screen's first opening. Coming back from the
			// store must not print it again.
			Assert.Contains("interstitial RESULT_SCREEN", Printed());
			scene.Click("StoreFromEndGameScreen");
			scene.Click("BackFromStore");
			Assert.True(Gui.endGamePanel.activeSelf);
			Assert.DoesNotContain("interstitial RESULT_SCREEN", Printed());
		}

		[Fact]
		public void RestartStartsANewRunFromZero()
		{
			Play(2);
			scene.Touch("RedProjectile");
			scene.Click("ReviveNo");
			int runs = DataManager.instance.RunNumber;
			scene.Click("Restart");
			Assert.True(Gui.hudPanel.activeSelf);
			Assert.Equal("0", Gui.inGameScore.text);
			// Restart shows the HUD at score 0 and raises RunNumber by one, and the score grows
			// again within a second.
			Assert.Equal(runs + 1, DataManager.instance.RunNumber);
			scene.Wait(1);
			Assert.True(Score() > 0);
		}
	}
}
