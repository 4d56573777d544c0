/*
 * Checks the reward screens: the timer and festival mystery boxes, the spin wheel, the daily word
 * challenge, the daily strip and the weekly challenge entry. Held sums everything owned and Named
 * totals the amounts a reward label lists. A claim passes when Held rises by exactly that total,
 * whatever random reward was drawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class RewardTests : SceneTest
	{
		static GUIManager Gui { get { return GUIManager.instance; } }

		/// <summary>Coins, tokens, consumables and character tokens held, all together.</summary>
		static int Held()
		{
			// The character loop runs from the value after NONE up to, but not including, MAX, so
			// neither bound is counted.
			DataManager d = DataManager.instance;
			int held = d.GetTotalCoins() + d.GetReviveCount() + d.GetHeadStartCount() + d.GetMegaHeadStartCount() + d.GetScoreBoosterCount()
				+ d.GetShieldCount() + d.GetMagnetCount() + d.GetSpeedBoostCount() + d.GetCoinDoublerCount();
			for (CharacterType t = CharacterType.NONE + 1; t < CharacterType.MAX; t++)
				held += CharacterManager.instance.GetCharacterData(t).CollectedTokens;
			return held;
		}

		/// <summary>The amounts a reward label names, e.g. "174 Coins, 2 Shield" → 176.</summary>
		static int Named(UILabel label)
		{
			// Each part must begin with an integer or int.Parse throws FormatException. An empty
			// label gives one empty part, which also throws.
			return label.text.Split(", ").Sum(r => int.Parse(r.Split(' ')[0]));
		}

		[Fact]
		public void TimerBoxOpensAndGrantsItsReward()
		{
			Accept();
			// Opening the box counts one collected box before the reward is claimed.
			scene.Click("OnClickTimerMysteryBox");
			Assert.True(Gui.mysteryBoxObj.activeSelf);
			Assert.False(Gui.mainMenuPanel.activeSelf);
			Assert.Equal(1, DataManager.instance.GetNumOfMysteryBoxCollected());
			int before = Held();
			scene.Click("OnClickMysteryBox_btn");
			Assert.Equal(before + Named(MysteryBox.instance.rewardLabel), Held());
			Assert.Contains("rewardLabel: " + MysteryBox.instance.rewardLabel.text, scene.Show());
			scene.Click("CloseMysteryBoxReward");
			Assert.Equal(GUIState.MainMenu, Gui.guiState);
			Assert.True(Gui.mainMenuPanel.activeSelf);
		}

		[Fact]
		public void LockedTimerBoxShowsTheWaitPopup()
		{
			Accept();
			scene.Click("OnClickTimerMysteryBox");
			scene.Click("OnClickMysteryBox_btn");
			scene.Click("CloseMysteryBoxReward");
			// After one claim the box is locked and an unlock time is stored. The second opening
			// shows the wait popup and the collected count stays at 1.
			Assert.True(GameManager.GachaLock);
			Assert.True(PlayerPrefs.HasKey("GachaUnlockTime"));
			scene.Click("OnClickTimerMysteryBox");
			Assert.True(Gui.mysteryBoxTimerPopup.activeSelf);
			Assert.Equal(1, DataManager.instance.GetNumOfMysteryBoxCollected());
			scene.Click("mysteryBoxTimerPopupDisable");
			Assert.False(Gui.mysteryBoxTimerPopup.activeSelf);
		}

		[Fact]
		public void FestivalGiftGivesFiveRewards()
		{
			Accept();
			// The festival panel is already up over the main menu right after Accept. Claiming
			// stores the flag, and the box that follows lists five rewards.
			Assert.True(Gui.diwaliRewardsPanel.activeSelf);
			Assert.True(Gui.mainMenuPanel.activeSelf);
			scene.Click("DiwaliRewardClaim");
			Assert.Equal(1, PlayerPrefs.GetInt("DiwaliRewardClaimed"));
			int before = Held();
			scene.Click("OnClickMysteryBox_btn");
			Assert.Equal(5, MysteryBox.instance.rewardLabel.text.Split(", ").Length);
			Assert.Equal(before + Named(MysteryBox.instance.rewardLabel), Held());
			scene.Click("CloseMysteryBoxReward");
			Assert.Equal(GUIState.MainMenu, Gui.guiState);
			Assert.False(Gui.diwaliRewardsPanel.activeSelf);
		}

		[Fact]
		public void SpinWheelLandsGrantsAndGoesBack()
		{
			Accept();
			int before = Held();
			scene.Click("OnClickFreeSpin");
			// Back during the spin must only print a refusal and keep the FreeSpin state. Three
			// seconds let the wheel land, so Held already includes the reward while the panel is
			// open.
			Printed();
			scene.Click("BackFromFreeSpin");
			Assert.Contains("You can not go back", Printed());
			Assert.Equal(GUIState.FreeSpin, Gui.guiState);
			scene.Wait(3);
			FreeSpinPanel spin = FreeSpinPanel.instance;
			Assert.True(spin.rewardPanel.activeSelf);
			Assert.Equal(before + Named(spin.rewardLabel), Held());
			scene.Click("OnClickSpinPanelReward");
			Assert.False(spin.rewardPanel.activeSelf);
			scene.Click("BackFromFreeSpin");
			Assert.Equal(GUIState.MainMenu, Gui.guiState);
			Assert.False(Gui.freeSpinPanel.activeSelf);
		}

		[Fact]
		public void DailyChallengeWordFillsAndPaysOnce()
		{
			Accept();
			// One Letter touch per character fills the word. The label puts spaces between
			// letters, so "ABCD" would read "A B C D".
			string word = DailyChallengeReward.GetActiveWord();
			for (int i = 0; i < word.Length; i++)
				scene.Touch("Letter");
			scene.Click("DailyChallengeClick");
			DailyChallengeReward panel = DailyChallengeReward.instance;
			Assert.True(Gui.DailyChallengePanelObj.activeSelf);
			Assert.Equal(string.Join(" ", word.ToCharArray()), panel.wordLabel.text);
			// The reward is clicked twice, yet coins end at 1000.
			scene.Click("OnDailyChallengeRewardClick");
			scene.Click("OnDailyChallengeRewardClick");
			Assert.Equal(1000, DataManager.instance.GetTotalCoins());
			scene.Click("BackFromDailyChallenge");
			Assert.True(Gui.mainMenuPanel.activeSelf);
		}

		[Fact]
		public void DailyChallengeOfflineShowsNoNetwork()
		{
			Accept();
			Application.internetReachability = NetworkReachability.NotReachable;
			scene.Click("DailyChallengeClick");
			Assert.False(Gui.DailyChallengePanelObj.activeSelf);
			Assert.Contains("No network", scene.Show());
		}

		[Fact]
		public void DailyRewardIsClaimedOnceADay()
		{
			Accept();
			DailyRewardPanel strip = Gui.mainMenuPanel.GetComponentInChildren<DailyRewardPanel>();
			Assert.Equal("Gift Box", strip.day1.m_RewardValue.text);
			Assert.True(Gui.mysteryBoxObj.activeSelf);
			Assert.True(strip.day1.m_Tick.gameObject.activeSelf);
			Assert.True(strip.day2.m_fadeImage.gameObject.activeSelf);
			// The first day's gift box is claimed at start. A stored date other than today plus
			// two frames pays day two: 500 coins, its tick shown and stored day index 1.
			PlayerPrefs.SetString(DailyRewardPanel.KEY_DATE, "yesterday");
			scene.Frames(2);
			Assert.Equal(500, DataManager.instance.GetTotalCoins());
			Assert.True(strip.day2.m_Tick.gameObject.activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt(DailyRewardPanel.KEY_DAY));
			// Setting day three to FINISHED must show its claim button with no frame in between.
			strip.day3.m_PanelStatus = DailyRewardSubPanel.PanelStatus.FINISHED;
			Assert.True(strip.day3.ClaimButton.gameObject.activeSelf);
		}

		[Fact]
		public void WeeklyChallengeNeedsNetworkAndFacebook()
		{
			Accept();
			// Offline, the entry shows the no-network popup. Online, it asks for Facebook first,
			// and ShowLeaderboard plus two seconds opens the weekly panel.
			Application.internetReachability = NetworkReachability.NotReachable;
			scene.Click("WeeklyChallengeFacebookPopup");
			Assert.True(Gui.FullyupgradePopup.activeSelf);
			scene.Click("DisablePopup");
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			scene.Click("WeeklyChallengeFacebookPopup");
			Assert.True(Gui.facebookPopUp.activeSelf);
			scene.Click("ShowLeaderboard");
			scene.Wait(2);
			Assert.Equal(GUIState.WeeklyChallenge, Gui.guiState);
			Assert.True(Gui.weeklyChallengePanel.activeSelf);
			scene.Click("BackFromWeeklyChallenge");
			Assert.Equal(GUIState.MainMenu, Gui.guiState);
		}
	}
}
