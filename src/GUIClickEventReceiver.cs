/*
 * Routes UI button presses to game logic. Each button carries one of these components, and its
 * clickType picks a branch of OnClick's switch. That branch calls the GUIManager, GameManager,
 * DataManager and other singletons to change screens, spend or grant coins, start rewarded or
 * interstitial ads and send analytics events. Screens pass state to each other through statics and
 * fields on GUIManager: ispopupOn and PopupObject mark an open popup that back-style buttons close
 * first, CallBack_Object names the panel to return to after the store or customization screens,
 * and formerState holds the screen to restore after the free spin and timer mystery box flows. The
 * static enableGameBlockerPopup stops all receivers at the top of OnClick, and cases that end with
 * break reach a shared tail that plays ButtonPress, while cases that return skip it.
 * GotoSpecificPanel, BuyMission and OnMissionCompletionNextButtonEvent hold the steps several
 * cases share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using RGPlugins;
using RGPlugins.AdMediation;
using RGPlugins.UI;
using RGPlugins.Utilities;
using UnityEngine;

public class GUIClickEventReceiver : MonoBehaviour {
	/// <summary>
	/// Selects the branch of OnClick that this button runs; as a public field it is set per button
	/// on the component rather than in code.
	/// </summary>
	public ClickType clickType;

	/// <summary>
	/// Static, so one assignment blocks every receiver at once: while true, OnClick only shows a
	/// short toast and returns before the switch, so no case runs and no ButtonPress sound plays.
	/// </summary>
	public static bool enableGameBlockerPopup;

	float timer;

	/// <summary>
	/// Restores the screen recorded in GUIManager.CallBack_Object by comparing it by reference with
	/// GUIManager's panel fields in a fixed order; the first match wins. A null or unmatched value
	/// falls to the last branch and opens the main menu. BackFromStore calls this when leaving the
	/// store.
	/// </summary>
	void GotoSpecificPanel()
	{
		if (GUIManager.instance.CallBack_Object == GUIManager.instance.endGamePanel)
		{
			GUIManager.instance.showGUI (GUIState.EndGame);
		} 
		else if (GUIManager.instance.CallBack_Object == GUIManager.instance.revivePanel)
		{
			// Unlike the other branches, the revive branch does not go through showGUI; it pauses
			// the run and reopens the revive panel directly, matching the CallBack_Object that the
			// Revive case records when the player lacks enough revives.
			GameManager.instance.pauseGame(true, false, false);
			GameManager.instance.sRevivePanel_Show ();
		} 
		else if (GUIManager.instance.CallBack_Object == GUIManager.instance.pausePanel)
		{
			// The pause menu is switched on before showGUI(Pause) is asked for the Pause state.
			GUIManager.instance.TogglePauseMenu(true);
			GUIManager.instance.showGUI (GUIState.Pause);	
		} 
		else if (GUIManager.instance.CallBack_Object == GUIManager.instance.missionCompletedPanel) 
		{
			GUIManager.instance.showGUI (GUIState.MissionComplete);
		} 
		else if(GUIManager.instance.CallBack_Object == GUIManager.instance.upgradesPanel)
		{
			GUIManager.instance.showGUI(GUIState.Upgrade);
		}
		else if (GUIManager.instance.CallBack_Object == GUIManager.instance.storePanel) 
		{
			GUIManager.instance.showGUI (GUIState.Store);
		}
		else if (GUIManager.instance.CallBack_Object == GUIManager.instance.specialPowerUpPanel) 
		{
			GUIManager.instance.showGUI (GUIState.SpecialPowerUp);
		}
		else 
		{
			// Only this fallback clears the black tilt overlay before bringing the main menu back.
			MBSingleton<UIManager>.Instance.SetActiveBlackTilt (false);
			GUIManager.instance.ActiavteMainMenuPanel(true);
		}
		// Runs after whichever branch matched, so the store panel is hidden on every return path.
		GUIManager.instance.ToggleStorePanel(false);
	}

	/// <summary>
	/// Entry point for a press on this button. It computes lap values up front, then runs the
	/// single case chosen by clickType, and finally plays ButtonPress unless the case returned
	/// early or cleared playButtonPressSound.
	/// </summary>
	public void OnClick()
	{
		// Logged before the block check so blocked presses still leave a trace.
		RGPluginsLogs.Log("OnClick() :: enableGameBlockerPopup : " + GUIClickEventReceiver.enableGameBlockerPopup);
		if (GUIClickEventReceiver.enableGameBlockerPopup) {
			AndroidUtil.ShowToast("Can't go back", ToastDuration.Short, ToastPosition.bottom);
			return;
		}
		// Cleared only by FacebookLogin, which plays its own; every other case that ends with break
		// plays ButtonPress at the bottom. Cases that return skip it.
		bool playButtonPressSound = true;

		// Position within the current lap: stored total distance plus this run's score, wrapped by
		// the lap length. Example: total 1200, score 300, distanceforlap 1000 gives 1500 % 1000 =
		// 500. It is integer modulo, so distanceforlap must be non-zero or this throws
		// DivideByZeroException on any click.
		int lapDistance = (DataManager.instance.GetTotalDistanceCovered () + DataManager.instance.getScore ()) % GUIManager.instance.distanceforlap;

		// Lap progress as a whole-number percent string, truncated by the int cast: 500 * 100 /
		// 1000 gives "50", 333 gives 33.3 and so "33". Only the Pause_Settings and MainMenuPopUp
		// cases send it.
		string lapPercentage = ((int)(lapDistance * 100f / GUIManager.instance.distanceforlap)).ToString();

		// Each case below either breaks to the shared ButtonPress tail or returns to skip it; the
		// region markers only group related buttons.
		switch(clickType)
		{
			#region SPECIAL/OTHER
			// Asks the payment component on GUIManager's payment object to start a purchase
			// request; the outcome is left to that component.
			case ClickType.FortumoCoinsOnMainMenu:
			{
				GUIManager.instance.Fortumo.GetComponent<mp.demo.FortumoBilling>().MakePaymentRequest();
			}
			break;

			case ClickType.CheckInternetAgain:
			{
				GUIManager.instance.StartCoroutineForInternetCheck();
			}
			break;

			case ClickType.WeeklyChallenge:
			{
				GUIManager.instance.ShowWeeklyChallengeScreen();
			}
			break;

			case ClickType.WeeklyChallengeFacebookPopup:
			{
				// Offline shows the error popup. Online with a valid Facebook session opens the
				// weekly challenge at once; without one it sets isFromWeeklyChallenge before
				// showing the Facebook popup, so GUIManager keeps the flag while login is pending.
				if (Application.internetReachability != NetworkReachability.NotReachable)
				{
					if (FacebookSDKManager.Instance.IsSessionValid())
					{
						GUIManager.instance.ShowWeeklyChallengeScreen();
					}
					else
					{
						GUIManager.instance.isFromWeeklyChallenge = true;
						GUIManager.instance.ShowFacebookPopUp();
					}
				} 
				else
				{
					GUIManager.instance.ShowErrorPopUp();
				}
			}
			break;

			#endregion SPECIAL/OTHER

			#region CHARACTER_CUSTOMIZATION
			case ClickType.ShowShirts:
			{
				playButtonPressSound = true;
				// Switches the customization screen to the shirts tab; the pants and shoes cases
				// below do the same for their tabs.
				CharacterCustomization.instance.SetShirtsTabSelected1();
				break;				
			}

			case ClickType.ShowPants:
			{
				playButtonPressSound = true;
				CharacterCustomization.instance.SetPantsTabSelected1();
				break;				
			}

			case ClickType.ShowShoes:
			{
				playButtonPressSound = true;
				CharacterCustomization.instance.SetShoesTabSelected1();
				break;				
			}
			#endregion CHARACTER_CUSTOMIZATION


			case ClickType.MYSIncreditsClicked :
			{
				// Opens the credits page in the external browser; the case still breaks, so
				// ButtonPress also plays.
				Application.OpenURL("http://www.credits.example");
				break;
			}
			case ClickType.WelverelInCreditsClicked :
			{
				// Has no action of its own; only the shared ButtonPress tail runs.
				break;
			}

			// StartGame does nothing here beyond the ButtonPress tail; starting a run goes through
			// PlaceholderTutorial.
			case ClickType.StartGame:
			break;

			case ClickType.PlaceholderTutorial:
				// Ignored while a popup is open. Otherwise goals are reset before PlayGame so the
				// new run starts from clean goal counters, and the main menu is hidden only if it
				// is still active.
				if(!GUIManager.ispopupOn){
					FirebaseAnalyticsManager.SharedInstance.SendAnalyticEvent_HomeTap(A_HomeTap.Play);
					MissionManager.instance.ResetExactlyGoals ();
					GameManager.instance.PlayGame();
					if(GUIManager.instance.mainMenuPanel.activeSelf)
						GUIManager.instance.ToggleMainMenuPanel (false);
				}
				break;

			case ClickType.Store:
			{
				// Store opened from the home screen: clears the end-game flag and tab choice
				// before showing the store.
				FirebaseAnalyticsManager.SharedInstance.SendAnalyticEvent_HomeTap(A_HomeTap.Shop);
				GUIManager.bStoreFromEndGameScreen = false;
				StorePanel.instance._estore = StorePanel.eStore.NONE;
				GUIManager.instance.showGUI (GUIState.Store);
				// Recorded after showGUI so that BackFromStore, through GotoSpecificPanel, returns
				// to the main menu.
				GUIManager.instance.CallBack_Object = GUIManager.instance.mainMenuPanel;
				RGAnalyticsManager.SendEvent_LittleSingham ("Main_Menu", "Shop");
				break;
			}

			case ClickType.StoreFromCurrencyTab:
			{
				// Same as Store but opens on the coins tab, chosen after showGUI, and sends no
				// analytics.
				GUIManager.bStoreFromEndGameScreen = false;
				GUIManager.instance.showGUI (GUIState.Store);
				GUIManager.instance.CallBack_Object = GUIManager.instance.mainMenuPanel;
				StorePanel.instance._estore = StorePanel.eStore.COINS;
				break;
			}

			case ClickType.StoreFromEndGameScreen:
			{
				// Store opened from the end screen: upgrades tab, and CallBack_Object points at
				// the end game panel so the back path takes GotoSpecificPanel's first branch.
				GUIManager.bStoreFromEndGameScreen = true;
				StorePanel.instance._estore = StorePanel.eStore.UPGRADE;
				GUIManager.instance.showGUI (GUIState.Store);
				GUIManager.instance.CallBack_Object = GUIManager.instance.endGamePanel;
                Debug.LogError("StoreFromEndGameScreen from endscreen");
				break;
			}

			case ClickType.Stats:
			{
				// Opens the profile screen and asks GameManager for the floating ad with the given
				// placement key.
				GUIManager.instance.ShowProfile ();
				GameManager.instance.ShowFlotAds ("float-2587");
			    RGAnalyticsManager.SendEvent_LittleSingham("Main_Menu", "Stats");
				break;
			}

			case ClickType.EndGame:
			{
				GUIManager.instance.showGUI (GUIState.EndGame);
					break;
			}

			case ClickType.Restart:
			{
				// Restart clears the per-run premium coins and free-coin count, restarts the run,
				// and puts the player back at x = 0, y = 0 while keeping its z.
				DataManager.instance.levelPremiumCoins = 0;
				GameManager.instance.restartGame (true);
				GUIManager.bStoreFromEndGameScreen = false;
				EndGamePanel.FreeCoinCount = 0;
				PlayerController.instance.transform.position = new Vector3 (0.0f, 0.0f, PlayerController.instance.transform.position.z);
				// Incremented before the Run_Start event so the event carries the new games-played
				// count.
				GameManager.TotalGamesPlayed++;
				MissionManager.instance.ResetExactlyGoals ();
				// Levels are sent one-based here and in other events: a progression level of 0 is
				// reported as "1".
				RGAnalyticsManager.SendEvent_LittleSingham("Run_Start", (DataManager.instance.GetProgressionLevel () + 1).ToString (), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, GameManager.TotalGamesPlayed.ToString ());
				DataManager.instance.RunNumber++;
				FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_Run_Start ();
				break;
			}

			case ClickType.MainMenu:
			{
				// With no popup open this leaves the run for the main menu; otherwise the press
				// only closes the open popup, so the first back press closes a popup and the
				// second one leaves.
				if(!GUIManager.ispopupOn){
					DataManager.instance.levelPremiumCoins = 0;
					GameManager.instance.postPauseBlocker.SetActive(true);
					GameManager.instance.backToMainMenu(false);
					if(DataManager.instance.getSFXState())
						AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
					GUIManager.bStoreFromEndGameScreen = false;
					EndGamePanel.FreeCoinCount = 0;
				}
				else{
					// PopupObject is dereferenced without a null check here, so this branch relies
					// on ispopupOn being set together with PopupObject.
					GUIManager.PopupObject.transform.ActiveRecursively(false);
					GUIManager.ispopupOn = false;
				}
				break;
			}

		case ClickType.MainMenuRestart:
			{
				// Puts time back to normal speed before returning to the menu, then turns off the
				// hoverboard, hides the main menu popup and resets player particles. The case
				// breaks afterwards, so the shared ButtonPress is requested after ButtonBack.
				Time.timeScale = 1;
				GameManager.instance.backToMainMenu (true);
				if(DataManager.instance.getSFXState())
					AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
				InGameRightPanel.instance.ForceDisableHoverBoard ();
				GUIManager.instance.MainMenuPopUp.transform.ActiveRecursively (false);
				GUIManager.ispopupOn = false;
				PlayerController.instance.ResetParticles ();
			}
			break;

			#region Pause/Resume

			case ClickType.Pause:
			{
				// When a popup is up, Pause only clears the popup flag and leaves the game running
				// and PopupObject as it is.
				if(!GUIManager.ispopupOn){
					GameManager.instance.pauseGame (true, true, false);
				    GUIManager.instance.TogglePauseMenu(true);	
				}
				else{
					GUIManager.ispopupOn = false;
				}
			}
			break;

			case ClickType.Resume:
			{
                // The three countdown objects are hidden on every Resume, before the popup check.
                GameManager.instance.countdown1.SetActive(false);
                GameManager.instance.countdown2.SetActive(false);
                GameManager.instance.countdown3.SetActive(false);
			    if(!GUIManager.ispopupOn){
					// If a revive was started through ReviveYes, resuming sends the player back to
					// the revive panel instead of unpausing.
					if (!GUIManager.instance.isReviveUsed) 
					{
						GUIManager.instance.TogglePauseMenu(false);
						GameManager.instance.pauseGame(false, true, true);
						// Run_Pause event tagged "Resume"; the lap field is left empty here,
						// unlike the Pause_Settings and MainMenuPopUp events.
						RGAnalyticsManager.SendEvent_LittleSingham("Run_Pause", (DataManager.instance.GetProgressionLevel () + 1).ToString (), DataManager.instance.getScore ().ToString (), DataManager.instance.GetReviveCount ().ToString (), string.Empty, string.Empty, DataManager.instance.GetActiveDailyChallengePickedUpWord ().Length.ToString (), GameManager.TotalGamesPlayed.ToString (), "Resume");
					} 
					else 
					{
						GameManager.instance.sRevivePanel_Show ();

					}
				}
			}
			break;

			case ClickType.Revive:
			{
				// The revive panel is hidden and the attempt is logged before checking whether the
				// player holds enough revives.
				GUIManager.instance.revivePanel.gameObject.SetActive (false);
				RGAnalyticsManager.SendEvent_LittleSingham ("Run_Obstacle_Revives", (DataManager.instance.GetProgressionLevel () + 1).ToString (), DataManager.instance.getScore ().ToString (), DataManager.instance.GetReviveCount ().ToString (), string.Empty, RGAnalyticsManager.LastCollidedObstacleName, DataManager.instance.GetActiveDailyChallengePickedUpWord ().Length.ToString (), GameManager.TotalGamesPlayed.ToString ());
				// Enough revives: revive at once. Not enough: pause, mark the revive panel as the
				// return point, and show the popup offering more. Example: 2 held with
				// ReviveNeedCount 3 takes the else branch.
				if (DataManager.instance.GetReviveCount () >= GameManager.instance.ReviveNeedCount) 
				{
					GameManager.instance.ActivateRevive (false);
					LittleKrishnaManager.Revive_Count++;

                    // A lifetime revive counter kept in PlayerPrefs; GetInt returns 0 for a
                    // missing key, so the first revive stores 1.
                    int PPCount = PlayerPrefs.GetInt("ReviveUsed");
                    PlayerPrefs.SetInt("ReviveUsed", ++PPCount);
                    RGAnalyticsManager.SendEvent_LittleSingham("Revive_Popup", "Revive", string.Empty, DataManager.instance.GetReviveCount ().ToString (), string.Empty, string.Empty, string.Empty, GameManager.TotalGamesPlayed.ToString (), string.Empty, string.Empty, string.Empty, "Sink", "3", GameManager.instance.ReviveNeedCount.ToString (), PlayerPrefs.GetInt("ReviveUsed").ToString());
                    // The check is >=, so at 25 and on every later revive the unlock call is made
                    // again.
                    if (PlayerPrefs.GetInt("ReviveUsed") >= 25)
                    {
                        MBSingleton<GPGSManager>.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID");
                    }
				}
				else 
				{
					GameManager.instance.isReviveActive = false;
					GameManager.instance.pauseGame (true, true, false);
					// Lets GotoSpecificPanel reopen the revive panel if the player goes to the
					// store from here and comes back.
					GUIManager.instance.CallBack_Object = GUIManager.instance.revivePanel;
					MBSingleton<UIManager>.Instance.SetActiveBlackTilt (false);
					GUIManager.instance.ShowRevivePopUp ();

				}
			}
			break;

			case ClickType.ReviveYes:
			{
				// isReviveUsed is later read by Resume, RemoveAndExit and BuyNow to decide between
				// returning to the revive flow and ending the run.
				GUIManager.instance.isReviveUsed = true;

				GUIManager.PopupObject.transform.ActiveRecursively (false);
				GUIManager.ispopupOn = false;

				GUIManager.instance.ShowStoreNaans_Revive ();
                break;
			}

			case ClickType.ToggleTutorial:
			{
			// Flips the tutorial setting to the opposite of GameManager.showTutorial.
			if(GameManager.instance.showTutorial)
				GameManager.instance.toggleTutorial(false);
			else
				GameManager.instance.toggleTutorial(true);
			}
			break;

			#endregion Pause/Resume

			#region Missions
			case ClickType.Missions:
			{
				// The source is set before the screen opens so MissionCompletePanel sees it as
				// opened from the main menu.
				MissionCompletePanel._Source = MissionCompletePanel.eSourceType.MAINMENU;
				GUIManager.instance.showGUI(GUIState.Missions);
				break;
			}
			case ClickType.OnClickMission:
			{

				MissionCompletePanel._Source = MissionCompletePanel.eSourceType.MAINMENU;
				// Mission progress opened from the main menu: the source is set to MAINMENU before
				// the panel is hidden and shown again through showGUI.
				GUIManager.instance.HideMissionCompletePanel (true);
				GUIManager.instance.showGUI (GUIState.MissionComplete);
			    RGAnalyticsManager.SendEvent_LittleSingham("Main_Menu", "Missions");
				FirebaseAnalyticsManager.SharedInstance.SendAnalyticEvent_HomeTap(A_HomeTap.Missions);
                break;
			}

			#endregion Missions

			#region Store&Upgrades

			case ClickType.MainMenuFromStore:
			{
				// Closes the store, removes any item preview and goes back to the main menu with
				// the back sound.
				GameManager.instance.showStore (false);
				GUIManager.instance.removeStoreItemPreview ();
				GameManager.instance.backToMainMenu (false);
				if(DataManager.instance.getSFXState())
					AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
				break;
			}

			case ClickType.EndGameFromStore:
			{
				// Same closing steps as above but returns to the end game screen, with no back
				// sound.
				GameManager.instance.showStore (false);
				GUIManager.instance.removeStoreItemPreview ();
				GUIManager.instance.showGUI (GUIState.EndGame);
				break;
			}
			#endregion Store&Upgrades

			#region Power-Up
			case ClickType.ActivateMegaHeadStart:
			{
				// MegaHeadStart needs a stock above zero and an active game; otherwise the press
				// does nothing but the click sound.
				if (DataManager.instance.GetMegaHeadStartCount () > 0) 
				{
					if (GameManager.instance.gameActive) 
					{
						
						PowerUpManager.instance.ActivateSpecialPowerUp (SpecialPowerUpTypes.MegaHeadStart);
						// One unit is spent here while the used counter below goes up by one, so
						// stock and usage stay in step.
						DataManager.instance.UpdateMegaHeadStartCount (-1);
						// All four quick-use buttons on the right panel are hidden together once
						// any of them is used.
						GUIManager.instance.inGameRightPanel_MegaHeadStart.transform.ActiveRecursively (false);
						GUIManager.instance.inGameRightPanel_HeadStart.transform.ActiveRecursively (false);
						GUIManager.instance.inGameRightPanel_ScoreBooster.transform.ActiveRecursively (false);
						GUIManager.instance.activateObject (GUIManager.instance.inGameRightPanel_Hoverboard, false);
						DataManager.instance.SetUsedMegaHeadStartCount (DataManager.instance.GetUsedMegaHeadStartCount () + 1);
					}
				}
			}
				break;

			case ClickType.ActivateHeadStart:
			{
				if (DataManager.instance.GetHeadStartCount () > 0) 
				{
					if (GameManager.instance.gameActive) 
					{
						PowerUpManager.instance.ActivateSpecialPowerUp (SpecialPowerUpTypes.HeadStart);
						DataManager.instance.UpdateHeadStartCount (-1);
						GUIManager.instance.inGameRightPanel_MegaHeadStart.transform.ActiveRecursively (false);
						GUIManager.instance.inGameRightPanel_HeadStart.transform.ActiveRecursively (false);
						GUIManager.instance.inGameRightPanel_ScoreBooster.transform.ActiveRecursively (false);
						GUIManager.instance.activateObject (GUIManager.instance.inGameRightPanel_Hoverboard, false);
						DataManager.instance.SetUsedHeadStartCount (DataManager.instance.GetUsedHeadStartCount () + 1);
					}
				}
			}
			break;

			case ClickType.ActivateScoreBooster:
			{
				// ScoreBooster goes through GameManager.activatePowerUp instead of PowerUpManager
				// and, unlike the head starts, keeps no used counter.
				if (DataManager.instance.GetScoreBoosterCount () > 0) 
				{
					if (GameManager.instance.gameActive) 
					{
						GameManager.instance.activatePowerUp (PowerUpTypes.ScoreBooster, true);
						// This sound is requested without the getSFXState check that the
						// back-sound calls use.
						AudioManager.instance.playSoundEffect (SoundEffects.SpeedBoost);
						DataManager.instance.UpdateScoreBoosterCount (-1);
						GUIManager.instance.inGameRightPanel_MegaHeadStart.transform.ActiveRecursively (false);
						GUIManager.instance.inGameRightPanel_HeadStart.transform.ActiveRecursively (false);
						GUIManager.instance.inGameRightPanel_ScoreBooster.transform.ActiveRecursively (false);
						GUIManager.instance.activateObject (GUIManager.instance.inGameRightPanel_Hoverboard, false);
					}
				}
			}
			break;

			case ClickType.ActivateHoverBoard:
			{
				// The hoverboard only needs an active game; there is no stock check or decrement
				// in this case.
				if (GameManager.instance.gameActive) 
				{
					GameManager.instance.activatePowerUp (PowerUpTypes.HoverBoard, true);
					GUIManager.instance.inGameRightPanel_MegaHeadStart.transform.ActiveRecursively (false);
					GUIManager.instance.inGameRightPanel_HeadStart.transform.ActiveRecursively (false);
					GUIManager.instance.inGameRightPanel_ScoreBooster.transform.ActiveRecursively (false);
					GUIManager.instance.activateObject (GUIManager.instance.inGameRightPanel_Hoverboard, false);
				}
			}
			break;			
			#endregion Power-Up

			#region Setting
			case ClickType.Settings:
			{
					
				// Autoplay is switched on so the settings panel animation plays on opening;
				// ToggleAboutUsToSettings switches it off. The flag is set before showGUI.
				if(GUIManager.instance.settingsPanel.GetComponent<Animation>() != null){
					GUIManager.instance.settingsPanel.GetComponent<Animation>().playAutomatically = true;
				}
				GUIManager.instance.showGUI(GUIState.Settings);
                RGAnalyticsManager.SendEvent_LittleSingham("Main_Menu", "Settings");
				FirebaseAnalyticsManager.SharedInstance.SendAnalyticEvent_HomeTap(A_HomeTap.Settings);
				break;
			}
				

			case ClickType.Pause_Settings:
			{
				if(GUIManager.instance.settingsPanel.GetComponent<Animation>() != null){
					GUIManager.instance.settingsPanel.GetComponent<Animation>().playAutomatically = true;
				}
				// Settings opened from pause logs a Run_Pause event tagged "Settings" that carries
				// lapPercentage.
				RGAnalyticsManager.SendEvent_LittleSingham ("Run_Pause", (DataManager.instance.GetProgressionLevel () + 1).ToString (), DataManager.instance.getScore ().ToString (), DataManager.instance.GetReviveCount ().ToString (), lapPercentage, string.Empty, DataManager.instance.GetActiveDailyChallengePickedUpWord ().Length.ToString (), GameManager.TotalGamesPlayed.ToString (), "Settings");
				GUIManager.instance.showGUI(GUIState.Settings);
				break;
			}

			case ClickType.ToggleAboutUsToSettings:
			{
				if(GUIManager.instance.settingsPanel.GetComponent<Animation>() != null){
					// Coming back from About, the settings animation is not autoplayed.
					GUIManager.instance.settingsPanel.GetComponent<Animation>().playAutomatically = false;
				}
				GUIManager.instance.showGUI(GUIState.Settings);
				break;
			}
			
			case ClickType.BackFromSettings:
			{
				// Ignored while a popup is open, though the press still breaks to the ButtonPress
				// tail.
				if(!GUIManager.ispopupOn){
					GUIManager.instance.hideSettings();
					if(DataManager.instance.getSFXState())
						AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
					// With no active game the main menu is shown; during a run the game is paused
					// again and the pause menu returns.
					if(!GameManager.instance.isGameActive()){
						GUIManager.instance.showGUI (GUIState.MainMenu);
					}
					else{

						GameManager.instance.pauseGame(true, true, false);
						GUIManager.instance.TogglePauseMenu(true);
					}
				}
				break;
			}

			case ClickType.BackFromCharacterSelection:
			{
				// Leaving character selection also calls startGame(false) and then
				// backToMainMenu(false), after showGUI(MainMenu).
				GUIManager.instance.hideCharacterSelection();
				if(DataManager.instance.getSFXState())
					AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
				GUIManager.instance.showGUI (GUIState.MainMenu);
				GameManager.instance.startGame(false);
				GameManager.instance.backToMainMenu(false);
				break;
			}

			case ClickType.BackFromDailyChallenge:
			{
				// Same return rules as BackFromSettings; while a popup is open it only prints a
				// console message.
				if(!GUIManager.ispopupOn){
					GUIManager.instance.hideDailyChallenge();
					if(DataManager.instance.getSFXState())
						AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
					if(!GameManager.instance.isGameActive()){
						GUIManager.instance.showGUI (GUIState.MainMenu);
					}
					else{

						GameManager.instance.pauseGame(true, true, false);
						GUIManager.instance.TogglePauseMenu(true);
					}
				}
				else{
					print("there is a pop up");
				}
				break;
			}

			case ClickType.BackFromRateUsPanel:
			{
				// Hides the rate-us panel and plays the back sound; it does not touch ispopupOn.
				GUIManager.instance.hideRateUsPanel();
				if(DataManager.instance.getSFXState())
					AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
			}
			break;
			#endregion Setting

			#region MainMenuLeftPanel/FB
			case ClickType.MainMemuLeft:
			{
				// Opens the left side panel of the main menu.
				GUIManager.instance.showMainMenuLeftPanel();
				break;
			}	

			case ClickType.Achievements:
			{
				GUIManager.instance.ShowAchiements();
                break;
			}
				

			case ClickType.AchievementsFBYes:
			{

				// Offline, the fully-upgrade popup is reused as a message box carrying the
				// no-network text; other network checks below do the same.
				if (Application.internetReachability == NetworkReachability.NotReachable)
				{
					GUIManager.instance.ShowFullyUpgradePopup(true);
					GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text = Globals.GetText("No_Network_Connection");
				}
				else
				{
					if (!FacebookSDKManager.Instance.IsSessionValid())
					{
						// Without a session, only read access with the user_friends permission is
						// requested.
						FacebookSDKManager.Instance.LoginWithReadPermissions(new List<string>() { "user_friends" });

					} 
					else 
					{
						// Publish permission is requested only if the player has not refused it
						// before (the stored flag is 0 when missing) and has not already granted
						// it.
						if (PlayerPrefs.GetInt("isPublishPermissionDenied", 0) == 0 && !FacebookSDKManager.Instance.HasGrantedPublishPermission())
						{
							FacebookSDKManager.Instance.LoginWithPublishPermission();
						}
					}

					// Achievements are shown straight after the login request is started, without
					// waiting for its result.
					GUIManager.instance.ShowAchiements ();

				}
					
				break;
			}

			case ClickType.Leaderboards:
			{
				// Offline shows the no-network message; online shows the Facebook popup.
				if (Application.internetReachability == NetworkReachability.NotReachable)
				{
					GUIManager.instance.ShowFullyUpgradePopup(true);
					GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text = Globals.GetText("No_Network_Connection");
				}
				else
				{
					GUIManager.instance.ShowFacebookPopUp();
				}	
             
			    // The analytics events are sent whether or not the device is online.
			    RGAnalyticsManager.SendEvent_LittleSingham("Main_Menu", "Leaderboard");
			    FirebaseAnalyticsManager.SharedInstance.SendAnalyticEvent_HomeTap(A_HomeTap.Leaderboard);

                break;
			}

			case ClickType.ShowLeaderboard:
			{
				// The open popup, if any, is hidden before the Facebook login screen is shown;
				// ispopupOn is not cleared here.
				if (GUIManager.PopupObject != null) {
					GUIManager.PopupObject.transform.ActiveRecursively (false);
				}
				GUIManager.instance.showFacebookLoginScreen ();
			}
			break;

			case ClickType.BackFromMainMenuLeft:
			{
				// Back sound first, then the left panel is hidden and the main menu restored.
				if(DataManager.instance.getSFXState())
					AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
				GUIManager.instance.hideMainMenuLeftPanel();
				GameManager.instance.backToMainMenu(false);
				break;
			}
			#endregion MainMenuLeftPanel/FB

			#region backKey
			case ClickType.BackFromStore:
			{
				// While the mystery box reward panel is open the press returns at once, so nothing
				// changes and no ButtonPress plays.
				if(GUIManager.IsmysteryboxRewardPanelOpen)
					return;
				// With a popup open, the press only closes it, in the else branch below.
				if(!GUIManager.ispopupOn){
					// Set by BuyNow and BuyNowInsideShop when coins ran short: the back press
					// returns to the clothes store and clears the flag.
					if(GUIManager.instance.shouldGetBackToClothsStore)
					{
						GUIManager.instance.ShowStoreCloths ();
						GUIManager.instance.shouldGetBackToClothsStore = false;
					}
					else if(GUIManager.instance.isinClothStore){
						
						int defaultItemIndex = 0 ;
						// Leaving the clothes store needs item 0 of pants, shirts and shoes all
						// marked bought; keys missing from PlayerPrefs read as 0, so on a fresh
						// install the press stays in the store and only plays ButtonPress.
						if(PlayerPrefs.GetInt ("PantBought_" + defaultItemIndex,0)==1 && PlayerPrefs.GetInt ("ShirtBought_" + defaultItemIndex,0)==1
						   && PlayerPrefs.GetInt ("ShoesBought_" + defaultItemIndex,0)==1)
						{
							GotoSpecificPanel();
							// Returns rather than breaks, so no ButtonPress follows the panel
							// change.
							return;
						}
					}
					else
					{
						// The interstitial shows whenever ads are not removed.
						if (DataManager.instance.getAdRemoval () == 0) 
						{
							// An interstitial is requested before leaving the store when
							// getAdRemoval returns 0, with no completion callback.
							AdMonetizationVariables.ShowInterstitialAd (AdMonetizationVariables.MAIN_MENU, null);
						}
						if(DataManager.instance.getSFXState())
						{
							AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
						}
						// Hands over to the screen recorded in CallBack_Object.
						GotoSpecificPanel();

					}
				}
				else{
					// Closes the open popup and clears the flag; PopupObject is used without a
					// null check.
					GUIManager.PopupObject.transform.ActiveRecursively(false);
					GUIManager.ispopupOn = false;
				}
			}
			break;

			#endregion backKey

			#region Store

			case ClickType.StoreClothes:
			{
				GUIManager.instance.ShowStoreCloths ();
			}
			break;

			case ClickType.StoreSecrectBox:
			{
				GUIManager.instance.ShowStoreSecretBox ();
			}
			break;

			case ClickType.StoreNaans:
			{
				// Only switches the store to the coins tab and logs it; no screen change is asked
				// for.
				StorePanel.instance._estore = StorePanel.eStore.COINS;
                RGAnalyticsManager.SendEvent_LittleSingham("Shop", "Store");
					
				break;
			}

			#endregion Store

			#region Notifications_Buttons

			case ClickType.PopUpToStoreNaans:
			{
				// The popup is closed first, then the current screen is recorded as the return
				// point before moving to the store's coins tab.
				DisablePopUp ();
				// Only the mission complete screen and a visible pause panel change
				// CallBack_Object; from any other screen it keeps its earlier value.
				if (GUIManager.instance.guiState == GUIState.MissionComplete)
					GUIManager.instance.CallBack_Object = GUIManager.instance.missionCompletedPanel;
				else if(GUIManager.instance.guiState == GUIState.Pause && GUIManager.instance.pausePanel.activeInHierarchy)
				{
					GUIManager.instance.CallBack_Object = GUIManager.instance.pausePanel;
					GUIManager.instance.TogglePauseMenu (false);
				}
				// Character selection and mission complete panels are hidden whatever the source
				// screen.
				GUIManager.instance.activateObject (GUIManager.instance.CharacterSelectionPanel, false);
				GUIManager.instance.activateObject (GUIManager.instance.missionCompletedPanel, false);
				// The store is opened only if it is neither the current state nor already active,
				// to avoid a second showGUI on the same store.
				if(GUIManager.instance.guiState != GUIState.Store && StorePanel.instance.gameObject.activeInHierarchy == false)
				{
					GUIManager.instance.showGUI (GUIState.Store);
				}
				// The coins tab is chosen even when the store was already open.
				StorePanel.instance._estore = StorePanel.eStore.COINS;
				break;
			}

			case ClickType.TapjoyOffers:
			{
				if (Application.internetReachability != NetworkReachability.NotReachable)
				{
					
				}
				break;
			}
			case ClickType.TapjoyOffersFromMainMenu:
			{
				// Online, the store opens with the main menu as its return point; offline, the
				// error popup is shown.
				if (Application.internetReachability != NetworkReachability.NotReachable)
				{
					
					GUIManager.bStoreFromEndGameScreen = false;
					GUIManager.instance.showGUI (GUIState.Store);
					GUIManager.instance.CallBack_Object = GUIManager.instance.mainMenuPanel;
				}
				else
				{
					GUIManager.instance.ShowErrorPopUp();
				}
				break;
			}

			case ClickType.StorePowerUps:
			{
				// Acts only when switching to the one-time-use tab: the coin label is refreshed,
				// the tab data is updated and one analytics event is sent. Pressing while already
				// on that tab does nothing but play ButtonPress.
				if (StorePanel.instance._estore != StorePanel.eStore.ONE_TIME_USE)
				{
					StorePanel.instance._estore = StorePanel.eStore.ONE_TIME_USE;
					// The coin label text is rewritten from DataManager's total on the tab switch.
					StoreData.instance.currentCoins.text = DataManager.instance.GetTotalCoins().ToString();
					StoreData.instance.UpdateDate ();
                    RGAnalyticsManager.SendEvent_LittleSingham("Shop", "Single_Use");

                }
				
				break;
			}

			case ClickType.StoreUpgrades:
			{
				// Same tab-switch guard for upgrades; this tab does not call UpdateDate.
				if (StorePanel.instance._estore != StorePanel.eStore.UPGRADE)
				{
					StorePanel.instance._estore = StorePanel.eStore.UPGRADE;
					StoreData.instance.currentCoins.text = DataManager.instance.GetTotalCoins().ToString();
                    RGAnalyticsManager.SendEvent_LittleSingham("Shop", "Upgrade");

                }
				
				break;
			}
			#endregion Notifications_Buttons

			case ClickType.ClearReviveTimer:
			{
				// Delegates to GameManager.ClearReviveTimer.
				GameManager.instance.ClearReviveTimer ();
			}
			break;

			#region Settings

			case ClickType.About:
			{
                // The analytics event and a debug log are sent before the About panel opens.
                RGAnalyticsManager.SendEvent_LittleSingham("Setting", "About");
                DebugUtils.Log("RGA Settings About fired");
                GUIManager.instance.showAboutPanel();
				break;
			}
			case ClickType.Credits:
			{
				// Opens the credits panel.
				GUIManager.instance.showCreditsPanel();
				break;
			}

			case ClickType.BackFromAbout:
			{
				// When the EULA popup exists and is showing, the press does nothing but play
				// ButtonPress. When it exists but is hidden, or does not exist, both branches run
				// the same steps: back sound, font restore, then main menu or pause.
				if (PopUp_Eula.instance != null)
				{
					if (PopUp_Eula.instance.gameObject.activeInHierarchy == false)
					{
						if(DataManager.instance.getSFXState())
							AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
						// Fonts are restored only for English and Hindi; any other language keeps
						// the font already set.
						if(DataManager.instance.getLanguage() == (int)Language.EN){
							GameManager.instance.SetEnglishFont();
						}
						else if(DataManager.instance.getLanguage() == (int)Language.HI){
							GameManager.instance.SetHindiFont();
						}
						if(!GameManager.instance.isGameActive()){
							GUIManager.instance.showGUI (GUIState.MainMenu);
						}
						else{

							GameManager.instance.pauseGame(true, true, false);
							GUIManager.instance.TogglePauseMenu(true);
							GUIManager.instance.AboutUsPanel.gameObject.SetActive (false);
						}
					}
				}
				else
				{
					// Same steps as the branch above for when PopUp_Eula.instance is null.
					if(DataManager.instance.getSFXState())
						AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
					if(DataManager.instance.getLanguage() == (int)Language.EN){
						GameManager.instance.SetEnglishFont();
					}
					else if(DataManager.instance.getLanguage() == (int)Language.HI){
						GameManager.instance.SetHindiFont();
					}
					if(!GameManager.instance.isGameActive()){
						GUIManager.instance.showGUI (GUIState.MainMenu);
					}
					else{

						GameManager.instance.pauseGame(true, true, false);
						GUIManager.instance.TogglePauseMenu(true);
						GUIManager.instance.AboutUsPanel.gameObject.SetActive (false);
					}
				}
			}
			break;

			#endregion Settings

			#region Upgrade

			case ClickType.Upgrades:
			{
				// Opens the upgrades screen.
				GUIManager.instance.showGUI(GUIState.Upgrade);
				break;
			}

			case ClickType.BackFromUpgrades:
			{
				// The back sound plays before the popup check, so it also sounds when the press
				// only closes a popup.
				if(DataManager.instance.getSFXState())
					AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
				if(!GUIManager.ispopupOn){
					GUIManager.instance.hideUpgradesScreen();

				}
				else{
					GUIManager.PopupObject.transform.ActiveRecursively(false);
					GUIManager.ispopupOn = false;
				}
			}
			break;

			#endregion Upgrade

			#region BackKey

			case ClickType.BackFromLeaderboard:
			{
				// Hides the leaderboard loading indicator first, then the leaderboard, then
				// restores the language font.
				if(DataManager.instance.getSFXState())
					AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
				GUIManager.instance.ShowLeaderboardLoading (false, true);
				GUIManager.instance.HideLeaderboard();
				// English and Hindi get their font back; other languages are left unchanged.
				if(DataManager.instance.getLanguage() == (int)Language.EN){
					GameManager.instance.SetEnglishFont();
				}
				else if(DataManager.instance.getLanguage() == (int)Language.HI){
					GameManager.instance.SetHindiFont();
				}
			}
			break;

			case ClickType.BackFromWeeklyChallenge:
			{
				// Back sound, then the weekly challenge screen is hidden.
				if(DataManager.instance.getSFXState())
				{
					AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
				}
				GUIManager.instance.HideWeeklyChallengeScreen ();
				break;
			}

			case ClickType.BackFromAchievements:
			{
				if(DataManager.instance.getSFXState()){
					AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
				}
				GUIManager.instance.HideAchievements ();
			}
			break;
			
			case ClickType.BackFromMissions:
			{
				// Same popup-first rule as BackFromUpgrades, applied to the missions screen.
				if(DataManager.instance.getSFXState())
					AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
				if(!GUIManager.ispopupOn){
					GUIManager.instance.HideMissions();

				}
				else{
					GUIManager.PopupObject.transform.ActiveRecursively(false);
					GUIManager.ispopupOn = false;
				}
				break;
			}

			case ClickType.BackFromMissionCompletePanel:
			{
				// The back sound plays first; nothing else happens while a popup is open.
				if(DataManager.instance.getSFXState())
					AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
				if(!GUIManager.ispopupOn){
					// If the panel was not popped, only non-INGAME sources return to the main menu
					// and an INGAME source stays put; if it was popped, the next-button flow
					// decides the screen.
					if (MissionCompletePanel.instance.popped == false)
					{
							if (MissionCompletePanel._Source != MissionCompletePanel.eSourceType.INGAME)
							{
								GUIManager.instance.HideMissionCompletePanel (false);
								GUIManager.instance.showGUI (GUIState.MainMenu);	
							}
					} 
					else
					{
						OnMissionCompletionNextButtonEvent();
					}
					// popped is reset on both paths, so the next back press treats the panel as
					// not popped.
					MissionCompletePanel.instance.popped = false;
				}
			}
			break;

			case ClickType.BackFromProfile:
			{
				// Back sound, then the stats screen is hidden.
				if(DataManager.instance.getSFXState())
					AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
				GUIManager.instance.HideStats();
			}
			break;
			#endregion BackKey

			#region StoreClick
			case ClickType.Character:
			{
				// Buys or selects the highlighted character. A cost of -1 selects it without
				// charging; otherwise the coin total must cover the cost. Example: 500 coins
				// against a cost of 800 opens the buy-more-coins popup; 1000 coins leaves 200
				// after purchase.
				int characterToBuy = DataManager.instance.GetHighLightedCharacter();
				int cost = DataManager.instance.getCharacterCost (characterToBuy);
				// getCharacterCost is called a second time here instead of reusing cost.
				if (DataManager.instance.getCharacterCost (characterToBuy) == -1) 
				{
					DataManager.instance.setSelectedCharacter (characterToBuy);
				} 
				else if (DataManager.instance.GetTotalCoins () < cost) 
				{
					GUIManager.instance.ShowBuyMoreCoinsPopup ();
				} 
				else 
				{
					// Coins are taken before purchaseCharacter, and the store label is refreshed
					// afterwards.
					DataManager.instance.adjustTotalCoins (-cost);
					DataManager.instance.purchaseCharacter (characterToBuy);
					StoreData.instance.currentCoins.text = DataManager.instance.GetTotalCoins ().ToString ();			
				}
			break;
			}
			#endregion StoreClick

			#region MissionComplete&LevelCompute

			case ClickType.MissionCompletionNextButton:
			{
				OnMissionCompletionNextButtonEvent();
				break;
			}

			case ClickType.BadgeUnlockNext:
			{
				// After a badge, the level-up screen is shown when a level-up is pending;
				// otherwise the end screen is shown.
				if (MissionManager.instance.IsLevelUp())
					GUIManager.instance.showGUI (GUIState.LevelUp);
				else
					GUIManager.instance.showGUI (GUIState.EndGame);
				break;
			}

			case ClickType.LevelUpCollect:
			{
				// Collecting a level-up spends the stars the current level needs and grants its
				// bonus coins; both amounts are read before IncrementProgressionLevel, so they
				// belong to the level being completed.
				DataManager.instance.UpdateStarCount (-LevelUpManager.instance.GetNumberOfStarsRequiredforCurrenLevel ());
				// Kept only for the analytics event; the same getter is called again for the coin
				// grant.
				int coins = LevelUpManager.instance.GetBonusCoinsForCurrentLevel ();
				DataManager.instance.adjustTotalCoins (LevelUpManager.instance.GetBonusCoinsForCurrentLevel ());
				DataManager.instance.IncrementProgressionLevel ();

                // The event reports the new level plus one, the bonus, and total coins minus this
                // level's coins as the last field.
                RGAnalyticsManager.SendEvent_LittleSingham("Level_Up", (DataManager.instance.GetProgressionLevel() + 1).ToString(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Source", "1", coins.ToString(), (DataManager.instance.GetTotalCoins() - DataManager.instance.getLevelCoins()).ToString());
                MissionManager.instance.IsMissionCompleted = false;
				// The first entry of the mission progression list is dropped before the list is
				// rebuilt; RemoveAt(0) throws ArgumentOutOfRangeException if the list is empty.
				MissionManager.instance.MissionProgressionList.RemoveAt (0);
				MissionManager.instance.UpdateMissionProgressionList ();
				// Takes three from the completed-missions count.
				DataManager.instance.IncrementCurrentMissionsCompleted (-3);
                Debug.LogError(MissionCompletePanel._Source);
				// A paused run goes back to the pause menu. Otherwise an INGAME source shows the
				// mission complete screen if another level-up is pending and the end screen if
				// not, and any other source shows the mission complete screen.
				if (GameManager.instance._gamePaused) {
					GUIManager.instance.HideLevelUpPanel ();
					GUIManager.instance.TogglePauseMenu (true);
					GUIManager.instance.showGUI (GUIState.Pause);
				} 
				else 
				{
					if (MissionCompletePanel._Source == MissionCompletePanel.eSourceType.INGAME) {
						if (MissionManager.instance.IsLevelUp ())
							GUIManager.instance.showGUI (GUIState.MissionComplete);
						else
							GUIManager.instance.showGUI (GUIState.EndGame);
					} else {
						GUIManager.instance.showGUI (GUIState.MissionComplete);

					}
					
				}
				break;
			}

			case ClickType.LevelNextNext:
			{
				// Loads the next missions, then shows the end screen.
				MissionManager.instance.GetNextMissions();
				GUIManager.instance.showGUI (GUIState.EndGame);
				break;
			}

			#endregion MissionComplete&LevelCompute

			#region Missions&Upgrades
			case ClickType.RealMoneyPurchase:
			{
				// The return point is the first active panel in this order: upgrades, missions,
				// then the main menu as fallback, before the coin store opens.
				if(GUIManager.instance.upgradesPanel.activeInHierarchy)
					GUIManager.instance.CallBack_Object = GUIManager.instance.upgradesPanel;
				else if(GUIManager.instance.missionsPanel.activeInHierarchy)
					GUIManager.instance.CallBack_Object = GUIManager.instance.missionsPanel;
				else
					GUIManager.instance.CallBack_Object = GUIManager.instance.mainMenuPanel;
				GUIManager.instance.ShowStoreNaans ();
				break;
			}
			
			case ClickType.BuyMission1:
			{
				// The three BuyMission cases differ only in the activeMissions index they pass: 0,
				// 1 or 2.
				BuyMission(0);
				break;
			}

			case ClickType.BuyMission2:
			{
				BuyMission(1);
				break;
			}

			case ClickType.BuyMission3:
			{
				BuyMission(2);
				break;
			}

			case ClickType.Upgrade1:
			{
				// Upgrade cost is read as a string and parsed; int.Parse throws FormatException on
				// text that is not a number. Example: 300 coins and cost 250 raise the level and
				// leave 50; cost 400 logs Insufficient_Balance and opens the buy-more-coins popup.
				int cost = int.Parse(UpgradeData.instance.upgradeDataItem[0].getCost());
				if (DataManager.instance.GetTotalCoins () >= cost) 
				{
					UpgradeData.instance.upgradeDataItem [0].incrementUpgradeLevel ();
					UpgradeData.instance.UpdateUgradeStatus (0);
					// Level and status change before this check, so a cost of -1 passes the
					// balance check for any non-negative balance, raises the level and skips the
					// charge and the two success events.
					if (cost != -1) 
					{
						DataManager.instance.adjustTotalCoins (-cost);
						DataManager.instance.SpentCoinOnShopping (cost);
						FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_PowerupUpgrade (UpgradeData.instance.upgradeDataItem [0].getProductName (), UpgradeData.instance.upgradeDataItem [0].getUpgradelevel (), "Successful");
					    RGAnalyticsManager.SendEvent_LittleSingham("Upgrade", UpgradeData.instance.upgradeDataItem[0].getProductName(), UpgradeData.instance.upgradeDataItem[0].getUpgradelevel().ToString(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Sink", "1", cost.ToString(), DataManager.instance.GetTotalCoins().ToString());
                    }
					StorePanel.instance.CoinUpdate ();
				} 
				else 
				{
					FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_PowerupUpgrade (UpgradeData.instance.upgradeDataItem [0].getProductName (), UpgradeData.instance.upgradeDataItem [0].getUpgradelevel (), "Insufficient_Balance");
					GUIManager.instance.ShowBuyMoreCoinsPopup();
				}
				break;
			}

			case ClickType.Upgrade2:
			{
				// Same flow as Upgrade1 for upgrade item 1.
				int cost = int.Parse(UpgradeData.instance.upgradeDataItem[1].getCost());
				if (DataManager.instance.GetTotalCoins () >= cost) 
				{
					UpgradeData.instance.upgradeDataItem [1].incrementUpgradeLevel ();
					UpgradeData.instance.UpdateUgradeStatus (1);
					if (cost != -1) 
					{
						DataManager.instance.adjustTotalCoins (-cost);
						DataManager.instance.SpentCoinOnShopping (cost);
						FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_PowerupUpgrade (UpgradeData.instance.upgradeDataItem [1].getProductName (), UpgradeData.instance.upgradeDataItem [1].getUpgradelevel (), "Successful");
                        RGAnalyticsManager.SendEvent_LittleSingham("Upgrade", UpgradeData.instance.upgradeDataItem[1].getProductName(), UpgradeData.instance.upgradeDataItem[1].getUpgradelevel().ToString(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Sink", "1", cost.ToString(), DataManager.instance.GetTotalCoins().ToString());
                    }
					StorePanel.instance.CoinUpdate ();
				}
				else 
				{
					FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_PowerupUpgrade (UpgradeData.instance.upgradeDataItem [1].getProductName (), UpgradeData.instance.upgradeDataItem [1].getUpgradelevel (), "Insufficient_Balance");
					GUIManager.instance.ShowBuyMoreCoinsPopup();
				}
				break;
			}

			case ClickType.Upgrade3:
			{
				// Same flow as Upgrade1 for upgrade item 2.
				int cost = int.Parse(UpgradeData.instance.upgradeDataItem[2].getCost());
				if (DataManager.instance.GetTotalCoins () >= cost) 
				{
					UpgradeData.instance.upgradeDataItem [2].incrementUpgradeLevel ();
					UpgradeData.instance.UpdateUgradeStatus (2);
					if (cost != -1) 
					{
						DataManager.instance.adjustTotalCoins (-cost);
						DataManager.instance.SpentCoinOnShopping (cost);
						FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_PowerupUpgrade (UpgradeData.instance.upgradeDataItem [2].getProductName (), UpgradeData.instance.upgradeDataItem [2].getUpgradelevel (), "Successful");
                        RGAnalyticsManager.SendEvent_LittleSingham("Upgrade", UpgradeData.instance.upgradeDataItem[2].getProductName(), UpgradeData.instance.upgradeDataItem[2].getUpgradelevel().ToString(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Sink", "1", cost.ToString(), DataManager.instance.GetTotalCoins().ToString());
                    }
					StorePanel.instance.CoinUpdate();
				} 
				else 
				{
					FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_PowerupUpgrade (UpgradeData.instance.upgradeDataItem [2].getProductName (), UpgradeData.instance.upgradeDataItem [2].getUpgradelevel (), "Insufficient_Balance");
					GUIManager.instance.ShowBuyMoreCoinsPopup();
				}
				break;
			}

			case ClickType.Upgrade4:
			{
				// Same flow as Upgrade1 for upgrade item 3.
				int cost = int.Parse(UpgradeData.instance.upgradeDataItem[3].getCost());
				if (DataManager.instance.GetTotalCoins() >= cost) 
				{
					UpgradeData.instance.upgradeDataItem[3].incrementUpgradeLevel();
					UpgradeData.instance.UpdateUgradeStatus(3);
					if(cost != -1){
						DataManager.instance.adjustTotalCoins(-cost);
						DataManager.instance.SpentCoinOnShopping (cost);
						FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_PowerupUpgrade (UpgradeData.instance.upgradeDataItem [3].getProductName (), UpgradeData.instance.upgradeDataItem [3].getUpgradelevel (), "Successful");
                        RGAnalyticsManager.SendEvent_LittleSingham("Upgrade", UpgradeData.instance.upgradeDataItem[3].getProductName(), UpgradeData.instance.upgradeDataItem[3].getUpgradelevel().ToString(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Sink", "1", cost.ToString(), DataManager.instance.GetTotalCoins().ToString());
                    }
					StorePanel.instance.CoinUpdate ();
				} 
				else 
				{
					FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_PowerupUpgrade (UpgradeData.instance.upgradeDataItem [3].getProductName (), UpgradeData.instance.upgradeDataItem [3].getUpgradelevel (), "Insufficient_Balance");
					GUIManager.instance.ShowBuyMoreCoinsPopup();
				}
				break;
			}

			case ClickType.Upgrade5:
			{ 
				// Item 4 follows the same balance check as the other upgrades, with the
				// differences noted below.
				int cost = int.Parse(UpgradeData.instance.upgradeDataItem[4].getCost());
				if (DataManager.instance.GetTotalCoins() >= cost) 
				{
					// Here the success event is sent before incrementUpgradeLevel, so it reports
					// the level before the upgrade, and it is sent even for a cost of -1; this
					// case sends no second analytics event.
					FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_PowerupUpgrade (UpgradeData.instance.upgradeDataItem [4].getProductName (), UpgradeData.instance.upgradeDataItem [4].getUpgradelevel (), "Successful");
					UpgradeData.instance.upgradeDataItem[4].incrementUpgradeLevel();
					UpgradeData.instance.UpdateUgradeStatus(4);
					if(cost != -1){
						DataManager.instance.adjustTotalCoins(-cost);
						DataManager.instance.SpentCoinOnShopping (cost);
					}
					StorePanel.instance.CoinUpdate ();
				} 
				else 
				{
					FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_PowerupUpgrade (UpgradeData.instance.upgradeDataItem [4].getProductName (), UpgradeData.instance.upgradeDataItem [4].getUpgradelevel (), "Insufficient_Balance");
					GUIManager.instance.ShowBuyMoreCoinsPopup();
				}
				break;
			}

			#endregion Missions&Upgrades

			case ClickType.facebook:
			{
                Debug.LogError("on faceBook LoginClick");
                // If any popup is flagged open, the share error popup is hidden before trying
                // again.
                if (GUIManager.ispopupOn)
				{
					GUIManager.instance.ShareErrorPopUp (false);
				}

				if (Application.internetReachability != NetworkReachability.NotReachable) 
				{
                    // Feed share uses the link and image held on GameManager; the remaining texts
                    // are fixed strings.
                    FacebookSDKManager.Instance.FeedShare(string.Empty, GameManager.instance.FShareLink, " #GetGaming", " #Let's do some Golmaal!!!", "Download this amazing game and enjoy the BMX fun!", GameManager.instance.FShareImage);
				} 
				else 
				{
					// Offline shows the no-network message in the reused popup instead of sharing.
					GUIManager.instance.ShowFullyUpgradePopup(true);
					GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text = Globals.GetText("No_Network_Connection");
				}

				break;
			}

			case ClickType.badgeShare:
			{
				// Any open popup flag hides the badge share error popup first.
				if (GUIManager.ispopupOn)
				{
					GUIManager.instance.BadgeShareErrorPopUp (false);
				}

				if (Application.internetReachability != NetworkReachability.NotReachable) 
				{
					// msg and iconPath start empty and are filled by the loop; if no medal
					// qualifies they stay empty.
					string msg = string.Empty;
					string iconPath = string.Empty;
					// Every achievement is visited and each qualifying medal overwrites msg and
					// iconPath, so the last qualifying medal in array order wins. Example: with
					// goals 25, 50, 75, 100 in that order and a level of 59 (60 one-based), Bronze
					// sets the values and Silver then replaces them.
					for(int i = 0; i < AchievementManager.instance.achievements.Length; i++)
					{
						switch(AchievementManager.instance.achievements[i].GetId())
						{
							case "Bronze_Medal":
							{ 
								// The progression level is compared one-based, as in the analytics
								// events.
								if(DataManager.instance.GetProgressionLevel () + 1 >= AchievementManager.instance.achievements[i].GetAchievementGoal()){
									msg = "The fun has just started, Keep playing and unlock Silver Badge";
									iconPath = AchievementManager.instance.achievements[i].GetIcon ();
								}
							break;
							}

							case "Silver_Medal":
							{ 
								if(DataManager.instance.GetProgressionLevel () + 1 >= AchievementManager.instance.achievements[i].GetAchievementGoal()){
									msg = "The fun has just started, Keep playing and unlock Gold Badge";
									iconPath = AchievementManager.instance.achievements[i].GetIcon ();
								}
							break;
							}

							case "Gold_Medal":
							{ 
								if(DataManager.instance.GetProgressionLevel () + 1 >= AchievementManager.instance.achievements[i].GetAchievementGoal()){
									msg = "The fun has just started, Keep playing and unlock Platinum Badge";
									iconPath = AchievementManager.instance.achievements[i].GetIcon ();
								}
							break;
							}

							case "Platinum_Medal":
							{
								if(DataManager.instance.GetProgressionLevel () + 1 >= AchievementManager.instance.achievements[i].GetAchievementGoal()){
									msg = "IN HONOUR OF COMPLETEING 100 LEVELS PLATINUM BADGE AWARDED";
									iconPath = AchievementManager.instance.achievements[i].GetIcon ();
								}
							break;
							}
						}
					}

					Dictionary<string, object> fbparams = new Dictionary<string, object>{
						{"link", "https://play.google.com/store/apps/details?id=com.ralletec.golmaaljunior"},
						{"name", "DORVEZO"},
						{"picture", "http://www.studio.example/"+iconPath+".png"},
						{"caption", "DORVEZO"},
						{"description", msg}};	

					FacebookSDKManager.Instance.FeedShare(string.Empty, "https://play.google.com/store/apps/details?id=com.ralletec.golmaaljunior", 
						"title goes here", string.Empty, "description of what this share dialog is all about", "http://prime31.com/assets/images/prime31logo.png");

				} 
				else 
				{
					// Offline shows the badge share error popup.
					GUIManager.instance.BadgeShareErrorPopUp (true);
				}

				break;
			}
			
			case ClickType.MainmenupopupNo:
			{
				// Closes the main menu popup without leaving the run.
				GUIManager.PopupObject.transform.ActiveRecursively (false);
				GUIManager.ispopupOn = false;
				break;
			}

			case ClickType.MainMenuPopUp:
			{
				// Run_Pause tagged "Main_Menu" carries lapPercentage before the main menu
				// confirmation popup is shown.
				RGAnalyticsManager.SendEvent_LittleSingham ("Run_Pause", (DataManager.instance.GetProgressionLevel () + 1).ToString (), DataManager.instance.getScore ().ToString (), DataManager.instance.GetReviveCount ().ToString (), lapPercentage, string.Empty, DataManager.instance.GetActiveDailyChallengePickedUpWord ().Length.ToString (), GameManager.TotalGamesPlayed.ToString (), "Main_Menu");
				GUIManager.instance.ShowMainMenuPopUp();
				break;
			}

			case ClickType.QuitMenuPopUp:
			{
				// A popup already open is closed instead. Otherwise, when getAdRemoval returns 0,
				// the exit interstitial plays and OnExitAd shows the quit popup once the ad
				// reports back; in any other case the quit popup opens at once.
				if(!GUIManager.ispopupOn){
					if (DataManager.instance.getAdRemoval () == 0) 
					{
						// OnExitAd resumes audio before showing the quit popup.
						AdMonetizationVariables.ShowInterstitialAd (AdMonetizationVariables.EXIT, OnExitAd);
					}
					else
					{
						GUIManager.instance.ShowQuitPopup();
					}
				}
				else{
					GUIManager.PopupObject.transform.ActiveRecursively(false);
					GUIManager.ispopupOn = false;
				}
			}
			break;
			
			case ClickType.DisablePopup:
			{
				RGPluginsLogs.Log("OnClick() :: DisablePopup.......!");
				// Clears StoreEventListener's IAP log flag before the popup is closed.
				if (StoreEventListener.isIAPEventLogEnebled) 
				{
					StoreEventListener.isIAPEventLogEnebled = false;
				}
				DisablePopUp();
				break;
			}
			
			case ClickType.QuitGame:
			{
				// killInitiated keeps repeated presses from calling Application.Quit more than
				// once.
				if (!GameManager.instance.killInitiated) 
				{
					GUIManager.ispopupOn = false;
					GameManager.instance.killInitiated = true;
					Application.Quit();
                }
			}
			break;
			
			case ClickType.ReviveNo:
			{
				// This closer also sets PopupObject to null after hiding it.
				GUIManager.PopupObject.transform.ActiveRecursively(false);
				GUIManager.ispopupOn = false;
				GUIManager.PopupObject = null;
				// ResetToRevive runs only after the popup state has been cleared.
				GameManager.instance.ResetToRevive();
				break;
			}

			case ClickType.RateUs:
			{
				// Hides the rate popup, clears the flag and records the panel as handled, which
				// stops OnMissionCompletionNextButtonEvent from offering it again.
				GUIManager.instance.ShowRateusPopup(false);
				GUIManager.ispopupOn = false;
				// SetRatePanelStatus(true) is what GetRatePanelStatus checks in the
				// every-third-level rule.
				DataManager.instance.SetRatePanelStatus(true);
				Application.OpenURL("market://details?id=com.ralletec.golmaaljunior");

				// After rating, the level-up screen is shown if one is pending, otherwise the end
				// screen.
				if (MissionManager.instance.IsLevelUp())
					GUIManager.instance.showGUI (GUIState.LevelUp);
				else
					GUIManager.instance.showGUI (GUIState.EndGame);
				break;
			}

			case ClickType.NeverRate:
			{
				// Same as RateUs without opening the store page.
				GUIManager.instance.ShowRateusPopup(false);
				DataManager.instance.SetRatePanelStatus(true);
				GUIManager.ispopupOn = false;

				if (MissionManager.instance.IsLevelUp())
					GUIManager.instance.showGUI (GUIState.LevelUp);
				else
					GUIManager.instance.showGUI (GUIState.EndGame);
				break;
			}

			case ClickType.FBAchv:
			{
				// Achievements open when publishing was refused earlier or when the current
				// token's permissions, joined into one comma-separated string, contain
				// publish_actions; otherwise the press only plays ButtonPress.
				if (PlayerPrefs.GetInt("isPublishPermissionDenied", 0) != 0 || Facebook.Unity.Utilities.ToCommaSeparateList(AccessToken.CurrentAccessToken.Permissions).Contains("publish_actions"))
				{
					GUIManager.instance.ShowAchiements();
				}

				break;
			}

			case ClickType.LapCompleteComplete:
			{
				// Has no action of its own; only ButtonPress plays.
				break;
			}

			case ClickType.LapNotification:
			{
				// Delegates to LapPercentage's notification display.
				LapPercentage.instance.ShowNotification();
				break;
			}

			case ClickType.Feedback_Text_ok:
			{
				// Both branches swap the text popup for the confirmation popup; only the label ID
				// differs, chosen by GameManager.responseStatus.
				if (GameManager.instance.responseStatus)
				{
					GUIManager.instance.FeedBaack_TextPopup(false);
					GUIManager.instance.FeedBaack_ConformationPopup(true);
					GUIManager.instance.Feedback_Conf_Text.GetComponent<Fix3dTextCS>().LabelID = "Thankyou";
				}
				else
				{
					GUIManager.instance.FeedBaack_TextPopup(false);
					GUIManager.instance.FeedBaack_ConformationPopup(true);
					GUIManager.instance.Feedback_Conf_Text.GetComponent<Fix3dTextCS>().LabelID = "Unable to connect to network";

				}
				break;
			}

			case ClickType.Feedback:
			{
				GUIManager.instance.FeedBaack_TextPopup(true);
				break;
			}
			                            
			case ClickType.Feedback_No:
			{
				// Closing feedback unpauses the run when one is active; the pause call passes
				// false for all three flags.
				if (GameManager.instance.isGameActive())
				{
					GameManager.instance.pauseGame (false, false, false);
				}
				GUIManager.instance.FeedBaack_TextPopup(false);
				break;
			}

			case ClickType.FeedbackConf_No:
			{
				if (GameManager.instance.isGameActive())
				{
					GameManager.instance.pauseGame (false, false, false);
				}
				// Same unpause rule as Feedback_No, for the confirmation popup.
				GUIManager.instance.FeedBaack_ConformationPopup(false);
				break;
			}

			#region DailyChallenge
			case ClickType.DailyChallengeClick:
			{
                // The analytics event is sent before the connectivity check, so offline presses
                // are counted too.
                RGAnalyticsManager.SendEvent_LittleSingham("Main_Menu", "Daily_Challenge");
                if(Application.internetReachability == NetworkReachability.NotReachable ) {
					GUIManager.instance.ShowIAPPopup(false);
					GUIManager.instance.ShowLoadingPanel(false);
					GUIManager.instance.ShowFullyUpgradePopup(true);
					GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text = Globals.GetText("No_Network_Connection");
					// Offline, the IAP and loading panels are cleared before the no-network
					// message, and the return skips ButtonPress.
					return;
				}
				GUIManager.instance.showGUI (GUIState.DailyChallenge);
				FirebaseAnalyticsManager.SharedInstance.SendAnalyticEvent_HomeTap (A_HomeTap.DailyChallenge);
				break;
			}
			#endregion DailyChallenge

			case ClickType.RemoveAndExit:
			{
				// Closing the customization popup without buying: the back sound plays, the screen
				// is chosen from CallBack_Object, the store is hidden, and the character goes back
				// to its original costume, dropping the preview.
				GUIManager.instance.CustomizationPopup( false );
				if(DataManager.instance.getSFXState())
				{
					AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
				}
				if (GUIManager.instance.CallBack_Object == GUIManager.instance.endGamePanel) 
				{
					GUIManager.instance.showGUI (GUIState.EndGame);
				} 
				else if (GUIManager.instance.CallBack_Object == GUIManager.instance.pausePanel) 
				{
					// From pause, a player with enough revives returns to the pause menu;
					// otherwise isReviveUsed is cleared and the run ends with the stored game-over
					// type. Example: 2 revives with ReviveNeedCount 3 ends the run.
					if (DataManager.instance.GetReviveCount () >= GameManager.instance.ReviveNeedCount) 
					{
						GameManager.instance.pauseGame (true, true, false);
						GUIManager.instance.TogglePauseMenu (true);
					} 
					else 
					{
						GUIManager.instance.isReviveUsed = false;
						// gameOver_2 receives the game-over type that GameManager stored for the
						// revive.
						GameManager.instance.gameOver_2 (GameManager.instance.Revive_GameoverType);
					}
				} 
				else if(GUIManager.instance.CallBack_Object == GUIManager.instance.missionsPanel)
				{
					GUIManager.instance.showGUI(GUIState.Missions);
				}
				else if(GUIManager.instance.CallBack_Object == GUIManager.instance.upgradesPanel)
				{
					GUIManager.instance.showGUI(GUIState.Upgrade);
				}
				else 
				{
					GUIManager.instance.ToggleMainMenuPanel(true);
				}
				GUIManager.instance.ToggleStorePanel(false);
				// Restores the costume worn before previewing, so no unbought item stays applied.
				StoreViewCustomCharacter.instance.SetOriginalCostume();
				break;
			}


			#region Customization
			case ClickType.CustomizationPopupRemove:
			{
				// Only closes the customization popup; the screen and costume stay as they are.
				GUIManager.instance.CustomizationPopup( false );
				break;
			}

			case ClickType.BuyNowInsideShop:
			{
				// Short of coins, the buy-more popup opens and shouldGetBackToClothsStore makes
				// the next BackFromStore return to the clothes store.
				if (DataManager.instance.GetTotalCoins() < StoreViewCustomCharacter.instance.totalcost)
				{
					// Read and cleared by the BackFromStore case.
					GUIManager.instance.shouldGetBackToClothsStore = true;
					GUIManager.instance.ShowBuyMoreCoinsPopup();
				}
				else
				{
					// Coins are taken and the label refreshed first; the costume costs are reset
					// before the applied items are read.
					DataManager.instance.adjustTotalCoins(-StoreViewCustomCharacter.instance.totalcost);
					StoreData.instance.currentCoins.text = DataManager.instance.GetTotalCoins().ToString();
					StoreViewCustomCharacter.instance.ResetConstimeCosts ();

					// The currently applied pant, shirt and shoe indices are the items being
					// bought.
					int pant = StoreViewCustomCharacter.instance.GetCurrentAppliedPant ();
					int shirt = StoreViewCustomCharacter.instance.GetCurrentAppliedShirt ();
					int shoes = StoreViewCustomCharacter.instance.GetCurrentAppliedShoes ();



					// Bought flags are stored under "PantBought_", "ShirtBought_" and
					// "ShoesBought_" plus the item index; BackFromStore reads index 0 of each.
					PlayerPrefs.SetInt ("PantBought_" + pant,1);
					StoreViewCustomCharacter.instance.SetCurrentAppliedPant (pant);

					PlayerPrefs.SetInt ("ShirtBought_" + shirt,1);
					StoreViewCustomCharacter.instance.SetCurrentAppliedShirt (shirt);


					PlayerPrefs.SetInt ("ShoesBought_" + shoes,1);
					StoreViewCustomCharacter.instance.SetCurrentShoes (shoes);

					StoreViewCustomCharacter.instance.UpdateGlowOnSelected ();
					StoreViewCustomCharacter.instance.DisplayOrHidePriceAndBuyButton ();					
				}
				break;
			}

			case ClickType.BuyNow:
			{
				// Same balance rule as BuyNowInsideShop; on success it also closes the popup and
				// leaves the store.
				if (DataManager.instance.GetTotalCoins() < StoreViewCustomCharacter.instance.totalcost)
				{
					GUIManager.instance.shouldGetBackToClothsStore = true;
					GUIManager.instance.ShowBuyMoreCoinsPopup();
				}
				else
				{
					int pant = StoreViewCustomCharacter.instance.GetCurrentAppliedPant ();
					int shirt = StoreViewCustomCharacter.instance.GetCurrentAppliedShirt ();
					int shoes = StoreViewCustomCharacter.instance.GetCurrentAppliedShoes ();
					// Here the bought flags are written before the coins are taken.
					PlayerPrefs.SetInt ("PantBought_" + pant, 1);
					StoreViewCustomCharacter.instance.SetCurrentAppliedPant (pant);

					PlayerPrefs.SetInt ("ShirtBought_" + shirt, 1);
					StoreViewCustomCharacter.instance.SetCurrentAppliedShirt (shirt);

					PlayerPrefs.SetInt ("ShoesBought_" + shoes, 1);
					StoreViewCustomCharacter.instance.SetCurrentShoes (shoes);

					// totalcost is read for the charge before ResetConstimeCosts.
					DataManager.instance.adjustTotalCoins (-StoreViewCustomCharacter.instance.totalcost);
					StoreData.instance.currentCoins.text = DataManager.instance.GetTotalCoins ().ToString ();
					StoreViewCustomCharacter.instance.ResetConstimeCosts ();
					GUIManager.instance.CustomizationPopup (false);

					if (DataManager.instance.getSFXState ())
					{
						AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
					}
				
					// After buying, the return screen follows the same CallBack_Object rules as
					// RemoveAndExit, without restoring the original costume.
					if (GUIManager.instance.CallBack_Object == GUIManager.instance.endGamePanel) 
					{
						GUIManager.instance.showGUI (GUIState.EndGame);
					} 
					else if (GUIManager.instance.CallBack_Object == GUIManager.instance.pausePanel) 
					{
						if (DataManager.instance.GetReviveCount () >= GameManager.instance.ReviveNeedCount) 
						{
							GameManager.instance.pauseGame (true, true, false);
							GUIManager.instance.TogglePauseMenu (true);
						} 
						else 
						{
							GUIManager.instance.isReviveUsed = false;
							GameManager.instance.gameOver_2 (GameManager.instance.Revive_GameoverType);
						}
					} 
					else if(GUIManager.instance.CallBack_Object == GUIManager.instance.missionsPanel)
					{
						GUIManager.instance.showGUI(GUIState.Missions);
					}
					else if(GUIManager.instance.CallBack_Object == GUIManager.instance.upgradesPanel)
					{
						GUIManager.instance.showGUI(GUIState.Upgrade);
					}
					else 
					{
						GUIManager.instance.ToggleMainMenuPanel(true);
					}
					GUIManager.instance.ToggleStorePanel(false);
				}
				break;
			}
			#endregion

			#region Networking
			case ClickType.FreeCoins:
			{
				// Offline shows the no-network message. Online, the video plays only when rewards
				// remain in Free_Coins_count and the placement has an ad ready; otherwise the
				// popup shows the NoVideoAvail text.
				if (Application.internetReachability != NetworkReachability.NotReachable) 
				{
					// Availability is asked per placement key, here the free-coins placement.
					bool isVideoAdAvailable = AdMediationManager.IsVideoAdAvailable(AdMonetizationVariables.FREE_COINS);
                    Debug.LogError(GameManager.instance.Free_Coins_count + " IsVideoAdAvailable>>" + isVideoAdAvailable);

                    // Both a remaining count and a ready ad are required.
                    if (GameManager.instance.Free_Coins_count > 0 && isVideoAdAvailable) 
					{
						FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_Watch_Ad ("Rewarded",AdMonetizationVariables.FREE_COINS);
						AdMonetizationVariables.ShowVideoAd(AdMonetizationVariables.FREE_COINS,
							OnAdRequestResult:(OnAdRequestResult)=>{
								// The reward flag is true only when the ad both succeeded and
								// reports the reward as releasable; GameManager's gratification
								// handler gets the placement and that flag.
								GameManager.instance.OnIronSourceVideoGratified (AdMonetizationVariables.FREE_COINS, OnAdRequestResult.ShouldReleaseReward && OnAdRequestResult.IsRequestSuccessfull);
							});
					} 
					else 
					{
						// The text goes through Fix3dTextCS.TextFixer with a label key instead of
						// being assigned directly.
						GUIManager.instance.ShowFullyUpgradePopup(true);
						GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.GetComponent<Fix3dTextCS>().TextFixer("NoVideoAvail");
					}
				    RGAnalyticsManager.SendEvent_LittleSingham("Main_Menu", "Rewarded_Video_Ads");
				}
				else
				{
					GUIManager.instance.ShowFullyUpgradePopup(true);
					GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text = Globals.GetText("No_Network_Connection");
				}
				// The home-tap event is sent on every press, online or not.
				FirebaseAnalyticsManager.SharedInstance.SendAnalyticEvent_HomeTap (A_HomeTap.WatchVideo);
				break;
			}
			#endregion

			#region ...........CharacterSelection..........
			case ClickType.CharacterSelection:
			{
				// Opens the character selection screen.
				GUIManager.instance.showGUI (GUIState.CharacterSelection);
				break;
			}

			case ClickType.OnClickKrishna:
			{
				DebugUtils.Log1 ("OnClickKrishna" + MBSingleton<LittleKrishnaManager>.Instance.currentcharacter);
				// Each character button applies its character only when the panel's current index
				// differs from that button's index, so pressing the shown character again does
				// nothing but play ButtonPress.
				if (MBSingleton<CharacterSelectionPanel>.Instance.CurrentCharIndex != 0)
				{
						MBSingleton<CharacterSelectionPanel>.Instance.SetCharacter (LittleKrishnaManager.Character.KRISHNA);
				}
				break;				
			}

			case ClickType.OnClickKrishna_Warrior1:
			{
				DebugUtils.Log1 ("OnClickKrishna warrior new" + MBSingleton<LittleKrishnaManager>.Instance.currentcharacter);
				if (MBSingleton<CharacterSelectionPanel>.Instance.CurrentCharIndex != 1)
				{
						MBSingleton<CharacterSelectionPanel>.Instance.SetCharacter(LittleKrishnaManager.Character.KRISHNA_WARRIOR);
				}
				break;				
			}

			case ClickType.OnClickKrishna_mighty:
			{
				DebugUtils.Log1 ("OnClickKrishna mighty" + MBSingleton<LittleKrishnaManager>.Instance.currentcharacter);
					if (MBSingleton<CharacterSelectionPanel>.Instance.CurrentCharIndex != 2)
				{
						MBSingleton<CharacterSelectionPanel>.Instance.SetCharacter (LittleKrishnaManager.Character.KRISHNA_MIGHTY);
				}
				break;				
			}

			case ClickType.OnClickKrishna_Supreme:
			{
				DebugUtils.Log1 ("OnClickKrishna supreme" + MBSingleton<LittleKrishnaManager>.Instance.currentcharacter);
					if (MBSingleton<CharacterSelectionPanel>.Instance.CurrentCharIndex != 3)
				{
						MBSingleton<CharacterSelectionPanel>.Instance.SetCharacter (LittleKrishnaManager.Character.KRISHNA_SUPREME);
				}
				break;				
			}

			case ClickType.OnClickRadha:
			{
				DebugUtils.Log1 ("OnClickRadha");
				if (MBSingleton<CharacterSelectionPanel>.Instance.CurrentCharIndex != 4)
				{
						MBSingleton<CharacterSelectionPanel>.Instance.SetCharacter (LittleKrishnaManager.Character.RADHA);
				}
				break;				
			}

			case ClickType.OnClickKrishna_Warrior:
			{
				DebugUtils.Log1 ("OnClickKrishna_Warrior");
					if (MBSingleton<CharacterSelectionPanel>.Instance.CurrentCharIndex != 2)
				{
					MBSingleton<CharacterSelectionPanel>.Instance.SetCharacter(LittleKrishnaManager.Character.WARRIOR_KRISHNA);
				}
				break;
			}				

			case ClickType.OnClickLeftArrow:
			{
					// The arrow buttons delegate to the panel's own left and right handlers.
					MBSingleton<CharacterSelectionPanel>.Instance.OnClikcLeftArrow ();
					break;
			}	

			case ClickType.OnClickRightArrow:
			{
					MBSingleton<CharacterSelectionPanel>.Instance.OnClickRightArrow ();
					break;
			}	

			case ClickType.OnClickKrishna_Purchase:
			{
					// Purchase buttons pass the character to CharacterSelectionPanel.OnClick,
					// which handles the purchase.
					MBSingleton<CharacterSelectionPanel>.Instance.OnClick (LittleKrishnaManager.Character.KRISHNA);
					break;
			}	

			case ClickType.OnClickKrishna_Warrior_Purchase:
			{
					MBSingleton<CharacterSelectionPanel>.Instance.OnClick (LittleKrishnaManager.Character.KRISHNA_WARRIOR);
					break;
			}	

			case ClickType.OnClickKrishna_Supreme_Purchase:
			{
					MBSingleton<CharacterSelectionPanel>.Instance.OnClick (LittleKrishnaManager.Character.KRISHNA_SUPREME);
					break;
			}	

			case ClickType.OnClickKrishna_Mighty_Purchase:
			{
					MBSingleton<CharacterSelectionPanel>.Instance.OnClick (LittleKrishnaManager.Character.KRISHNA_MIGHTY);
					break;
			}	
			case ClickType.OnClickRadha_Purchase:
			{
					MBSingleton<CharacterSelectionPanel>.Instance.OnClick (LittleKrishnaManager.Character.RADHA);
					break;
			}

			case ClickType.OnClickWarrior_Purchase:
			{
					// This purchase case sets the character on both LittleKrishnaManager and the
					// selection panel directly.
					MBSingleton<LittleKrishnaManager>.Instance.SetCharacter (LittleKrishnaManager.Character.WARRIOR_KRISHNA);
					MBSingleton<CharacterSelectionPanel>.Instance.SetCharacter (LittleKrishnaManager.Character.WARRIOR_KRISHNA);
				break;
			}

			case ClickType.Marshmallow_Yes:
			{
				// The flag is set before opening the app settings.
				MarshMallowManager.hasUserGoneToSettings = true;
				AndroidPermissionUtil.OpenAppSettings();
				break;
			}

			case ClickType.Marshmallow_No:
			{
				// Declining quits the application.
				Application.Quit ();
				break;				
			}

			case ClickType.BuyCoinPack1:
			{
					// Delegates the coin pack purchase to LittleKrishnaManager.
					MBSingleton<LittleKrishnaManager>.Instance.BuyCoinPack1 ();
				break;				
			}
			#endregion

            #region GPGS_Operations

            case ClickType.ShowAchievementGPGS:
                {
                    // Shows the achievements UI held by GPGSManager.
                    MBSingleton<GPGSManager>.Instance.ShowAchievementsUI();
                    break;
                }

            case ClickType.ShowLeaderboardGPGS:
                {
                    MBSingleton<GPGSManager>.Instance.ShowLeaderBoard();
                    break;
                }

            case ClickType.GPGSSignOut:
                {
                    // Logs out, hides the panel, plays the back sound and returns to the main
                    // menu.
                    MBSingleton<GPGSManager>.Instance.Logout();
                    GUIManager.instance.hideGPGSPanel();

                    if (DataManager.instance.getSFXState())
                        AudioManager.instance.playSoundEffect(SoundEffects.ButtonBack);

                    GUIManager.instance.showGUI(GUIState.MainMenu);
                    break;
                }

            case ClickType.BackFromGPGS:
                {
                    GUIManager.instance.hideGPGSPanel();

                    if (DataManager.instance.getSFXState())
                        AudioManager.instance.playSoundEffect(SoundEffects.ButtonBack);

                    GUIManager.instance.showGUI(GUIState.MainMenu);
                    break;
                }

            case ClickType.GPGSPanelOpen:
                {
                    // Offline shows the no-network message. Online, a logged-in player gets the
                    // panel at once; otherwise OpenGPGSPanel is stored as the login handler so it
                    // runs after Login succeeds.
                    if (Application.internetReachability != NetworkReachability.NotReachable)
                    {
                        if (MBSingleton<GPGSManager>.Instance.IsGPGSLoggedIn())
                        {
                            OpenGPGSPanel();
                        }
                        else
                        {
                            // Clearing the handler before assigning it leaves OpenGPGSPanel as the
                            // only handler even after repeated presses.
                            MBSingleton<GPGSManager>.Instance.Loginsuccesshandler = null;
                            MBSingleton<GPGSManager>.Instance.Loginsuccesshandler = OpenGPGSPanel;
                            // The panel opens later through the handler, not in this call.
                            MBSingleton<GPGSManager>.Instance.Login();
                        }
                    }
                    else
                    {
                        GUIManager.instance.ShowFullyUpgradePopup(true);
                        GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text = Globals.GetText("No_Network_Connection");
                    }
                    // Both analytics events are sent on every press.
                    RGAnalyticsManager.SendEvent_LittleSingham("Main_Menu", "GPGS");
					FirebaseAnalyticsManager.SharedInstance.SendAnalyticEvent_HomeTap (A_HomeTap.GPGS);
                    break;
                }

            #endregion GPGS_Operations

            case ClickType.DoubleCoinEndGame:
            {
                // Same shape as FreeCoins for the end-screen coin multiplier: a remaining
                // Coin_multiplier_count and a ready ad are both needed; no analytics event is
                // sent.
                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    bool isVideoAdAvailable = AdMediationManager.IsVideoAdAvailable(AdMonetizationVariables.COIN_MULTIPLIER);

                    // Both a positive count and a ready ad are required.
                    if (GameManager.instance.Coin_multiplier_count > 0 && isVideoAdAvailable) 
                    {
							FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_Watch_Ad ("Rewarded", AdMonetizationVariables.COIN_MULTIPLIER);

							AdMonetizationVariables.ShowVideoAd(AdMonetizationVariables.COIN_MULTIPLIER,
								OnAdRequestResult:(OnAdRequestResult)=>{
									GameManager.instance.OnIronSourceVideoGratified (AdMonetizationVariables.COIN_MULTIPLIER, OnAdRequestResult.ShouldReleaseReward && OnAdRequestResult.IsRequestSuccessfull);
								});
                    } 
                    else 
                    {
                        GUIManager.instance.ShowFullyUpgradePopup(true);
                        GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.GetComponent<Fix3dTextCS>().TextFixer("NoVideoAvail");
                    }
                }
                else
                {
                    GUIManager.instance.ShowFullyUpgradePopup(true);
                    GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text = Globals.GetText("No_Network_Connection");
                }
                break;
            }

			case ClickType.ReviveWatchVideo:
			{
				// Retry video for a revive, with the same checks as FreeCoins on Retry_count and
				// the retry placement.
				if (Application.internetReachability != NetworkReachability.NotReachable) 
				{
					bool isVideoAdAvailable = AdMediationManager.IsVideoAdAvailable(AdMonetizationVariables.RETRY);
					if (GameManager.instance.Retry_count > 0 && isVideoAdAvailable) 
					{
						// m_watchingRetryVideo is true from here until the ad callback runs.
						GameManager.instance.m_watchingRetryVideo = true;
						FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_Watch_Ad ("Rewarded", AdMonetizationVariables.RETRY);
						AdMonetizationVariables.ShowVideoAd(AdMonetizationVariables.RETRY,
							OnAdRequestResult:(OnAdRequestResult)=>{
								RGPluginsLogs.Log ("#### revive ad call back recieved watching video bool is " + GameManager.instance.m_watchingRetryVideo);
								RGPluginsLogs.Log ("#### OnAdRequestResult.ShouldReleaseReward:- " + OnAdRequestResult.ShouldReleaseReward);
								RGPluginsLogs.Log ("#### OnAdRequestResult.IsRequestSuccessfull:- " + OnAdRequestResult.IsRequestSuccessfull);


								// The flag is cleared before the reward handler runs, so the
								// handler sees no retry video in progress.
								GameManager.instance.m_watchingRetryVideo = false;
								GameManager.instance.OnIronSourceVideoGratified (AdMonetizationVariables.RETRY, OnAdRequestResult.ShouldReleaseReward && OnAdRequestResult.IsRequestSuccessfull);
							});
					}
					else 
					{
						GUIManager.instance.ShowFullyUpgradePopup(true);
						GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.GetComponent<Fix3dTextCS>().TextFixer("NoVideoAvail");
					}
					RGAnalyticsManager.SendEvent_LittleSingham("Revive_Popup", "Watch_Video");
				}
				else
				{
					GUIManager.instance.ShowFullyUpgradePopup(true);
					GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text = Globals.GetText("No_Network_Connection");
				}
				break;
			}


            #region FreePowerUp-WatchVideo
			case ClickType.FreePowerUpContinue:
			{
				// Declining the free power-up: closes the popup, unpauses the run, logs a Cancel,
				// then shows the startup power-up offer.
				DisablePopUp();
				GameManager.instance.pauseGame(false, true, false);
				RGAnalyticsManager.SendEvent_LittleSingham("Watch_Video_Freepowerup", "Cancel");
				FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_FreePowerUp ("Cancel", "None");
				GUIManager.instance.ShowStartupPowerUp ();
				break;
			}

            case ClickType.FreeFaceBookRewardOk_btn:
            {
                // Closes the open popup through DisablePopUp.
                DisablePopUp();
                break;
            }
            case ClickType.FreeFaceBookRewardClose_btn:
            {
                // The same steps as DisablePopUp, written inline.
                RGPluginsLogs.Log("DisablePopUp() :: GUIManager.PopupObject = " + GUIManager.PopupObject);
                if (GUIManager.PopupObject != null)
                {
                    GUIManager.PopupObject.transform.ActiveRecursively(false);
                }
                GUIManager.ispopupOn = false;                
                break;
            }


            case ClickType.FreePowerUpAdShow:
			{
				RGAnalyticsManager.SendEvent_LittleSingham("Watch_Video_Freepowerup", "Continue");
				// Offline shows a toast. Online, a power-up is picked at random and stored in
				// FreePowerUpPopUp.m_PowerUp before the boost ad plays, so the reward handler can
				// read it.
				if (Application.internetReachability == NetworkReachability.NotReachable) 
				{
					GameManager.instance.ShowToastmsg ("No Internet Available");
				}
				else
				{
					RGPluginsLogs.Log ("### Free Power Up Ad show 1");
					// The int overload of Random.Range excludes its upper bound, giving 0, 1 or 2,
					// each equally likely: 0 for shield, 1 for magnet, 2 for speed boost.
					int randomValue = UnityEngine.Random.Range (0, 3);
					if (randomValue == 0) 
					{	
						FreePowerUpPopUp.m_PowerUp = FreePowerUpPopUp.CurrentPowerUp.SHIELD;
						FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_FreePowerUp ("Continue", "Shield");
					} 
					else if (randomValue == 1)
					{
						FreePowerUpPopUp.m_PowerUp = FreePowerUpPopUp.CurrentPowerUp.MAGNET;
						FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_FreePowerUp ("Continue", "Magnet");
					} 
					else 
					{
						FreePowerUpPopUp.m_PowerUp = FreePowerUpPopUp.CurrentPowerUp.SPEEDBOOST;
						FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_FreePowerUp ("Continue", "Super_Speed");
					}
					// The watch-ad event is sent before the ad request.
					FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_Watch_Ad ("Rewarded", AdMonetizationVariables.BOOST);

					AdMonetizationVariables.ShowVideoAd(AdMonetizationVariables.BOOST,
						OnAdRequestResult:(OnAdRequestResult)=>{
							GameManager.instance.OnIronSourceVideoGratified(AdMonetizationVariables.BOOST, OnAdRequestResult.ShouldReleaseReward && OnAdRequestResult.IsRequestSuccessfull);
						});
				}
				break;
			}

			case ClickType.OnClickShieldBtn:
			{
				// The shield, speed boost and magnet buttons set their own power-up and play the
				// boost ad without a connectivity check.
				FreePowerUpPopUp.m_PowerUp = FreePowerUpPopUp.CurrentPowerUp.SHIELD;
				FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_FreePowerUp ("Shield", "Shield");
				FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_Watch_Ad ("Rewarded", AdMonetizationVariables.BOOST);
				AdMonetizationVariables.ShowVideoAd(AdMonetizationVariables.BOOST,
					OnAdRequestResult:(OnAdRequestResult)=>{
						GameManager.instance.OnIronSourceVideoGratified(AdMonetizationVariables.BOOST, OnAdRequestResult.ShouldReleaseReward && OnAdRequestResult.IsRequestSuccessfull);
					});
				break;
			}

			case ClickType.OnClickSpeedboost_btn:
			{
				FreePowerUpPopUp.m_PowerUp = FreePowerUpPopUp.CurrentPowerUp.SPEEDBOOST;
				FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_FreePowerUp ("Super_Speed", "Super_Speed");
				FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_Watch_Ad ("Rewarded", AdMonetizationVariables.BOOST);
				AdMonetizationVariables.ShowVideoAd(AdMonetizationVariables.BOOST,
					OnAdRequestResult:(OnAdRequestResult)=>{
						GameManager.instance.OnIronSourceVideoGratified(AdMonetizationVariables.BOOST, OnAdRequestResult.ShouldReleaseReward && OnAdRequestResult.IsRequestSuccessfull);
					});
				break;
			}

			case ClickType.OnClickMagnet_btn:
			{
				FreePowerUpPopUp.m_PowerUp = FreePowerUpPopUp.CurrentPowerUp.MAGNET;
				FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_FreePowerUp ("Magnet", "Magnet");
				FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_Watch_Ad ("Rewarded", AdMonetizationVariables.BOOST);
				AdMonetizationVariables.ShowVideoAd(AdMonetizationVariables.BOOST,
					OnAdRequestResult:(OnAdRequestResult)=>{
						GameManager.instance.OnIronSourceVideoGratified(AdMonetizationVariables.BOOST, OnAdRequestResult.ShouldReleaseReward && OnAdRequestResult.IsRequestSuccessfull);
					});
				break;
			}
            #endregion

			#region MysteryBox

			case ClickType.OnClickMysteryBox_btn:
			{
				// Rewards depend on where the box came from: the daily timer restores the former
				// screen afterwards and gives normal rewards; the holiday gift gives five super
				// rewards; any other source gives normal rewards and marks the box as super safe.
				if (MysteryBoxTimer.m_mysteryboxSource == MysteryBoxTimer.MysteryBoxSource.DAILYTIMER) 
				{ 
					MysteryBox.m_transitionfrom = GUIManager.instance.formerState;
					MysteryBox.instance.MysteryBox_Rewards ();
					MysteryBox.instance.isSuperSafeBox = false;
				}
				else if (MysteryBoxTimer.m_mysteryboxSource == MysteryBoxTimer.MysteryBoxSource.DIWALIGIFT)
				{ 
					// The reward count is set before SuperMysteryBox_Rewards runs.
					MysteryBox.instance._NoOfRewardsToGive = 5;
					MysteryBox.instance.SuperMysteryBox_Rewards ();
					MysteryBox.instance.isSuperSafeBox = false;
				}
				else
				{ 
					// isSuperSafeBox is set after the reward call in every branch.
					MysteryBox.instance.MysteryBox_Rewards ();
					MysteryBox.instance.isSuperSafeBox = true;
				}
			}
			break;

			case ClickType.OnDailyChallengeRewardClick:
			{
				// Delegates to DailyChallengeReward.
				DailyChallengeReward.instance.OnDailyChallengeRewardClick ();
			}
			break;

			case ClickType.OnClickTimerMysteryBox:
			{
				RGPluginsLogs.Log ("GameManager.GachaLock :" + GameManager.GachaLock);
					// With GachaLock false the timer box opens; when locked, only the timer popup
					// is shown.
					if (GameManager.GachaLock == false) 
					{
						MysteryBoxTimer.instance = GetComponent<MysteryBoxTimer> (); // local lookup, the instance gets disabled on click
						// formerState is taken before guiState is overwritten; the mystery box
						// button later uses it as the screen to return to.
						GUIManager.instance.formerState = GUIManager.instance.guiState;
						GUIManager.instance.guiState = GUIState.TimerMysteryBox;
						MysteryBoxTimer.m_mysteryboxSource = MysteryBoxTimer.MysteryBoxSource.DAILYTIMER;
						// Open and collected counters are each raised by one.
						DataManager.instance.SetTimerMysteryBoxOpenCount (DataManager.instance.GetTimerMysteryBoxOpenCount () + 1);
						DataManager.instance.SetNumOfMysteryBoxCollected (DataManager.instance.GetNumOfMysteryBoxCollected () + 1);
						GUIManager.instance.activateObject (GUIManager.instance.mainMenuPanel,false);
						GUIManager.instance.activateObject (GUIManager.instance.missionCompletedPanel, false);
						GUIManager.instance.activateObject (GUIManager.instance.storePanel, false);
						GUIManager.instance.activateObject (GUIManager.instance.DailyChallengePanelObj, false);
						GUIManager.instance.specialPowerUpPanel.SetActive (false);
						GUIManager.instance.ShowMysteryBoxPanel ();
						// The chest source is set after the panel is shown.
						MysteryBox.m_ChestSource = MysteryBox.eChestSource.FREE_BOX;
						GUIManager.instance.ShowMysterBoxTimerPopup (false);
					    RGAnalyticsManager.SendEvent_LittleSingham("Main_Menu", "Free_Safe_Box");
						MysteryBoxTimer.instance.OnClickTimerMysteryBox ();
						// Marks in PlayerPrefs that the first timer box has been opened.
						PlayerPrefs.SetInt ("FirstTimeGacha", 1);
						FirebaseAnalyticsManager.SharedInstance.SendAnalyticEvent_HomeTap (A_HomeTap.Gift_Box);
						FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_Gift_Box_Collected ("TimerBox");
					} 
					else 
					{
						// The locked path shows the timer popup and still counts the home tap.
						GUIManager.instance.ShowMysterBoxTimerPopup (true);
						FirebaseAnalyticsManager.SharedInstance.SendAnalyticEvent_HomeTap (A_HomeTap.Gift_Box);
					}					
				break;
			}
			#endregion
			#region SpinWheel

			case ClickType.OnClickFreeSpin: 
                {
                    // formerState is kept so BackFromFreeSpin can return to this screen.
                    GUIManager.instance.formerState = GUIManager.instance.guiState;

                    if (DataManager.instance.getSFXState())
                    {
                        AudioManager.instance.playSoundEffect(SoundEffects.SpinWheelModeTransitionSound);
                    }

				// The free spin screen opens after the transition sound.
				GUIManager.instance.showGUI (GUIState.FreeSpin);
				    RGAnalyticsManager.SendEvent_LittleSingham("Main_Menu", "Spin_Wheel");
			    FirebaseAnalyticsManager.SharedInstance.SendAnalyticEvent_HomeTap (A_HomeTap.Spin_Wheel);
                    break;
                }
			#endregion

			#region MonteziumReward

			case ClickType.OnClickMysteryPanel_Videobtn:
			{
				break;
			}
			#endregion
			#region EndualGeneration
			case ClickType.OnClick_Accept: 
				{
					// This case and the other legal-agreement clicks below play ButtonPress here
					// and again in the shared tail, since they leave playButtonPressSound true.
					if (DataManager.instance.getSFXState())
					{
						AudioManager.instance.playSoundEffect (SoundEffects.ButtonPress);
					}
					LegalAgreementManager.instance.OnAccept_Click ();
					break;
				}
			case ClickType.OnClick_Eula: 
				{
					if (DataManager.instance.getSFXState())
					{
						AudioManager.instance.playSoundEffect (SoundEffects.ButtonPress);
					}
					LegalAgreementManager.instance.OnEula_Click ();
				    RGAnalyticsManager.SendEvent_LittleSingham("Legal_Agreement", "EULA");
					break;
				}
			case ClickType.OnClick_Privacy: 
				{
					if (DataManager.instance.getSFXState())
					{
						AudioManager.instance.playSoundEffect (SoundEffects.ButtonPress);
					}
					LegalAgreementManager.instance.OnPrivacy_Click ();
				    RGAnalyticsManager.SendEvent_LittleSingham("Legal_Agreement", "Privacy_Policy");
					break;
				}
			case ClickType.OnClick_TermsAndConditions: 
				{
					if (DataManager.instance.getSFXState())
					{
						AudioManager.instance.playSoundEffect (SoundEffects.ButtonPress);
					}
					LegalAgreementManager.instance.OnTermsAndConditions_Click ();
				    RGAnalyticsManager.SendEvent_LittleSingham("Legal_Agreement", "T&C");
					break;
				}
			case ClickType.OnClick_EulaOkBtn: 
				{
					if (DataManager.instance.getSFXState())
					{
						AudioManager.instance.playSoundEffect (SoundEffects.ButtonPress);
					}
					LegalAgreementManager.instance.OnPopUp_Ok ();
					break;
				}
			case ClickType.OnClick_EulaMenuBack: 
				{
					// Back on the EULA menu is blocked with a toast through the private helper.
					ShowToastmsg ("Back Key functionality disabled");
					break;
				}
			case ClickType.OnClick_AgreementBack: 
				{
					// Back on the agreement popup acts like its OK button.
					LegalAgreementManager.instance.OnPopUp_Ok ();
					break;
				}
			#endregion

			case ClickType.OnNativeShare:
			{
				// Starts the native Android share through NativeManager.
				NativeManager.NativeAndroidShare ();
				break;
			}

			case ClickType.CloseMysteryBoxReward:
			{
				// Hides the mystery box reward panel.
				GUIManager.instance.HideMysteryBoxRewardPanel ();
				break;
			}


			#region IN_GAME_POWERUP
			case ClickType.OnClickShield:
			{
				// In-game power-up buttons activate the power-up, take one from its stock and
				// disable the right panel, with no stock or active-game check in this case.
				GameManager.instance.activatePowerUp (PowerUpTypes.Invincibility, true);
				DataManager.instance.UpdateShieldCount (-1);
				InGameRightPanel.instance.DisableAll ();
				break;
			}
			case ClickType.OnClickMagnet:
			{
				GameManager.instance.activatePowerUp (PowerUpTypes.CoinMagnet, true);
				DataManager.instance.UpdateMagnetCount (-1);
				InGameRightPanel.instance.DisableAll ();
				break;
			}
			case ClickType.OnClickSpeedBoost:
			{
				GameManager.instance.activatePowerUp (PowerUpTypes.SpeedIncrease, true);
				DataManager.instance.UpdateSpeedBoostCount (-1);
				InGameRightPanel.instance.DisableAll ();
				break;
			}
			case ClickType.OnClickDoubleCoin:
			{
				GameManager.instance.activatePowerUp (PowerUpTypes.DoubleCoin, true);
				DataManager.instance.UpdateCoinDoublerCount (-1);
				InGameRightPanel.instance.DisableAll ();
				break;
			}
			#endregion

			case ClickType.mysteryBoxTimerPopupDisable:
			{
				// Hides the mystery box timer popup.
				GUIManager.instance.ShowMysterBoxTimerPopup(false);
				break;
			}

			#region BackKey_FreespinPanel
			case ClickType.BackFromFreeSpin:
				{
					// Back is refused with a toast while the reward panel is showing or the wheel
					// is spinning.
					if(!FreeSpinPanel.instance.rewardPanel.activeInHierarchy)
					{
						// Only a stopped wheel lets the player leave.
						if (!FreeSpinPanel.instance.m_spinWheelHandler.bIsSpinning) 
						{
							// The menu music restarts at volume 0.3 only when music is enabled,
							// then the screen stored in formerState returns.
							if(DataManager.instance.getMusicState())
								AudioManager.instance.playBackgroundMusic (true, AudioManager.instance.backgroundMusic_Menu, 0.3f);
							GUIManager.instance.freeSpinPanel.SetActive (false);
							GUIManager.instance.showGUI (GUIManager.instance.formerState);
						}
						else
						{
							GameManager.instance.ShowToastmsg ("You can not go back at this stage");
						}
					}
					else
					{
						GameManager.instance.ShowToastmsg ("You can not go back at this stage");
					}
					break;
				}
			#endregion

			#region Daliy Bonus
			case ClickType.ClaimDailyBonus:
			{
				
				break;
			}
			// NONE has no action beyond the shared ButtonPress.
			case ClickType.NONE:
			{
				
				break;
			}
			#endregion
			case ClickType.NoBackKey:
			{
				// Refuses back navigation with a toast.
				GameManager.instance.ShowToastmsg ("You can not go back at this stage");
				break;
			}
			case ClickType.OnClick_PrivacyHyperlink:
			{
				// The three hyperlink buttons each open a fixed page in the external browser.
				Application.OpenURL("https://www.publisher.example/privacy-policy");
				break;
			}
			case ClickType.OnClick_EulaHyperlink:
			{
				Application.OpenURL("https://www.publisher.example/eula");
				break;
			}
			case ClickType.OnClick_TermsHyperlink:
			{
				Application.OpenURL("https://www.publisher.example/terms-conditions");
				break;
			}
			case ClickType.OnClick_Hyperlink:
			{
				Debug.LogError("I am getting clicked");
          		   	// Reads the link under the last UI hit from a label on this same GameObject;
          		   	// with no label on it, the press does nothing but play ButtonPress.
          		   	UILabel lbl = GetComponent<UILabel>();
                      if (lbl != null)
                      {
                          // The URL is looked up at the last hit point, and only a non-empty
                          // result is opened.
                          string url = lbl.GetUrlAtPosition(UICamera.lastHit.point);
						  Debug.LogError("URL: " + url);
						  if (!string.IsNullOrEmpty(url))
                          {
						  	Application.OpenURL(url);
                          }
                      }
				break;
			}
			case ClickType.OnClickZaprPrivacyPolicy:
			{
				// Opens an external privacy policy page.
				Application.OpenURL("http://www.zapr.in/privacy/.");
				break;
			}
			#region DiwaliReward
			case ClickType.DiwaliRewardClaim:
				{
					// The claim is stored first, then the gift counts as one collected mystery
					// box.
					PlayerPrefs.SetInt ("DiwaliRewardClaimed", 1);
					DataManager.instance.SetNumOfMysteryBoxCollected (DataManager.instance.GetNumOfMysteryBoxCollected () + 1);
					// This source tells the mystery box button to give five super rewards, and
					// m_transitionfrom names the reward panel as the screen to leave from.
					MysteryBoxTimer.m_mysteryboxSource = MysteryBoxTimer.MysteryBoxSource.DIWALIGIFT;
					MysteryBox.m_transitionfrom = GUIState.DiwaliRewardPanel;
					MysteryBox.m_ChestSource = MysteryBox.eChestSource.DIWALI_REWARD;
					// The mystery box panel is shown before the reward panel is hidden.
					GUIManager.instance.ShowMysteryBoxPanel ();
					GUIManager.instance.HideDiwaliRewardPanel ();
					break;
				}
			#endregion
			#region NewFacebookImplementation
			case ClickType.FacebookLogin:
			{
				// Plays ButtonPress itself, when sound is on, and clears the flag so the shared
				// tail does not play it again.
				if (DataManager.instance.getSFXState())
					AudioManager.instance.playSoundEffect(SoundEffects.ButtonPress);
				playButtonPressSound = false;
					if (Application.internetReachability == NetworkReachability.NotReachable)
					{
						GUIManager.instance.ShowFullyUpgradePopup(true);
						GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text = Globals.GetText("No_Network_Connection");
					}
					else if (FacebookSDKManager.Instance.IsSessionValid() && FacebookSDKManager.isValidLogin)
					{
						// A valid session with a valid login makes this button log out, so it
						// toggles between login and logout.
						FacebookSDKManager.Instance.Logout();
					}
					else
					{
						// The login source is marked as the end screen before read permissions are
						// requested.
						GameManager._FBLoginSource = GameManager.eFacebookLoginSource.END_SCREEN;
						FacebookSDKManager.Instance.LoginWithReadPermissions (new List<string>() { "user_friends" });
					}
					break;
			}
			#endregion
			#region SpecialPowerUpPanel
			case ClickType.BackFromSpecialPowerUpPanel:
			{
				// Ignored while a popup is open; otherwise back sound and main menu.
				if(!GUIManager.ispopupOn){
					if(DataManager.instance.getSFXState())
						AudioManager.instance.playSoundEffect (SoundEffects.ButtonBack);
					GUIManager.instance.showGUI(GUIState.MainMenu);
				}
				break;
			}

			case ClickType.UpgradeSpecialPowerUp:
			{
				// Delegates the upgrade to SpecialPowerUpPanel.
				SpecialPowerUpPanel.instance.UpgradeCurrentItem ();
				break;
			}

			case ClickType.OnClickSpecialPowerUpPanel:
			{
				// Opens the special power-up screen and logs a home tap.
				GUIManager.instance.showGUI(GUIState.SpecialPowerUp);
				FirebaseAnalyticsManager.SharedInstance.SendAnalyticEvent_HomeTap (A_HomeTap.Me);
				break;				
			}

			#endregion

			case ClickType.OnClickSpinPanelReward:
			{
				// The reward name is read and logged before the reward panel is closed.
				FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_Spinwheel (FirebaseAnalyticsManager.SharedInstance.GetRewardName (FreeSpinPanel.instance.CurrentReward),"Continue");
				FreeSpinPanel.instance.DisableRewardPanel ();
				break;			
			}

			case ClickType.OnClickMoreGames:
			{
				// More games show only after RGMoreGameManger is initialized; the home-tap event
				// is sent either way.
				if(RGMoreGameManger.Instance.bIsMoreGameInitilized)
				{
					RGMoreGameManger.Instance.ShowMoreGames ();
				}
				FirebaseAnalyticsManager.SharedInstance.SendAnalyticEvent_HomeTap(A_HomeTap.MoreGames);
				break;			
			}

			case ClickType.FacebookInvite:
			{
				// Offline shows the no-network message; online sends an app request. Both paths
				// return, so no ButtonPress plays.
				if (Application.internetReachability == NetworkReachability.NotReachable) 
				{
					GUIManager.instance.ShowFullyUpgradePopup (true);
					GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp> ().m_desc.text = Globals.GetText ("No_Network_Connection");
					return;
				}
				FacebookSDKManager.Instance.SendAppRequest ("Can you beat my score in Golmaal Junior");
				return;
			}

		}

		// Shared tail for cases that break: ButtonPress is requested here without the getSFXState
		// check used elsewhere.
		if(playButtonPressSound)
		{
			AudioManager.instance.playSoundEffect (SoundEffects.ButtonPress);
		}
	}


	/// <summary>
	/// Opens GPGS panel.
	/// </summary>
	public void OpenGPGSPanel()
    {
        // Hides the main menu and opens the GPGS panel when the current screen allows it;
        // GPGSPanelOpen calls it directly or through the login handler. The main menu is hidden
        // before the checks, so it stays hidden even when they block the panel.
        GUIManager.instance.mainMenuPanel.SetActive (false);
        GUIState currentState = GUIManager.instance.guiState;

        // The panel opens only outside character selection, store, daily challenge, timer mystery
        // box and stats, and only before a game has started.
        if (GUIManager.instance.guiState != GUIState.CharacterSelection)
        {
            if (currentState != GUIState.Store
			    && currentState != GUIState.DailyChallenge
			    	&& currentState != GUIState.TimerMysteryBox 
                    && currentState != GUIState.Stats
                    && !GUIManager.instance.GameStarted) 
            {
                GUIManager.instance.showGUI (GUIState.GPGSPanelOpen);
            }
        }
    }
	IEnumerator Disable(){
		// WaitForSeconds uses scaled time, so with Time.timeScale at 0 this two-second wait does
		// not advance before this GameObject is deactivated.
		yield return new WaitForSeconds(2);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides the registered popup, if any, and clears the popup flag; DisablePopup,
	/// PopUpToStoreNaans, FreePowerUpContinue and FreeFaceBookRewardOk_btn use it.
	/// </summary>
	public void DisablePopUp()
	{
		RGPluginsLogs.Log("DisablePopUp() :: GUIManager.PopupObject = " + GUIManager.PopupObject);
		// The null check lets this run when no popup object was registered.
		if (GUIManager.PopupObject != null) 
		{
			GUIManager.PopupObject.transform.ActiveRecursively (false);
		}
		// The flag is cleared even when there was no popup object to hide.
		GUIManager.ispopupOn = false;
	}

    /// <summary>
    /// Short Android toast at the bottom of the screen.
    /// </summary>
    private void ShowToastmsg(string msg)
    {
        AndroidUtil.ShowToast(msg, ToastDuration.Short, ToastPosition.bottom);
    }

	/// <summary>
	/// Skips the active mission at _index by paying GUIManager's skip cost. Callers pass 0 to 2,
	/// which must be valid indices in activeMissions. Example: cost 100 with 250 coins leaves 150;
	/// with 80 coins the buy-more-coins popup opens and nothing changes.
	/// </summary>
	void BuyMission(int _index)
	{
		// The skip cost comes from GUIManager and does not depend on which mission is skipped.
		int cost = GUIManager.instance.GetSkipCost ();
		if(DataManager.instance.GetTotalCoins () >= cost)
		{
			DataManager.instance.adjustTotalCoins(-cost);
			DataManager.instance.SpentCoinOnShopping (cost);
			DataManager.instance.SetTotalSkippedMission (DataManager.instance.GetTotalSkippedMission () + 1);
			// The mission is marked complete, then the mission complete screen is shown and
			// refreshed before MissionManager handles the completion and the panel moves on to the
			// level-up step.
			MissionManager.instance.activeMissions[_index].MarkCompleteStatus(true);
			GUIManager.instance.showGUI(GUIState.MissionComplete);
			MissionCompletePanel.instance.UpdateData();
			MissionManager.instance.MissionComplete(MissionManager.instance.activeMissions[_index]);
			MissionCompletePanel.instance.GoToLevelUp();
		    RGAnalyticsManager.SendEvent_LittleSingham("Mission_Skip", (DataManager.instance.GetProgressionLevel() + 1).ToString(), MissionManager.instance.activeMissions[_index].id, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Sink", "1", cost.ToString(), DataManager.instance.GetTotalCoins().ToString());
            FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_MissionSkip(_index, "missions");
		}
		else
		{
			GUIManager.instance.ShowBuyMoreCoinsPopup();
		}
	}

	void OnMissionCompletionNextButtonEvent()
	{
		// Badges are checked in order at one-based levels 25, 50, 75 and 100; the first one that
		// is reached but not yet held is granted, and the method returns. Each call grants at most
		// one: a player at level 80 with no badges gets bronze now, silver on the next call and
		// gold on the one after.
		if (DataManager.instance.GetProgressionLevel () + 1 >= 25 && !DataManager.instance.GetBronzebadge ()) 
		{
			GUIManager.instance.showGUI (GUIState.BadgeUnlock);
			DataManager.instance.SetBronzeBadge (true);
			return;
		}		
		else if (DataManager.instance.GetProgressionLevel () + 1 >= 50 && !DataManager.instance.GetSilverbadge ()) 
		{
			GUIManager.instance.showGUI (GUIState.BadgeUnlock);
			DataManager.instance.SetSilverBadge (true);
			return;
		}
		else if (DataManager.instance.GetProgressionLevel () + 1 >= 75 && !DataManager.instance.GetGoldbadge ()) 
		{
			GUIManager.instance.showGUI (GUIState.BadgeUnlock);
			DataManager.instance.SetGoldBadge (true);
			return;
		}
		else if (DataManager.instance.GetProgressionLevel () + 1 >= 100 && !DataManager.instance.GetPlatinumbadge ()) 
		{
			GUIManager.instance.showGUI (GUIState.BadgeUnlock);
			DataManager.instance.SetPlatinumBadge (true);
			return;
		}
		else if(DataManager.instance.GetProgressionLevel () > 0 
			&& (DataManager.instance.GetProgressionLevel () + 1) % 3 == 0 
			&& DataManager.instance.GetRatePanelStatus () == false)
		{
			// Offered when the zero-based level is above 0, the one-based level is a multiple of 3
			// and the panel is still pending. Example: level 2 gives 3 % 3 == 0. This branch does
			// not return, so the screen choice below still runs with the popup open.
			GUIManager.instance.ShowRateusPopup (true);
			if(GUIManager.instance.endGamePanel.activeInHierarchy)
			{
				// The end panel's character object is hidden while the rate popup shows.
				GUIManager.instance.endGamePanel.GetComponent<EndGamePanel>().EnableCharacter().SetActive(false);
			}
			// Registering the popup lets the generic popup closers hide the rate panel.
			GUIManager.ispopupOn = true;
			GUIManager.PopupObject = GUIManager.instance.RateusPanel;
		}
		// A pending level-up comes first, then the end screen for INGAME sources.
		if (MissionManager.instance.IsLevelUp ())
		{
			GUIManager.instance.showGUI (GUIState.LevelUp);
		}
		else if(MissionCompletePanel._Source == MissionCompletePanel.eSourceType.INGAME)
		{
			GUIManager.instance.showGUI (GUIState.EndGame);
		} 
		else if(DataManager.instance.GetProgressionLevel () + 2 < MissionManager.instance.maxLevel)
		{
			// Chosen while the one-based next level is below maxLevel. Example: maxLevel 100 at
			// level 97 gives 99 < 100 and this screen; at level 98 it gives 100, and the final
			// branch returns to the main menu.
			GUIManager.instance.showGUI (GUIState.MissionComplete);
		}else{

			// The popped state is closed and the panel hidden before the main menu is shown.
			MissionCompletePanel.instance.ClosePoppedUpState ();
			GUIManager.instance.HideMissionCompletePanel(false);
			GUIManager.instance.showGUI (GUIState.MainMenu);
		}
	}

	private IEnumerator ApplicationKill(){

		yield return new WaitForSeconds (0.5f);
	}

	/// <summary>
	/// Callback for the exit interstitial started by QuitMenuPopUp: audio resumes, then the quit
	/// popup appears.
	/// </summary>
	void OnExitAd(AdRequestInfo adReqInfo)
	{
		AdMonetizationVariables.ResumeAudio ();
		GUIManager.instance.ShowQuitPopup ();
	}
}
