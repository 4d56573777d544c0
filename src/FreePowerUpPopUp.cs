using UnityEngine;

/// <summary>
/// The free power-up offer at the start of a run: a rewarded video grants the chosen power-up.
/// </summary>
public class FreePowerUpPopUp : MonoBehaviour
{
	public enum CurrentPowerUp
	{
		SHIELD,
		MAGNET,
		SPEEDBOOST
	}

	/// <summary>
	/// The power-up granted when the video is watched to the end.
	/// </summary>
	public static CurrentPowerUp m_PowerUp;

	public GUIClickEventReceiver watchVideoButton;
	public GUIClickEventReceiver continueButton;
	public GUIClickEventReceiver shieldButton;
	public GUIClickEventReceiver magnetButton;
	public GUIClickEventReceiver speedBoostButton;

	void OnEnable()
	{
		watchVideoButton.clickType = ClickType.FreePowerUpAdShow;
		continueButton.clickType = ClickType.FreePowerUpContinue;
		shieldButton.clickType = ClickType.OnClickShieldBtn;
		magnetButton.clickType = ClickType.OnClickMagnet_btn;
		speedBoostButton.clickType = ClickType.OnClickSpeedboost_btn;
	}
}
