using System;
using System.Collections.Generic;
using Facebook.Unity;
using RGPlugins;
using RGPlugins.AdMediation;
using RGPlugins.Pricing;
using UnityEngine;

/// <summary>
/// Runs the game: starts, pauses, resumes and ends a run, handles crashes and revives, grants
/// the rewarded videos and keeps the session's social and ad values.
///
/// A run: startGame resets the run data and shows the HUD. While the run moves (gameActive, not
/// paused, the player running) each frame adds the player's forward movement to the run
/// distance through DataManager. A crash stops the runner and opens the revive offer with a
/// timer; reviving resumes the run, and the timer running out (or ResetToRevive) ends it with
/// the results screen.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager instance;

	public static int TotalGamesPlayed;
	/// <summary>The timer gift box is locked (cool-down).</summary>
	public static bool GachaLock;
	public static eFacebookLoginSource _FBLoginSource;

	public enum eFacebookLoginSource
	{
		NONE,
		STORE,
		END_SCREEN
	}

	/// <summary>Why a run ended.</summary>
	public enum GameOverType
	{
		Collision
	}

	/// <summary>Raised with true when the game pauses and false when it resumes.</summary>
	public event Action<bool> onPauseGame;

	[Header("Run")]
	public bool gameActive;
	public bool _gamePaused;
	public bool shouldPlayerRun;
	public bool showTutorial;
	public EnemyAI enemy;
	public Festival activeFestival = Festival.Janmasthami;
	/// <summary>Texture of each character's token pick-up, indexed by CharacterType.</summary>
	public Texture[] characterTokenTextures = new Texture[(int)CharacterType.MAX];

	[Header("Pause")]
	public GameObject postPauseBlocker;
	public GameObject countdown1;
	public GameObject countdown2;
	public GameObject countdown3;
	/// <summary>Seconds (unscaled) each countdown digit shows before play resumes.</summary>
	public float countdownStepDuration = 0.7f;

	[Header("Revive")]
	public int ReviveNeedCount = 1;
	public bool isReviveActive;
	public float reviveDuration = 5f;
	public float reviveTimeLeft;
	public GameOverType Revive_GameoverType;
	public bool m_watchingRetryVideo;

	[Header("Rewarded videos")]
	public int Free_Coins_count = 5;
	public int Coin_multiplier_count = 5;
	public int Retry_count = 5;
	public int Free_Tokens_Store_count = 5;
	/// <summary>Free power-up videos offered at a run's start; none unless set.</summary>
	public int Free_PowerUp_count;
	/// <summary>Coins granted by the main menu's free-coins video.</summary>
	public int freeCoins = 250;
	/// <summary>Tokens granted by the store's free-tokens video.</summary>
	public int freeTokens = 2;

	[Header("Social")]
	public string m_userID = "";
	public string m_username = "";
	public bool FirstFbLoginDone;
	/// <summary>0 = weekly leaderboard, otherwise daily.</summary>
	public int DailyLeaderBoard;
	public string FShareLink = "";
	public string FShareImage = "";
	public string BannerAdPlacement = "";

	public PricingTool virtualItems;
	public Language fontLanguage = Language.EN;
	public bool killInitiated;
	/// <summary>Whether the feedback is sent: the device is online.</summary>
	public bool responseStatus
	{
		get { return Application.internetReachability != NetworkReachability.NotReachable; }
	}

	private bool countdownRunning;
	private float countdownTimeLeft;
	private ObstacleObject lastObstacle;

	/// <summary>Matki festival items collected, kept in PlayerPrefs "MatkiCollected".</summary>
	public int maktiCollected
	{
		get { return PlayerPrefs.GetInt("MatkiCollected", 0); }
		set { PlayerPrefs.SetInt("MatkiCollected", value); }
	}

	/// <summary>Modak festival items collected, kept in PlayerPrefs "ModakCollected".</summary>
	public int modakCollected
	{
		get { return PlayerPrefs.GetInt("ModakCollected", 0); }
		set { PlayerPrefs.SetInt("ModakCollected", value); }
	}

	void Awake()
	{
		instance = this;
		virtualItems = PluginsManager.GetVirtualItems();
		int.TryParse(PluginsManager.GetVariableValue("FreePowerUpCount"), out Free_PowerUp_count);
		FacebookSDKManager.OnLoginSucceded += OnFacebookLogin;
		FacebookSDKManager.OnLogout += OnFacebookLogout;
	}

	void Start()
	{
		ShowCountdown(0);
		postPauseBlocker.SetActive(false);
	}

	void Update()
	{
		if (countdownRunning)
			UpdateCountdown();

		if (isReviveActive)
		{
			reviveTimeLeft -= Time.unscaledDeltaTime;
			if (reviveTimeLeft <= 0f)
				ResetToRevive();
		}

		if (IsRunMoving())
			DataManager.instance.AddRunDistance(PlayerController.instance.GetForwardSpeed() * Time.deltaTime);
	}

	/// <summary>True while the world moves: a run is on, not paused, and the runner is running.</summary>
	public bool IsRunMoving()
	{
		return gameActive && !_gamePaused && shouldPlayerRun;
	}

	public bool isGameActive()
	{
		return gameActive;
	}

	#region Run

	/// <summary>The main menu's play button: a new run.</summary>
	public void PlayGame()
	{
		TotalGamesPlayed++;
		DataManager.instance.RunNumber++;
		startGame(false);
	}

	public void startGame(bool fromRestart)
	{
		PowerUpManager.instance.DeactivateAll();
		StopCountdown();
		isReviveActive = false;
		lastObstacle = null;
		_gamePaused = false;
		gameActive = true;
		shouldPlayerRun = true;
		DataManager.instance.ResetRunData();
		enemy.GetComponent<EnemyVFXManager>().ResetParticles();
		GUIManager.instance.showGUI(GUIState.InGame);
		if (Free_PowerUp_count > 0 && AdMediationManager.IsVideoAdAvailable(AdMonetizationVariables.BOOST))
		{
			pauseGame(true, true, false);
			GUIManager.instance.ShowFreePowerUpPopup();
		}
		else
			GUIManager.instance.ShowStartupPowerUp();
		InGameRightPanel rightPanel = FindObjectOfType<InGameRightPanel>();
		if (rightPanel != null)
			rightPanel.enablePowerUps();
		Debug.Log(fromRestart ? "Run restarted" : "Run started");
	}

	/// <summary>Clears the last run (power-ups, revive offer, runner position); with start, begins a new one.</summary>
	public void restartGame(bool start)
	{
		EndRun();
		PlayerController.instance.transform.position = Vector3.zero;
		if (start)
			startGame(true);
	}

	/// <summary>Leaves the run (restart: from inside a running run) and shows the main menu.</summary>
	public void backToMainMenu(bool restart)
	{
		if (restart)
			Debug.Log("Run left for the main menu");
		EndRun();
		postPauseBlocker.SetActive(false);
		GUIManager.instance.showGUI(GUIState.MainMenu);
	}

	public void gameOver_2(GameOverType type)
	{
		gameOver(type);
	}

	/// <summary>Ends the run, saves its results and shows the results screen.</summary>
	public void gameOver(GameOverType type)
	{
		Debug.Log("Game over: " + type);
		EndRun();
		DataManager.instance.SaveRunResults();
		// A mission completed in this run is shown first; its Next goes on to the results.
		if (MissionManager.instance.IsMissionCompleted)
		{
			MissionCompletePanel._Source = MissionCompletePanel.eSourceType.INGAME;
			GUIManager.instance.showGUI(GUIState.MissionComplete);
		}
		else
		{
			GUIManager.instance.showGUI(GUIState.EndGame);
		}
	}

	private void EndRun()
	{
		StopCountdown();
		CloseReviveOffer();
		GUIManager.instance.isReviveUsed = false;
		PowerUpManager.instance.DeactivateAll();
		gameActive = false;
		shouldPlayerRun = false;
		AudioListener.pause = false;
		if (_gamePaused)
			SetPaused(false);
	}

	/// <summary>Builds the runner of the selected character, after a character change destroyed the old one.</summary>
	public void SpawnPlayer()
	{
		GameObject player = new GameObject("Player");
		PlayerController controller = player.AddComponent<PlayerController>();
		controller.playerAnimation = player.AddComponent<PlayerAnimation>();
		controller.playerAnimation.animator = player.AddComponent<Animator>();
		controller._HoverBoard = new GameObject("HoverBoard");
		controller._HoverBoard.transform.SetParent(player.transform);
		controller._HoverBoard.SetActive(false);
		// It rides the selected bike; a bike built here has no booster art, so its groups are empty.
		BikeDummy bike = new GameObject("Bike").AddComponent<BikeDummy>();
		bike.transform.SetParent(player.transform);
		bike.bikeType = CharacterManager.instance.CurrentSelBike;
		bike.drones = bike.speedBoosters = bike.headStartBoosters = bike.megaHeadStartBoosters = new GameObject[0];
		controller.bikes = new BikeDummy[] { bike };
		Debug.Log("Player built for " + CharacterManager.instance.CurrentSelChar);
	}

	#endregion

	#region Pause

	/// <summary>
	/// Pauses or resumes the run. pauseAudio also pauses or resumes the sound with it; a resume
	/// withCountdown shows 3, 2, 1 first and only then lets the run move.
	/// </summary>
	public void pauseGame(bool pause, bool pauseAudio, bool withCountdown)
	{
		if (pauseAudio)
			AudioListener.pause = pause;
		if (pause)
		{
			StopCountdown();
			if (!_gamePaused)
				SetPaused(true);
		}
		else if (withCountdown)
		{
			countdownRunning = true;
			countdownTimeLeft = countdownStepDuration * 3f;
			ShowCountdown(3);
			postPauseBlocker.SetActive(true);
		}
		else if (_gamePaused)
		{
			SetPaused(false);
		}
	}

	private void SetPaused(bool pause)
	{
		_gamePaused = pause;
		Debug.Log(pause ? "Game paused" : "Game resumed");
		if (onPauseGame != null)
			onPauseGame(pause);
	}

	private void UpdateCountdown()
	{
		countdownTimeLeft -= Time.unscaledDeltaTime;
		if (countdownTimeLeft <= 0f)
		{
			StopCountdown();
			if (_gamePaused)
				SetPaused(false);
			return;
		}
		ShowCountdown(Mathf.CeilToInt(countdownTimeLeft / countdownStepDuration));
	}

	private void StopCountdown()
	{
		if (!countdownRunning)
			return;
		countdownRunning = false;
		ShowCountdown(0);
		postPauseBlocker.SetActive(false);
	}

	/// <summary>Shows the countdown digit (3, 2 or 1); 0 hides them all.</summary>
	private void ShowCountdown(int digit)
	{
		countdown3.SetActive(digit == 3);
		countdown2.SetActive(digit == 2);
		countdown1.SetActive(digit == 1);
	}

	#endregion

	#region Crash and revive

	/// <summary>
	/// The runner hit an obstacle. Head starts, shield, speed boost and jetpack pass through it;
	/// a hoverboard breaks instead of the runner; otherwise the run stops and the revive offer opens.
	/// </summary>
	public void obstacleCollision(ObstacleObject obstacle, Vector3 position)
	{
		if (!gameActive || !shouldPlayerRun)
			return;

		if (PowerUpManager.instance.IsInvincible())
		{
			obstacle.deactivate();
			return;
		}
		if (PowerUpManager.instance.activeSpecialPowerUp == SpecialPowerUpTypes.HoverBoard)
		{
			PowerUpManager.instance.DeactivateSpecialPowerUp();
			obstacle.deactivate();
			return;
		}

		Debug.Log("Crashed into " + obstacle.name + " at " + position);
		RGAnalyticsManager.LastCollidedObstacleName = obstacle.name;
		lastObstacle = obstacle;
		shouldPlayerRun = false;
		Revive_GameoverType = GameOverType.Collision;
		pauseGame(true, false, false);
		sRevivePanel_Show();
	}

	/// <summary>Shows the revive offer as the open popup and (re)starts its timer.</summary>
	public void sRevivePanel_Show()
	{
		GUIManager.instance.OpenPopup(GUIManager.instance.revivePanel);
		isReviveActive = true;
		reviveTimeLeft = reviveDuration;
	}

	/// <summary>Revives the runner: spends ReviveNeedCount tokens unless a video paid for it, and resumes the run.</summary>
	public void ActivateRevive(bool fromVideo)
	{
		if (!fromVideo)
			DataManager.instance.UpdateReviveCount(-ReviveNeedCount);
		CloseReviveOffer();
		GUIManager.instance.isReviveUsed = false;
		if (lastObstacle != null)
			lastObstacle.deactivate();
		lastObstacle = null;
		shouldPlayerRun = true;
		// A revive bought in the store comes back from there: the HUD shows again.
		GUIManager.instance.showGUI(GUIState.InGame);
		pauseGame(false, true, false);
		// The enemy comes back with its revive effect after its delay.
		enemy.GetComponent<EnemyVFXManager>().PlayReviveEffect();
		Debug.Log(fromVideo ? "Revived by video" : "Revived with " + ReviveNeedCount + " tokens");
	}

	/// <summary>The revive was declined or ran out: the run ends.</summary>
	public void ResetToRevive()
	{
		gameOver(Revive_GameoverType);
	}

	/// <summary>Stops the revive timer; the offer stays open until the player chooses.</summary>
	public void ClearReviveTimer()
	{
		isReviveActive = false;
		reviveTimeLeft = 0f;
	}

	/// <summary>Closes the offer; a store opened later no longer returns to it.</summary>
	private void CloseReviveOffer()
	{
		ClearReviveTimer();
		GUIManager.instance.ClosePopup(GUIManager.instance.revivePanel);
		if (GUIManager.instance.CallBack_Object == GUIManager.instance.revivePanel)
			GUIManager.instance.CallBack_Object = null;
	}

	#endregion

	#region Power-ups

	/// <summary>
	/// Starts a power-up's effect, whether picked up in the run or used from the inventory
	/// (fromInventory). The hoverboard is used only while one is left.
	/// </summary>
	public void activatePowerUp(PowerUpTypes type, bool fromInventory = false)
	{
		Debug.Log("Power-up " + type + (fromInventory ? " used from the inventory" : " picked up"));
		switch (type)
		{
			case PowerUpTypes.HoverBoard:
				if (DataManager.instance.GetHoverBoardCount() > 0)
					InGameRightPanel.instance.ActivateHoverBoard();
				break;
			case PowerUpTypes.ScoreBooster:
				PowerUpManager.instance.ActivateSpecialPowerUp(SpecialPowerUpTypes.ScoreBooster);
				break;
			default:
				PowerUpManager.instance.ActivatePowerUp(type);
				break;
		}
	}

	#endregion

	#region Rewarded videos

	/// <summary>Grants a rewarded video's reward by its placement once the video was watched (rewarded).</summary>
	public void OnIronSourceVideoGratified(string placement, bool rewarded)
	{
		if (!rewarded)
		{
			Debug.Log("Video " + placement + " not rewarded");
			return;
		}

		if (placement == AdMonetizationVariables.FREE_COINS)
		{
			Free_Coins_count--;
			DataManager.instance.adjustTotalCoins(freeCoins);
			foreach (HUDPanel hud in FindObjectsOfType<HUDPanel>())
				hud.Updatelabels();
		}
		else if (placement == AdMonetizationVariables.COIN_MULTIPLIER)
		{
			Coin_multiplier_count--;
			EndGamePanel.FreeCoinCount++;
			DataManager.instance.adjustTotalCoins(DataManager.instance.levelCoins);
			DataManager.instance.levelCoins *= 2;
			GUIManager.instance.endGameCoins.text = DataManager.instance.levelCoins.ToString();
			EndGamePanel.instance.CoinUpdate();
			EndGamePanel.instance.StartCoroutine(EndGamePanel.instance.CheckDoubleCoinButton());
		}
		else if (placement == AdMonetizationVariables.RETRY)
		{
			Retry_count--;
			ActivateRevive(true);
		}
		else if (placement == AdMonetizationVariables.BOOST)
		{
			Free_PowerUp_count--;
			if (GUIManager.PopupObject != null)
				GUIManager.PopupObject.SetActive(false);
			GUIManager.ispopupOn = false;
			pauseGame(false, true, false);
			activatePowerUp(GetFreePowerUp());
			GUIManager.instance.ShowStartupPowerUp();
		}
		else if (placement == AdMonetizationVariables.FREE_TOKENS_STORE)
		{
			Free_Tokens_Store_count--;
			DataManager.instance.UpdateReviveCount(freeTokens);
			StorePanel.instance.TokenUpdate();
		}
		Debug.Log("Video reward granted: " + placement);
	}

	/// <summary>The power-up chosen in the free power-up offer.</summary>
	private PowerUpTypes GetFreePowerUp()
	{
		switch (FreePowerUpPopUp.m_PowerUp)
		{
			case FreePowerUpPopUp.CurrentPowerUp.MAGNET:
				return PowerUpTypes.CoinMagnet;
			case FreePowerUpPopUp.CurrentPowerUp.SPEEDBOOST:
				return PowerUpTypes.SpeedIncrease;
		}
		return PowerUpTypes.Invincibility;
	}

	#endregion

	#region Menus, fonts, ads, social

	public void toggleTutorial(bool show)
	{
		showTutorial = show;
		Debug.Log("Tutorial " + (show ? "on" : "off"));
	}

	public void showStore(bool show)
	{
		if (show)
			GUIManager.instance.showGUI(GUIState.Store);
		else
			GUIManager.instance.ToggleStorePanel(false);
	}

	public void SetEnglishFont()
	{
		fontLanguage = Language.EN;
	}

	public void SetHindiFont()
	{
		fontLanguage = Language.HI;
	}

	public void ShowToastmsg(string msg)
	{
		AndroidUtil.ShowToast(msg, ToastDuration.Short, ToastPosition.bottom);
	}

	/// <summary>The signed-in Facebook player becomes the game's user; the name comes from "/me".</summary>
	void OnFacebookLogin(IResult result)
	{
		m_userID = AccessToken.CurrentAccessToken.UserId;
		FacebookSDKManager.OnGraphApiSucceded += OnFacebookProfile;
		FacebookSDKManager.Instance.GraphAPI("/me", HttpMethod.GET, null);
	}

	void OnFacebookProfile(IResult result)
	{
		FacebookSDKManager.OnGraphApiSucceded -= OnFacebookProfile;
		Dictionary<string, object> profile = (Dictionary<string, object>)Facebook.MiniJSON.Json.Deserialize(result.RawResult);
		m_username = profile["name"].ToString();
		Debug.Log("Facebook user " + m_username + " (" + m_userID + ")");
		// Signed in from the results screen: its friends board needs the friends' scores.
		if (_FBLoginSource == eFacebookLoginSource.END_SCREEN)
		{
			_FBLoginSource = eFacebookLoginSource.NONE;
			StartCoroutine(LeaderBoardManager.instance.GetFacebookFriendsData());
		}
	}

	void OnFacebookLogout()
	{
		m_userID = "";
		m_username = "";
	}

	/// <summary>Shows the floating (banner) ad of that placement unless ads were removed.</summary>
	public void ShowFlotAds(string placementId)
	{
		if (DataManager.instance.getAdRemoval() != 0)
			return;
		BannerAdPlacement = placementId;
		RGIronSourceManager.LoadBannerAd(placementId, IronSourceBannerPosition.BOTTOM);
	}

	#endregion
}
