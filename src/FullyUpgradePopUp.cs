using UnityEngine;

/// <summary>
/// The generic message popup (GUIManager.FullyupgradePopup): callers write its message into m_desc.
/// </summary>
public class FullyUpgradePopUp : MonoBehaviour
{
	public Fix3dTextCS m_desc;
	public GUIClickEventReceiver okButton;

	void OnEnable()
	{
		okButton.clickType = ClickType.DisablePopup;
	}
}
