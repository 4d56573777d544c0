/*
 * Checks the leaderboard, Facebook and Play Games flows. Submit posts a score for any id in the
 * game's encrypted JSON form, and AddFriend marks an id as a friend, so boards can be built from
 * known rows. Rows flattens a grid so a whole board compares as one string. OpenLeaderboard stores
 * a high score as both the best and the unsubmitted score, then goes through the Facebook prompt
 * to the board.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class SocialTests : SceneTest
	{
		LeaderBoardPanel Board { get { return GUIManager.instance.leaderboardPanel.GetComponent<LeaderBoardPanel>(); } }

		void Submit(string id, string name, int point)
		{
			// The score is sent as a string and the picture is left empty. The serialized body is
			// encrypted and posted as UTF-8 bytes.
			var body = new Dictionary<string, object> { { "id", id }, { "gameId", LeaderBoardManager.instance.gameId }, { "point", point.ToString() },
				{ "userDetail", new Dictionary<string, object> { { "name", name }, { "pic", "" } } } };
			new WWW(LeaderboardServer.SubmitScoreUrl, Encoding.UTF8.GetBytes(CryptoUtil.EncryptData(MiniJSON.Json.Serialize(body))));
		}

		static string Rows(GameObject grid)
		{
			// Each profile becomes name, score and rank separated by spaces, and profiles are
			// joined by commas in child order. An empty grid gives an empty string.
			return string.Join(",", grid.GetComponentsInChildren<LeaderBoardProfile>().Select(p => p.nameLabel.text + " " + p.scoreLabel.text + " " + p.rankLabel.text));
		}

		void OpenLeaderboard(int highScore)
		{
			PlayerPrefs.SetInt("HighScore", highScore);
			PlayerPrefs.SetInt("UnsubmittedHighScore", highScore);
			Accept();
			scene.Click("Leaderboards");
			Assert.True(GUIManager.instance.facebookPopUp.activeSelf);
			scene.Click("ShowLeaderboard");
			// Three frames pass so the rows are in place before the caller reads them.
			scene.Frames(3);
		}

		[Fact]
		public void ServerRanksFriendsGlobalAndWeekly()
		{
			// Only f1 is a friend, so the friends tab ranks Ann above the player's 300 and leaves
			// Stranger out. Only the first word of a name is shown, and Ann's 500 becomes the next
			// friend score.
			Submit("f1", "Ann Lee", 500);
			Submit("f2", "Stranger", 900);
			FacebookSDKManager.AddFriend("f1", "Ann Lee");
			OpenLeaderboard(300);
			Assert.Equal("Ann 500 1,Player 300 2", Rows(Board.friendList_Grid));
			Assert.Equal(500, DataManager.instance.GetNextFriendsScore());
			// Global ranks all three players and empties the friends grid. Weekly lists the same
			// rows and empties the global grid, so only the open tab holds rows.
			scene.Click("globalTab_Tex");
			scene.Frames(3);
			var global = Rows(Board.globalList_Grid);
			Assert.Equal("Stranger 900 1,Ann 500 2,Player 300 3", global);
			Assert.Equal("", Rows(Board.friendList_Grid));
			scene.Click("weeklyTab_Tex");
			Assert.Equal(global, Rows(Board.weeklyList_Grid));
			Assert.Equal("", Rows(Board.globalList_Grid));
		}

		[Fact]
		public void SubmitResetsUnsubmittedHighScore()
		{
			// Opening the board submits the stored 300, which clears the unsubmitted score, and
			// the player alone ranks first.
			OpenLeaderboard(300);
			Assert.Equal(0, DataManager.instance.GetUnsubmittedHighScore());
			Assert.Equal("Player 300 1", Rows(Board.friendList_Grid));
			Assert.True(GUIManager.instance.faceBookRewardsPopup.activeSelf);
			scene.Click("FreeFaceBookRewardOk_btn");
			Assert.False(GUIManager.instance.faceBookRewardsPopup.activeSelf);
		}

		[Fact]
		public void PostedScoreIsOnTheBoardAtTheNextStart()
		{
			// Two starts share one prefs file. The first posts 300 and the second has nothing to
			// post, yet its board still shows 300.
			string folder = Directory.CreateTempSubdirectory().FullName;
			try
			{
				foreach (int unsubmitted in new[] { 300, 0 })
				{
					var start = Host.Scene.Build(Path.Combine(folder, "prefs.json"));
					start.Frames(2);
					PlayerPrefs.SetInt("UnsubmittedHighScore", unsubmitted);
					start.Click("OnClick_Accept");
					start.Click("Leaderboards");
					start.Click("ShowLeaderboard");
					start.Frames(3);
				}
				Assert.Equal("Player 300 1", Rows(Board.friendList_Grid));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void SubmitErrorKeepsUnsubmittedHighScore()
		{
			// Going offline after the prompt makes the submit fail, and the unsubmitted 300 must
			// stay stored.
			PlayerPrefs.SetInt("UnsubmittedHighScore", 300);
			Accept();
			scene.Click("Leaderboards");
			Application.internetReachability = NetworkReachability.NotReachable;
			scene.Click("ShowLeaderboard");
			scene.Frames(3);
			Assert.Equal(300, DataManager.instance.GetUnsubmittedHighScore());
		}

		[Fact]
		public void LeaderboardSignsInMarksOwnRowAndGoesBack()
		{
			// With high score 0, the own row shows a dash as its score, is highlighted and carries
			// the gold medal for first place.
			OpenLeaderboard(0);
			Assert.True(FacebookSDKManager.Instance.IsSessionValid());
			var row = Board.friendList_Grid.GetComponentInChildren<LeaderBoardProfile>();
			Assert.Equal("Player - 1", Rows(Board.friendList_Grid));
			Assert.True(row.highlightedImage.gameObject.activeSelf);
			Assert.Equal("medal_gold", row.medalImage.spriteName);
			scene.Click("BackFromLeaderboard");
			Assert.Equal(GUIState.MainMenu, GUIManager.instance.guiState);
		}

		[Fact]
		public void LeaderboardOfflineShowsNoNetwork()
		{
			Accept();
			Application.internetReachability = NetworkReachability.NotReachable;
			scene.Click("Leaderboards");
			Assert.True(GUIManager.instance.FullyupgradePopup.activeSelf);
			Assert.False(GUIManager.instance.facebookPopUp.activeSelf);
		}

		[Fact]
		public void EndScreenLoginShowsFriendsBoard()
		{
			// Ann is a friend with 500. After a run ends, logging in from the end screen submits
			// the run's score, sets 500 as the next friend score and shows both Ann and the
			// player.
			Submit("f1", "Ann", 500);
			FacebookSDKManager.AddFriend("f1", "Ann");
			Accept();
			scene.Click("PlaceholderTutorial");
			scene.Wait(1);
			scene.Touch("RedProjectile");
			scene.Click("ReviveNo");
			scene.Wait(6);
			scene.Click("FacebookLogin");
			scene.Wait(6);
			Assert.Equal(500, DataManager.instance.GetNextFriendsScore());
			Assert.Equal(0, DataManager.instance.GetUnsubmittedHighScore());
			var shown = scene.Show();
			Assert.Contains("friendName: Ann", shown);
			Assert.Contains("friendName: Player", shown);
		}

		[Fact]
		public void FacebookLoginLogoutInviteAndShare()
		{
			Accept();
			scene.Click("FacebookLogin");
			Assert.True(FacebookSDKManager.Instance.IsSessionValid());
			// Invite, share and native share each print a line, and the lines are checked
			// together. A second FacebookLogin click logs out.
			scene.Click("FacebookInvite");
			scene.Click("facebook");
			scene.Click("OnNativeShare");
			var printed = Printed();
			Assert.Contains("app request sent", printed);
			Assert.Contains("Facebook: shared", printed);
			Assert.Contains("native share", printed);
			scene.Click("FacebookLogin");
			Assert.False(FacebookSDKManager.Instance.IsSessionValid());
		}

		[Fact]
		public void StoreLoginRewardOnceAndLikeReward()
		{
			Accept();
			scene.Click("Store");
			// The first click signs in with no coins, the second sets the claimed flag, and 500
			// coins are seen after the third. The two like clicks together add 1000 more.
			scene.Click("FbLoginbtn");
			Assert.True(FacebookSDKManager.Instance.IsSessionValid());
			Assert.Equal(0, DataManager.instance.GetTotalCoins());
			scene.Click("FbLoginbtn");
			Assert.True(StorePanel.instance.IsFBClaimed());
			scene.Click("FbLoginbtn");
			Assert.Equal(500, DataManager.instance.GetTotalCoins());
			scene.Click("FacebookLike");
			scene.Click("FacebookLike");
			Assert.Equal(1500, DataManager.instance.GetTotalCoins());
		}

		[Fact]
		public void FbTopRunHidesOffline()
		{
			// With login clicked before Accept, the main menu's top-run panel is shown. One frame
			// after going offline it is hidden.
			scene.Click("FacebookLogin");
			Accept();
			var top = GUIManager.instance.mainMenuPanel.GetComponentInChildren<FBTopRunPanel>(true).gameObject;
			Assert.True(top.activeSelf);
			Application.internetReachability = NetworkReachability.NotReachable;
			scene.Frames(1);
			Assert.False(top.activeSelf);
		}

		[Fact]
		public void AchievementsWithFacebookLogin()
		{
			Accept();
			// Agreeing to the Facebook prompt logs in and opens the achievements panel.
			scene.Click("AchievementsFBYes");
			Assert.True(FacebookSDKManager.Instance.IsSessionValid());
			Assert.True(GUIManager.instance.achievementsPanel.activeSelf);
			scene.Click("BackFromAchievements");
			Assert.Equal(GUIState.MainMenu, GUIManager.instance.guiState);
		}

		[Fact]
		public void GpgsPanelSignsInAndClosesWhenSignedOut()
		{
			Accept();
			scene.Click("GPGSPanelOpen");
			Assert.True(GUIManager.instance.gpgsPanel.activeSelf);
			scene.Click("ShowAchievementGPGS");
			Assert.Contains("GPGS: achievements", Printed());
			// A logout made outside the panel closes it within one frame. Signing out from the
			// panel also leaves it closed and returns to the main menu.
			MBSingleton<GPGSManager>.Instance.Logout();
			scene.Frames(1);
			Assert.False(GUIManager.instance.gpgsPanel.activeSelf);
			scene.Click("GPGSPanelOpen");
			scene.Click("GPGSSignOut");
			Assert.False(MBSingleton<GPGSManager>.Instance.IsGPGSLoggedIn());
			Assert.False(GUIManager.instance.gpgsPanel.activeSelf);
			Assert.Equal(GUIState.MainMenu, GUIManager.instance.guiState);
		}
	}
}
