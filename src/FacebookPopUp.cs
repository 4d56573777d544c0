/*
 * Sets the two buttons' click actions each time the popup is enabled.
 */
using UnityEngine;

public class FacebookPopUp : MonoBehaviour
{
    public GUIClickEventReceiver Yes_btn, No_btn;

    void OnEnable()
    {
        Yes_btn.clickType = ClickType.ShowLeaderboard;
        No_btn.clickType = ClickType.DisablePopup;

    }
}
