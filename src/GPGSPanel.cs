/*
 * Assigns click actions to the GPGS panel's buttons each time it is enabled, then checks the
 * sign-in state every frame while active.
 */
using UnityEngine;

public class GPGSPanel : MonoBehaviour {

	public GUIClickEventReceiver Achievements;
	public GUIClickEventReceiver LeaderBoard;
	public GUIClickEventReceiver SignOut;
	public GUIClickEventReceiver BackFromGPGS;

	void OnEnable()
	{
		// The panel's own receiver also gets the back action, so a click on the panel itself
		// closes it like the back button.
		this.gameObject.GetComponent<GUIClickEventReceiver>().clickType = ClickType.BackFromGPGS;
		this.Achievements.clickType = ClickType.ShowAchievementGPGS;
		this.LeaderBoard.clickType = ClickType.ShowLeaderboardGPGS;
		this.SignOut.clickType = ClickType.GPGSSignOut;
		this.BackFromGPGS.clickType = ClickType.BackFromGPGS;

	}

	void Update()
	{
		// When the player is signed out, the panel is hidden and the main menu is shown.
		if(!MBSingleton<GPGSManager>.Instance.IsGPGSLoggedIn())
		{
			GUIManager.instance.hideGPGSPanel();
			GUIManager.instance.showGUI(GUIState.MainMenu);
		}
	}

}
