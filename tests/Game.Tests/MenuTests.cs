/*
 * Drives the menu screens of a built scene through named clicks and checks which panels are
 * active, what the scene shows and what it printed. Most tests call Accept first so the main menu
 * can be reached. The legal test builds more scenes over a temporary file to check what carries
 * over to the next start. Network reachability is set directly on Application to reach the offline
 * branches.
 */
using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MenuTests : SceneTest
	{
		/// <summary>
		/// Read again on each access, so it follows the scene built last, including the scenes
		/// rebuilt in the legal test.
		/// </summary>
		static GUIManager Gui { get { return GUIManager.instance; } }

		[Fact]
		public void LegalDocumentsOpenCloseAndTheNextStartSkipsTheScreen()
		{
			// This part runs before Accept, while the agreement screen is still up, so the privacy
			// page and the terms link are used from that screen.
			scene.Click("OnClick_Privacy");
			Assert.Contains("PRIVACY POLICY", scene.Show());
			scene.Click("OnClick_EulaOkBtn");
			Assert.False(PopUp_Eula.instance.gameObject.activeSelf);
			scene.Click("OnClick_EulaMenuBack");
			scene.Click("OnClick_TermsHyperlink");
			string printed = Printed();
			Assert.Contains("Back Key functionality disabled", printed);
			Assert.Contains("OpenURL: https://www.publisher.example/terms-conditions", printed);

			// The GUID name keeps this file apart from every other run, and the finally block
			// deletes it even when an assertion fails.
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
			try
			{
				var first = Scene.Build(path);
				first.Frames(2);
				first.Click("OnClick_Accept");
				// Saving writes the acceptance into the file. The second build over the same path
				// must therefore open straight on the main menu, with the agreement screen
				// inactive.
				PlayerPrefs.Save();
				Scene.Build(path).Frames(2);
				Assert.True(Gui.mainMenuPanel.activeInHierarchy);
				Assert.False(LegalAgreementManager.instance.gameObject.activeInHierarchy);
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void SettingsSwitchesAreKeptAndHeard()
		{
			Accept();
			scene.Click("Settings");
			Assert.Contains("musicState: ON", scene.Show());
			scene.Click("MusicSwitch");
			scene.Click("SFXSwitch");
			Assert.Contains("musicState: OFF", scene.Show());
			// Called only to take the output so far, so the check after the back click sees just
			// what that click printed.
			Printed();
			scene.Click("BackFromSettings");
			Assert.DoesNotContain("ButtonBack", Printed());
			Assert.True(Gui.mainMenuPanel.activeSelf);
			Assert.False(Gui.settingsPanel.activeSelf);
			Assert.False(DataManager.instance.getMusicState());
			Assert.False(AudioManager.instance.musicSource.enabled);
			// Turning the environment object off and on again checks that coming back active does
			// not re-enable its AudioSource while music is stored as off.
			var environment = scene.World.transform.Find("EnvironmentAudio").gameObject;
			environment.SetActive(false);
			environment.SetActive(true);
			Assert.False(environment.GetComponent<AudioSource>().enabled);
		}

		[Fact]
		public void SettingsFromAPausedRunReturnToThePauseMenu()
		{
			Accept();
			// One second of running makes the game active before pausing. The settings back button
			// must then return to the pause panel, with the run still active.
			scene.Click("PlaceholderTutorial");
			scene.Wait(1);
			scene.Click("Pause");
			scene.Click("Pause_Settings");
			Assert.True(Gui.settingsPanel.activeSelf);
			scene.Click("BackFromSettings");
			Assert.False(Gui.settingsPanel.activeSelf);
			Assert.True(Gui.pausePanel.activeInHierarchy);
			Assert.True(GameManager.instance.isGameActive());
		}

		[Fact]
		public void AboutCreditsStatsAndLeftPanelOpenAndGoBack()
		{
			Accept();
			scene.Click("About");
			Assert.True(Gui.AboutUsPanel.activeSelf);
			scene.Click("Credits");
			Assert.True(Gui.creditsPanel.activeSelf);
			// The credits link prints an OpenURL line. Back from About returns to the main menu
			// and leaves credits closed.
			scene.Click("MYSIncreditsClicked");
			Assert.Contains("OpenURL: http://www.credits.example", Printed());
			scene.Click("BackFromAbout");
			Assert.True(Gui.mainMenuPanel.activeSelf);
			Assert.False(Gui.creditsPanel.activeSelf);
			scene.Click("Stats");
			Assert.True(Gui.statsPanel.activeSelf);
			scene.Click("BackFromProfile");
			Assert.False(Gui.statsPanel.activeSelf);
			scene.Click("MainMemuLeft");
			Assert.True(Gui.mainMenuLeftPanel.activeSelf);
			scene.Click("BackFromMainMenuLeft");
			Assert.False(Gui.mainMenuLeftPanel.activeSelf);
			Assert.True(Gui.mainMenuPanel.activeSelf);
		}

		[Fact]
		public void RatingIsKeptAndGoesOnToTheEndScreen()
		{
			Accept();
			// The popup is opened directly through GUIManager. Closing it with its back button
			// must leave the rate status false.
			Gui.ShowRateusPopup(true);
			scene.Click("BackFromRateUsPanel");
			Assert.False(Gui.RateusPanel.activeSelf);
			Assert.False(DataManager.instance.GetRatePanelStatus());
			Gui.ShowRateusPopup(true);
			Printed();
			// Output was taken just before, so the market URL checked comes from this click.
			// Rating stores the status, closes the popup and moves on to the end screen.
			scene.Click("RateUs");
			Assert.Contains("OpenURL: market://details", Printed());
			Assert.True(DataManager.instance.GetRatePanelStatus());
			Assert.False(Gui.RateusPanel.activeSelf);
			Assert.True(Gui.endGamePanel.activeSelf);
		}

		[Fact]
		public void FeedbackThanksOnlineAndReportsOffline()
		{
			Accept();
			scene.Click("Feedback");
			Assert.True(Gui.feedbackTextPopup.activeSelf);
			scene.Click("Feedback_Text_ok");
			Assert.False(Gui.feedbackTextPopup.activeSelf);
			Assert.Contains("Feedback_Conf_Text: Thank you for your feedback!", scene.Show());
			scene.Click("FeedbackConf_No");
			Assert.False(Gui.feedbackConfirmationPopup.activeSelf);
			// Offline, the same ok click must show the network error text instead of the thanks.
			Application.internetReachability = NetworkReachability.NotReachable;
			scene.Click("Feedback");
			scene.Click("Feedback_Text_ok");
			Assert.Contains("Feedback_Conf_Text: Unable to connect to network", scene.Show());
		}

		[Fact]
		public void QuitBackKeyPermissionAndInternetCheck()
		{
			Accept();
			// Output is taken first, so the interstitial line checked next is the one printed by
			// opening the quit popup.
			Printed();
			scene.Click("QuitMenuPopUp");
			Assert.Contains("interstitial EXIT", Printed());
			Assert.True(Gui.quitPopup.activeSelf);
			scene.Click("DisablePopup");
			Assert.False(Gui.quitPopup.activeSelf);
			// Quit, the back key and the permission answer are clicked in a row. Their printed
			// lines and the settings flag are then checked from one Printed call.
			scene.Click("QuitGame");
			scene.Click("NoBackKey");
			scene.Click("Marshmallow_Yes");
			string printed = Printed();
			Assert.Contains("Application.Quit", printed);
			Assert.Contains("You can not go back at this stage", printed);
			Assert.True(MarshMallowManager.hasUserGoneToSettings);
			// CheckInternetAgain shows the popup while unreachable and hides it once a local
			// network is reachable.
			Application.internetReachability = NetworkReachability.NotReachable;
			scene.Click("CheckInternetAgain");
			Assert.True(Gui.FullyupgradePopup.activeSelf);
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			scene.Click("CheckInternetAgain");
			Assert.False(Gui.FullyupgradePopup.activeSelf);
		}
	}
}
