/*
 * On each enable, sets the claim button's click type and marks this panel's own receiver
 * NoBackKey.
 */
using UnityEngine;

public class DiwaliRewardsPanel : MonoBehaviour
{
    public GUIClickEventReceiver ClaimButton = null;

    private void OnEnable()
    {
        ClaimButton.clickType = ClickType.DiwaliRewardClaim;
        gameObject.GetComponent<GUIClickEventReceiver>().clickType = ClickType.NoBackKey;
    }
}
