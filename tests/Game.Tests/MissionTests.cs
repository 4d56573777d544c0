/*
 * Checks the mission list, missions completed during a run, skipping missions for coins, and the
 * star, badge and level-up chain that follows. Results are read from MissionCompletePanel,
 * MissionManager and DataManager.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MissionTests : SceneTest
	{
		static GUIManager Gui { get { return GUIManager.instance; } }

		static MissionCompletePanel Panel { get { return MissionCompletePanel.instance; } }

		[Fact]
		public void MissionsShowAndARunCompletesThem()
		{
			Accept();
			scene.Click("Missions");
			Assert.Equal("Run 200 m in one run", Panel.mission1Label.text);
			Assert.Equal("0/1", Panel.mission3Progress.text);
			scene.Click("BackFromMissions");
			Assert.True(Gui.mainMenuPanel.activeSelf);
			scene.Click("PlaceholderTutorial");
			// The mystery box pickup and fifteen seconds of running complete the first and third
			// active missions, which gives two stars.
			scene.Touch("MysteryBox");
			scene.Wait(15);
			Assert.True(MissionManager.instance.activeMissions[0].IsCompleted());
			Assert.True(MissionManager.instance.activeMissions[2].IsCompleted());
			Assert.StartsWith("Mission complete:", Gui.missionNotificationText.text);
			Assert.Equal(2, DataManager.instance.GetStarCount());
		}

		[Fact]
		public void LevelUpFromTheMenusMissionsAfterARunStaysOffItsResults()
		{
			Accept();
			scene.Click("PlaceholderTutorial");
			scene.Touch("MysteryBox");
			scene.Wait(15);
			scene.Touch("RedProjectile");
			scene.Click("ReviveNo");
			scene.Click("MissionCompletionNextButton");
			scene.Click("MainMenu");
			// The level-up is reached from the main menu after a finished run. It must reopen the
			// missions panel and not that run's end screen.
			DataManager.instance.adjustTotalCoins(500);
			scene.Click("Missions");
			scene.Click("BuyMission2");
			scene.Click("LevelUpCollect");
			Assert.True(Gui.missionCompletedPanel.activeSelf);
			Assert.False(Gui.endGamePanel.activeSelf);
		}

		[Fact]
		public void SkippingAMissionCostsCoins()
		{
			Accept();
			// 600 coins minus the 500 skip cost leaves 100. The skipped mission reads Done and one
			// of three stars is earned.
			DataManager.instance.adjustTotalCoins(600);
			scene.Click("OnClickMission");
			scene.Click("BuyMission1");
			Assert.Equal(100, DataManager.instance.GetTotalCoins());
			Assert.Equal(1, DataManager.instance.GetTotalSkippedMission());
			Assert.Equal("Done", Panel.mission1Progress.text);
			Assert.Equal("1/3", Panel.starsLabel.text);
		}

		[Fact]
		public void SkippingWithTooFewCoinsOpensThePopup()
		{
			Accept();
			// One coin short of 500: the popup opens and neither the coins nor the mission change.
			DataManager.instance.adjustTotalCoins(499);
			scene.Click("OnClickMission");
			scene.Click("BuyMission2");
			Assert.True(Gui.buyMoreCoinsPopup.activeSelf);
			Assert.Equal(499, DataManager.instance.GetTotalCoins());
			Assert.False(MissionManager.instance.activeMissions[1].IsCompleted());
		}

		[Fact]
		public void BadgeThenLevelUpBringsTheNextMissions()
		{
			Accept();
			// With stored level 24 and three stars, Next shows the bronze badge before the
			// level-up. The panel reads 26 while the stored level after collecting is 25, so the
			// labels show the stored level plus one. Collecting also resets the stars to zero.
			PlayerPrefs.SetInt("ProgressionLevel", 24);
			DataManager.instance.UpdateStarCount(3);
			scene.Click("OnClickMission");
			scene.Click("MissionCompletionNextButton");
			Assert.True(Gui.badgeUnlockPanel.activeSelf);
			Assert.True(DataManager.instance.GetBronzebadge());
			scene.Click("BadgeUnlockNext");
			LevelUpPanel levelUp = Gui.levelUpPanel.GetComponent<LevelUpPanel>();
			Assert.True(Gui.levelUpPanel.activeSelf);
			Assert.Equal("26", levelUp._Level.text);
			Assert.Equal("X26", levelUp._ScoreMultiplier.text);
			scene.Click("LevelUpCollect");
			Assert.Equal(25, DataManager.instance.GetProgressionLevel());
			Assert.Equal(2600, DataManager.instance.GetTotalCoins());
			Assert.Equal(0, DataManager.instance.GetStarCount());
			Assert.True(Gui.missionCompletedPanel.activeSelf);
			Assert.Equal("Level 26", Panel.levelLabel.text);
			Assert.Equal("Complete 9 laps", Panel.mission1Label.text);
		}

		[Fact]
		public void FinishingLevel99GivesThePlatinumBadge()
		{
			Accept();
			// Stored level 98, with the three lower badges already held. Collecting raises it to
			// 99, and the next Next must award platinum.
			PlayerPrefs.SetInt("ProgressionLevel", 98);
			DataManager.instance.SetBronzeBadge(true);
			DataManager.instance.SetSilverBadge(true);
			DataManager.instance.SetGoldBadge(true);
			DataManager.instance.UpdateStarCount(3);
			scene.Click("OnClickMission");
			scene.Click("MissionCompletionNextButton");
			scene.Click("LevelUpCollect");
			Assert.Equal(99, DataManager.instance.GetProgressionLevel());
			scene.Click("MissionCompletionNextButton");
			Assert.True(Gui.badgeUnlockPanel.activeSelf);
			Assert.True(DataManager.instance.GetPlatinumbadge());
		}
	}
}
