using UnityEngine;

/// <summary>
/// Holds the dark overlay that dims the screen behind popups.
/// </summary>
public class UIManager : MonoBehaviour
{
	public GameObject blackTilt;

	void Awake()
	{
		// Reached through MBSingleton, which may create this component on a bare object.
		if (blackTilt == null)
		{
			blackTilt = new GameObject("BlackTilt");
			blackTilt.SetActive(false);
		}
	}

	public void SetActiveBlackTilt(bool active)
	{
		blackTilt.SetActive(active);
	}
}
