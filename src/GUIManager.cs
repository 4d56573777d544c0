using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The screen state machine: one panel object per GUIState, shown by showGUI, and the popups that
/// open over the screens. An open popup is registered in PopupObject with ispopupOn set.
/// </summary>
public class GUIManager : MonoBehaviour
{
	public static GUIManager instance;

	public static bool ispopupOn;
	public static GameObject PopupObject;
	public static bool bStoreFromEndGameScreen;
	public static bool IsmysteryboxRewardPanelOpen;

	[Header("Screens")]
	public GameObject legalAgreementManagerObj;
	public GameObject mainMenuPanel;
	public GameObject hudPanel;
	public GameObject pausePanel;
	public GameObject revivePanel;
	public GameObject endGamePanel;
	public GameObject storePanel;
	public GameObject upgradesPanel;
	public GameObject missionsPanel;
	public GameObject missionCompletedPanel;
	public GameObject levelUpPanel;
	public GameObject badgeUnlockPanel;
	public GameObject settingsPanel;
	public GameObject AboutUsPanel;
	public GameObject creditsPanel;
	public GameObject DailyChallengePanelObj;
	public GameObject weeklyChallengePanel;
	public GameObject CharacterSelectionPanel;
	public GameObject specialPowerUpPanel;
	public GameObject statsPanel;
	public GameObject achievementsPanel;
	public GameObject leaderboardPanel;
	public GameObject gpgsPanel;
	public GameObject freeSpinPanel;
	public GameObject mysteryBoxObj;
	public GameObject diwaliRewardsPanel;
	public GameObject mainMenuLeftPanel;

	[Header("Store sections")]
	public GameObject storeFreeCoinsPanel;
	public GameObject storePowerUpsPanel;
	public GameObject storeUpgradesPanel;
	public GameObject storeClothsPanel;
	public GameObject storeSecretBoxPanel;
	public GameObject storeItemPreview;

	[Header("Popups")]
	public GameObject FullyupgradePopup;
	public GameObject MainMenuPopUp;
	public GameObject RateusPanel;
	public GameObject revivePopup;
	public GameObject quitPopup;
	public GameObject buyMoreCoinsPopup;
	public GameObject buyMoreCurrencyPopup;
	public GameObject facebookPopUp;
	public GameObject faceBookRewardsPopup;
	public GameObject shareErrorPopup;
	public GameObject badgeShareErrorPopup;
	public GameObject feedbackTextPopup;
	public GameObject feedbackConfirmationPopup;
	public GameObject IAPPopup;
	public GameObject customizationPopup;
	public GameObject mysteryBoxTimerPopup;
	public GameObject mysteryBoxRewardPanel;
	public GameObject loadingPanel;
	public GameObject leaderboardLoading;
	public GameObject blockerPopup;
	public GameObject freePowerUpPopup;

	[Header("In game")]
	public UILabel inGameScore;
	public UILabel inGameDistance;
	/// <summary>The end screen's figures of the run: score, coins and tokens picked up.</summary>
	public UILabel endGameScore;
	public UILabel endGameCoins;
	public UILabel endGameTokens;
	public Fix3dTextCS missionNotificationText;
	public GameObject inGameRightPanel_MegaHeadStart;
	public GameObject inGameRightPanel_HeadStart;
	public GameObject inGameRightPanel_ScoreBooster;
	public GameObject inGameRightPanel_Hoverboard;

	[Header("Other")]
	public Fix3dTextCS Feedback_Conf_Text;
	public mp.demo.FortumoBilling Fortumo;
	public GameObject facebookLikeUsButton;

	/// <summary>
	/// Length of a lap in distance plus score; never 0, since lap progress is taken modulo it.
	/// </summary>
	public int distanceforlap = 1000;

	/// <summary>
	/// The panel to return to when the store or a popup flow is left.
	/// </summary>
	public GameObject CallBack_Object { get; set; }

	[System.NonSerialized]
	public GUIState guiState = GUIState.MainMenu;
	[System.NonSerialized]
	public GUIState formerState = GUIState.MainMenu;

	[System.NonSerialized]
	public bool isFromWeeklyChallenge;
	[System.NonSerialized]
	public bool isReviveUsed;
	[System.NonSerialized]
	public bool shouldGetBackToClothsStore;
	[System.NonSerialized]
	public bool isinClothStore;
	[System.NonSerialized]
	public bool GameStarted;

	void Awake()
	{
		instance = this;
		// The popup state is static, so a scene built again starts without an open popup.
		ispopupOn = false;
		PopupObject = null;
		bStoreFromEndGameScreen = false;
		IsmysteryboxRewardPanelOpen = false;
		GUIClickEventReceiver.enableGameBlockerPopup = false;
	}

	/// <summary>
	/// Every screen and popup starts hidden; the first screen is the legal agreement until it has
	/// been accepted, then the main menu.
	/// </summary>
	void Start()
	{
		GameObject[] hidden = {
			legalAgreementManagerObj, mainMenuPanel, hudPanel, pausePanel, revivePanel, endGamePanel, storePanel,
			upgradesPanel, missionsPanel, missionCompletedPanel, levelUpPanel, badgeUnlockPanel, settingsPanel,
			AboutUsPanel, creditsPanel, DailyChallengePanelObj, weeklyChallengePanel, CharacterSelectionPanel,
			specialPowerUpPanel, statsPanel, achievementsPanel, leaderboardPanel, gpgsPanel, freeSpinPanel,
			mysteryBoxObj, diwaliRewardsPanel, mainMenuLeftPanel, storeClothsPanel, storeSecretBoxPanel,
			FullyupgradePopup, MainMenuPopUp, RateusPanel, revivePopup, quitPopup, buyMoreCoinsPopup,
			buyMoreCurrencyPopup, facebookPopUp, faceBookRewardsPopup, shareErrorPopup, badgeShareErrorPopup,
			feedbackTextPopup, feedbackConfirmationPopup, IAPPopup, customizationPopup, mysteryBoxTimerPopup,
			mysteryBoxRewardPanel, loadingPanel, leaderboardLoading, blockerPopup, freePowerUpPopup
		};
		for (int i = 0; i < hidden.Length; i++)
		{
			hidden[i].SetActive(false);
		}

		if (!PlayerPrefs.HasKey("EULA"))
		{
			showGUI(GUIState.LegalAgreement);
		}
		else
		{
			showGUI(GUIState.MainMenu);
		}
	}

	void Update()
	{
		if (guiState == GUIState.InGame)
		{
			inGameScore.text = DataManager.instance.getScore().ToString();
			inGameDistance.text = DataManager.instance.GetRunOnlyDistance().ToString() + "m";
		}
		// The coin, token and box labels of the screen follow the counts.
		GameObject panel = PanelOf(guiState);
		HUDPanel hud = panel != null ? panel.GetComponent<HUDPanel>() : null;
		if (hud != null)
			hud.Updatelabels();
	}

	GameObject PanelOf(GUIState state)
	{
		switch (state)
		{
			case GUIState.MainMenu: return mainMenuPanel;
			case GUIState.InGame: return hudPanel;
			case GUIState.Pause: return pausePanel;
			case GUIState.EndGame: return endGamePanel;
			case GUIState.Store: return storePanel;
			case GUIState.Upgrade: return upgradesPanel;
			case GUIState.Missions: return missionsPanel;
			case GUIState.MissionComplete: return missionCompletedPanel;
			case GUIState.LevelUp: return levelUpPanel;
			case GUIState.BadgeUnlock: return badgeUnlockPanel;
			case GUIState.Settings: return settingsPanel;
			case GUIState.About: return AboutUsPanel;
			case GUIState.Credits: return creditsPanel;
			case GUIState.DailyChallenge: return DailyChallengePanelObj;
			case GUIState.WeeklyChallenge: return weeklyChallengePanel;
			case GUIState.CharacterSelection: return CharacterSelectionPanel;
			case GUIState.SpecialPowerUp: return specialPowerUpPanel;
			case GUIState.Stats: return statsPanel;
			case GUIState.Achievements: return achievementsPanel;
			case GUIState.Leaderboard: return leaderboardPanel;
			case GUIState.GPGSPanelOpen: return gpgsPanel;
			case GUIState.FreeSpin: return freeSpinPanel;
			case GUIState.TimerMysteryBox: return mysteryBoxObj;
			case GUIState.DiwaliRewardPanel: return diwaliRewardsPanel;
			case GUIState.LegalAgreement: return legalAgreementManagerObj;
		}
		return null;
	}

	/// <summary>
	/// Hides the panel of the current state, records it as formerState, and shows the panel of the
	/// new state. The in-game HUD stays visible under the pause menu.
	/// </summary>
	public void showGUI(GUIState state)
	{
		// The festival gift is offered until it is claimed.
		if (state == GUIState.DiwaliRewardPanel && PlayerPrefs.GetInt("DiwaliRewardClaimed") == 1)
			state = GUIState.MainMenu;
		GameObject oldPanel = PanelOf(guiState);
		GameObject newPanel = PanelOf(state);
		if (oldPanel != null && oldPanel != newPanel)
		{
			oldPanel.SetActive(false);
		}
		if (state != guiState)
		{
			formerState = guiState;
		}
		// The end screen's first opening after a run leaves the state to its OnEnable, whose first-entry
		// check shows the interstitial before it sets EndGame; back from the store (or open) it is set here.
		if (state != GUIState.EndGame || guiState == GUIState.Store || newPanel.activeSelf)
		{
			guiState = state;
		}

		if (state == GUIState.InGame)
		{
			GameStarted = true;
		}
		else if (state == GUIState.MainMenu)
		{
			GameStarted = false;
		}

		hudPanel.SetActive(state == GUIState.InGame || state == GUIState.Pause);
		// The festival gift shows over the main menu until it is claimed.
		diwaliRewardsPanel.SetActive(state == GUIState.MainMenu && PlayerPrefs.GetInt("DiwaliRewardClaimed") == 0);
		if (state == GUIState.EndGame)
		{
			ShowRunResults();
		}
		newPanel.SetActive(true);
	}

	/// <summary>
	/// Fills the end screen: this run's score, coins and tokens, the high score and the balances
	/// that EndGamePanel's CoinUpdate and TokenUpdate count on from.
	/// </summary>
	void ShowRunResults()
	{
		EndGamePanel panel = endGamePanel.GetComponent<EndGamePanel>();
		endGameScore.text = DataManager.instance.getScore().ToString();
		endGameCoins.text = DataManager.instance.levelCoins.ToString();
		endGameTokens.text = DataManager.instance.levelPremiumCoins.ToString();
		panel.Player_HighScore.text = DataManager.instance.getHighScore().ToString();
		panel.CurrentCoins.text = DataManager.instance.GetTotalCoins().ToString();
		panel.CurrentPremiumCoins.text = DataManager.instance.GetReviveCount().ToString();
	}

	public void activateObject(GameObject target, bool active)
	{
		target.SetActive(active);
	}

	#region Popups

	public void OpenPopup(GameObject popup)
	{
		// Popups are closed with ActiveRecursively(false), so their children come back on too.
		popup.transform.ActiveRecursively(true);
		PopupObject = popup;
		ispopupOn = true;
	}

	public void ClosePopup(GameObject popup)
	{
		popup.SetActive(false);
		if (PopupObject == popup)
		{
			ispopupOn = false;
		}
	}

	void TogglePopup(GameObject popup, bool show)
	{
		if (show)
		{
			OpenPopup(popup);
		}
		else
		{
			ClosePopup(popup);
		}
	}

	/// <summary>
	/// The generic message popup; callers write the message into its FullyUpgradePopUp.m_desc.
	/// </summary>
	public void ShowFullyUpgradePopup(bool show)
	{
		TogglePopup(FullyupgradePopup, show);
	}

	/// <summary>
	/// The message popup with the no-network text.
	/// </summary>
	public void ShowErrorPopUp()
	{
		ShowFullyUpgradePopup(true);
		FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text = Globals.GetText("No_Network_Connection");
	}

	public void ShowRevivePopUp()
	{
		OpenPopup(revivePopup);
	}

	/// <summary>
	/// Asks whether to leave the run for the main menu.
	/// </summary>
	public void ShowMainMenuPopUp()
	{
		OpenPopup(MainMenuPopUp);
	}

	public void ShowQuitPopup()
	{
		OpenPopup(quitPopup);
	}

	public void ShowRateusPopup(bool show)
	{
		TogglePopup(RateusPanel, show);
	}

	public void hideRateUsPanel()
	{
		ShowRateusPopup(false);
	}

	public void ShowBuyMoreCoinsPopup()
	{
		OpenPopup(buyMoreCoinsPopup);
	}

	public void HideBuyMoreCoinsPopup()
	{
		ClosePopup(buyMoreCoinsPopup);
	}

	public void ShowBuyMoreCurrencyPopup()
	{
		OpenPopup(buyMoreCurrencyPopup);
	}

	/// <summary>
	/// Asks whether to connect with Facebook to see the leaderboard.
	/// </summary>
	public void ShowFacebookPopUp()
	{
		OpenPopup(facebookPopUp);
	}

	/// <summary>
	/// Offers the reward for connecting with Facebook.
	/// </summary>
	public void ShowFaceBookRewards()
	{
		OpenPopup(faceBookRewardsPopup);
	}

	public void ShareErrorPopUp(bool show)
	{
		TogglePopup(shareErrorPopup, show);
	}

	public void BadgeShareErrorPopUp(bool show)
	{
		TogglePopup(badgeShareErrorPopup, show);
	}

	public void FeedBaack_TextPopup(bool show)
	{
		TogglePopup(feedbackTextPopup, show);
	}

	public void FeedBaack_ConformationPopup(bool show)
	{
		TogglePopup(feedbackConfirmationPopup, show);
	}

	public void ShowIAPPopup(bool show)
	{
		TogglePopup(IAPPopup, show);
	}

	public void CustomizationPopup(bool show)
	{
		TogglePopup(customizationPopup, show);
	}

	/// <summary>
	/// Tells the player to wait until the timer gift box unlocks.
	/// </summary>
	public void ShowMysterBoxTimerPopup(bool show)
	{
		TogglePopup(mysteryBoxTimerPopup, show);
	}

	public void ShowLoadingPanel(bool show)
	{
		loadingPanel.SetActive(show);
	}

	/// <summary>
	/// The full-screen blocker of a purchase in progress: while it is on, every button only answers
	/// with a toast.
	/// </summary>
	public void EnableBlockerPopup(bool enable)
	{
		blockerPopup.SetActive(enable);
		GUIClickEventReceiver.enableGameBlockerPopup = enable;
	}

	/// <summary>
	/// The leaderboard's loading indicator; withLoadingPanel also switches the full loading panel.
	/// </summary>
	public void ShowLeaderboardLoading(bool show, bool withLoadingPanel)
	{
		leaderboardLoading.SetActive(show);
		if (withLoadingPanel)
		{
			loadingPanel.SetActive(show);
		}
	}

	public void StartCoroutineForInternetCheck()
	{
		StartCoroutine(CheckInternet());
	}

	IEnumerator CheckInternet()
	{
		yield return null;
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowErrorPopUp();
		}
		else if (PopupObject == FullyupgradePopup)
		{
			ShowFullyUpgradePopup(false);
		}
	}

	#endregion Popups

	#region Main menu

	public void ToggleMainMenuPanel(bool show)
	{
		if (show)
		{
			showGUI(GUIState.MainMenu);
		}
		else
		{
			mainMenuPanel.SetActive(false);
		}
	}

	public void ActiavteMainMenuPanel(bool show)
	{
		ToggleMainMenuPanel(show);
	}

	/// <summary>
	/// Moves from the accepted legal screen to the main menu.
	/// </summary>
	public void Camera_Pan()
	{
		showGUI(GUIState.MainMenu);
	}

	public void showMainMenuLeftPanel()
	{
		mainMenuLeftPanel.SetActive(true);
	}

	public void hideMainMenuLeftPanel()
	{
		mainMenuLeftPanel.SetActive(false);
	}

	public void showAboutPanel()
	{
		showGUI(GUIState.About);
	}

	public void showCreditsPanel()
	{
		showGUI(GUIState.Credits);
	}

	public void hideSettings()
	{
		settingsPanel.SetActive(false);
	}

	public void ShowProfile()
	{
		showGUI(GUIState.Stats);
	}

	public void HideStats()
	{
		showGUI(GUIState.MainMenu);
	}

	public void hideUpgradesScreen()
	{
		showGUI(GUIState.MainMenu);
	}

	public void HideMissions()
	{
		showGUI(GUIState.MainMenu);
	}

	/// <summary>
	/// Shows (true) or hides (false) the mission-complete panel.
	/// </summary>
	public void HideMissionCompletePanel(bool show)
	{
		missionCompletedPanel.SetActive(show);
	}

	public void HideLevelUpPanel()
	{
		levelUpPanel.SetActive(false);
	}

	public void hideCharacterSelection()
	{
		CharacterSelectionPanel.SetActive(false);
	}

	public void hideDailyChallenge()
	{
		DailyChallengePanelObj.SetActive(false);
	}

	public void ShowWeeklyChallengeScreen()
	{
		showGUI(GUIState.WeeklyChallenge);
	}

	public void HideWeeklyChallengeScreen()
	{
		showGUI(GUIState.MainMenu);
	}

	public void ShowAchiements()
	{
		showGUI(GUIState.Achievements);
	}

	public void HideAchievements()
	{
		showGUI(GUIState.MainMenu);
	}

	public void hideGPGSPanel()
	{
		gpgsPanel.SetActive(false);
	}

	public void HideDiwaliRewardPanel()
	{
		diwaliRewardsPanel.SetActive(false);
	}

	#endregion Main menu

	#region Facebook and leaderboard

	/// <summary>
	/// After the Facebook prompt: signs the player in first when needed, then opens the leaderboard
	/// (or the weekly challenge when the prompt came from there).
	/// </summary>
	public void showFacebookLoginScreen()
	{
		// The prompt that led here has been closed.
		ispopupOn = false;
		if (FacebookSDKManager.Instance.IsSessionValid())
		{
			OpenFacebookScreen();
		}
		else
		{
			FacebookSDKManager.OnLoginSucceded += OnFacebookLogin;
			FacebookSDKManager.Instance.LoginWithReadPermissions(new List<string>() { "user_friends" });
		}
	}

	void OnFacebookLogin(Facebook.Unity.IResult result)
	{
		FacebookSDKManager.OnLoginSucceded -= OnFacebookLogin;
		OpenFacebookScreen();
	}

	void OpenFacebookScreen()
	{
		if (isFromWeeklyChallenge)
		{
			isFromWeeklyChallenge = false;
			ShowWeeklyChallengeScreen();
			return;
		}
		showGUI(GUIState.Leaderboard);
		// Reads the friends from Facebook, submits the score and fetches the friends board.
		StartCoroutine(LeaderBoardManager.instance.GetFacebookFriendsData());
	}

	/// <summary>
	/// Leaves the leaderboard for the screen it was opened from.
	/// </summary>
	public void HideLeaderboard()
	{
		showGUI(formerState);
	}

	#endregion Facebook and leaderboard

	#region In game

	/// <summary>
	/// Opens (true) or closes (false) the pause menu over the in-game HUD.
	/// </summary>
	public void TogglePauseMenu(bool show)
	{
		if (show)
		{
			showGUI(GUIState.Pause);
		}
		else if (guiState == GUIState.Pause)
		{
			showGUI(GUIState.InGame);
		}
		else
		{
			pausePanel.SetActive(false);
		}
	}

	/// <summary>
	/// The free power-up offer at a run's start; FreePowerUpPopUp's buttons answer it.
	/// </summary>
	public void ShowFreePowerUpPopup()
	{
		OpenPopup(freePowerUpPopup);
	}

	/// <summary>
	/// Offers the start-of-run boosts the player holds: head start, mega head start, score booster
	/// and hoverboard.
	/// </summary>
	public void ShowStartupPowerUp()
	{
		inGameRightPanel_HeadStart.transform.ActiveRecursively(DataManager.instance.GetHeadStartCount() > 0);
		inGameRightPanel_MegaHeadStart.transform.ActiveRecursively(DataManager.instance.GetMegaHeadStartCount() > 0);
		inGameRightPanel_ScoreBooster.transform.ActiveRecursively(DataManager.instance.GetScoreBoosterCount() > 0);
		activateObject(inGameRightPanel_Hoverboard, DataManager.instance.GetHoverBoardCount() > 0);
	}

	/// <summary>
	/// Announces a collected character token on the in-game notification.
	/// </summary>
	public void ShowCharacterTokenNotification(CharacterType type)
	{
		missionNotificationText.gameObject.SetActive(true);
		missionNotificationText.text = CharacterManager.GetCharacterName(type) + " " + Globals.GetText("Token_Collected");
	}

	/// <summary>
	/// Coins it costs to skip a mission: 500 per level reached.
	/// </summary>
	public int GetSkipCost()
	{
		return 500 * (DataManager.instance.GetProgressionLevel() + 1);
	}

	#endregion In game

	#region Store

	public void ToggleStorePanel(bool show)
	{
		if (show)
		{
			showGUI(GUIState.Store);
		}
		else
		{
			storePanel.SetActive(false);
			storeClothsPanel.SetActive(false);
			storeSecretBoxPanel.SetActive(false);
			isinClothStore = false;
			// Back to the revive offer no screen takes the store's place: the run's HUD comes back under it.
			if (guiState == GUIState.Store && CallBack_Object == revivePanel)
			{
				showGUI(GUIState.InGame);
			}
		}
	}

	/// <summary>
	/// Opens the store on its currency (coins and tokens) tab.
	/// </summary>
	public void ShowStoreNaans()
	{
		if (guiState != GUIState.Store)
		{
			showGUI(GUIState.Store);
		}
		StorePanel.instance._estore = StorePanel.eStore.COINS;
	}

	/// <summary>
	/// The currency store opened from the revive offer; leaving it returns to the revive panel
	/// through CallBack_Object.
	/// </summary>
	public void ShowStoreNaans_Revive()
	{
		ShowStoreNaans();
	}

	public void ShowStoreCloths()
	{
		if (guiState != GUIState.Store)
		{
			showGUI(GUIState.Store);
		}
		storeClothsPanel.SetActive(true);
		isinClothStore = true;
	}

	public void ShowStoreSecretBox()
	{
		if (guiState != GUIState.Store)
		{
			showGUI(GUIState.Store);
		}
		storeSecretBoxPanel.SetActive(true);
	}

	public void removeStoreItemPreview()
	{
		storeItemPreview.SetActive(false);
	}

	/// <summary>
	/// Opens the gift box over the current screen; the state is left as it is, so the box can
	/// return to the screen that opened it.
	/// </summary>
	public void ShowMysteryBoxPanel()
	{
		mysteryBoxObj.SetActive(true);
	}

	/// <summary>
	/// Shows the gift box's reward table; the store cannot be left while it is open.
	/// </summary>
	public void ShowMysteryBoxRewardPanel()
	{
		mysteryBoxRewardPanel.SetActive(true);
		IsmysteryboxRewardPanelOpen = true;
	}

	/// <summary>
	/// Closes the store's reward table when it is open; otherwise closes the opened gift box and
	/// returns to the screen the box was opened from (MysteryBox.m_transitionfrom).
	/// </summary>
	public void HideMysteryBoxRewardPanel()
	{
		IsmysteryboxRewardPanelOpen = false;
		if (mysteryBoxRewardPanel.activeSelf)
		{
			mysteryBoxRewardPanel.SetActive(false);
			return;
		}
		mysteryBoxObj.SetActive(false);
		showGUI(MysteryBox.m_transitionfrom);
	}

	#endregion Store
}
