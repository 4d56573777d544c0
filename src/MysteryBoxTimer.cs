using System;
using UnityEngine;

/// <summary>
/// The free gift box on the menu, on the same object as its OnClickTimerMysteryBox button.
/// Opening it locks the box (GameManager.GachaLock) for lockHours; the time it opens again is
/// kept in PlayerPrefs "GachaUnlockTime" (DateTime ticks) and the wait shows on timerLabel.
/// </summary>
public class MysteryBoxTimer : MonoBehaviour
{
	public enum MysteryBoxSource
	{
		NONE,
		DAILYTIMER,
		DIWALIGIFT
	}

	public static MysteryBoxTimer instance;

	/// <summary>Where the box on the box panel came from; NONE once it is opened.</summary>
	public static MysteryBoxSource m_mysteryboxSource = MysteryBoxSource.NONE;

	public const string KEY_UNLOCK_TIME = "GachaUnlockTime";

	public float lockHours = 4f;
	public UILabel timerLabel;

	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		UpdateLock();
	}

	void Update()
	{
		UpdateLock();
	}

	/// <summary>
	/// Starts the wait until the next free box.
	/// </summary>
	public void OnClickTimerMysteryBox()
	{
		PlayerPrefs.SetString(KEY_UNLOCK_TIME, DateTime.Now.AddHours(lockHours).Ticks.ToString());
		UpdateLock();
	}

	public static TimeSpan GetTimeLeft()
	{
		if (!PlayerPrefs.HasKey(KEY_UNLOCK_TIME))
			return TimeSpan.Zero;
		TimeSpan left = new DateTime(long.Parse(PlayerPrefs.GetString(KEY_UNLOCK_TIME))) - DateTime.Now;
		return left > TimeSpan.Zero ? left : TimeSpan.Zero;
	}

	void UpdateLock()
	{
		TimeSpan left = GetTimeLeft();
		GameManager.GachaLock = left > TimeSpan.Zero;
		timerLabel.text = GameManager.GachaLock ? string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds) : string.Empty;
	}
}
