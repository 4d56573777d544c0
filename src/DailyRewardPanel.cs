using System;
using UnityEngine;

/// <summary>
/// The daily-login reward strip on the main menu: the cards day1 to day5 of a five-day cycle. The
/// first time the menu shows on a new date the next day of the cycle is claimed: its coins go to
/// DataManager, a gift box opens on the box panel. PlayerPrefs "DailyRewardDay" keeps the cycle day
/// last claimed (0 to 4), "DailyRewardDate" the date it was claimed on.
/// </summary>
public class DailyRewardPanel : MonoBehaviour
{
	public const string KEY_DAY = "DailyRewardDay";
	public const string KEY_DATE = "DailyRewardDate";

	/// <summary>The coins of each day, as the texts Day_2_Reward to Day_4_Reward name them.</summary>
	public int[] coins = { 0, 500, 1000, 2000, 0 };

	public DailyRewardSubPanel day1;
	public DailyRewardSubPanel day2;
	public DailyRewardSubPanel day3;
	public DailyRewardSubPanel day4;
	public DailyRewardSubPanel day5;

	DailyRewardSubPanel[] days;
	bool boxShown;

	void Awake()
	{
		days = new DailyRewardSubPanel[] { day1, day2, day3, day4, day5 };
		for (int i = 0; i < days.Length; i++)
			days[i].DayNumber = i;
	}

	void OnEnable()
	{
		ShowStatus();
	}

	void Update()
	{
		string today = DateTime.Now.ToString("yyyy-MM-dd");
		if (PlayerPrefs.GetString(KEY_DATE) == today)
			return;
		int day = (PlayerPrefs.GetInt(KEY_DAY, -1) + 1) % days.Length;
		PlayerPrefs.SetInt(KEY_DAY, day);
		PlayerPrefs.SetString(KEY_DATE, today);
		if (days[day].m_Rewards == DailyRewardSubPanel.Rewards.COINS)
		{
			DataManager.instance.adjustTotalCoins(coins[day]);
		}
		else
		{
			// The super box opens through the click code's only five-reward source.
			MysteryBoxTimer.m_mysteryboxSource = days[day].m_Rewards == DailyRewardSubPanel.Rewards.SUPER_MYSTERY_BOX
				? MysteryBoxTimer.MysteryBoxSource.DIWALIGIFT : MysteryBoxTimer.MysteryBoxSource.NONE;
			MysteryBox.m_transitionfrom = GUIState.MainMenu;
			MysteryBox.m_ChestSource = MysteryBox.eChestSource.FREE_BOX;
			GUIManager.instance.ShowMysteryBoxPanel();
			boxShown = true;
		}
		ShowStatus();
	}

	/// <summary>A day's box still closed when the menu hides is put back, to be claimed at the next menu.</summary>
	void OnDisable()
	{
		if (boxShown && GUIManager.instance.mysteryBoxObj.activeSelf)
		{
			GUIManager.instance.mysteryBoxObj.SetActive(false);
			if (MysteryBox.instance.closedBox.activeSelf)
			{
				PlayerPrefs.SetInt(KEY_DAY, PlayerPrefs.GetInt(KEY_DAY) - 1);
				PlayerPrefs.DeleteKey(KEY_DATE);
			}
		}
		boxShown = false;
	}

	/// <summary>Days up to the last one claimed show their tick, the rest are locked.</summary>
	void ShowStatus()
	{
		int claimed = PlayerPrefs.GetInt(KEY_DAY, -1);
		for (int i = 0; i < days.Length; i++)
			days[i].m_PanelStatus = i <= claimed ? DailyRewardSubPanel.PanelStatus.CLAIMED : DailyRewardSubPanel.PanelStatus.LOCKED;
	}
}
