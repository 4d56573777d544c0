using System;
using System.Text;
using UnityEngine;

/// <summary>
/// The daily challenge: today's word comes from DailyChallengeData (DailyChallengeWordData.txt
/// through the plug-in), the letters picked up in runs spell it from the start
/// (DataManager's picked-up word), and once it is complete the day's reward can be claimed once.
/// PlayerPrefs "DailyChallengeDay" holds the day the picked-up letters belong to,
/// "DailyChallengeClaimedDay" the last day whose reward was claimed.
/// </summary>
public class DailyChallengeReward : MonoBehaviour
{
	public static DailyChallengeReward instance;

	public const string KEY_DAY = "DailyChallengeDay";
	public const string KEY_CLAIMED_DAY = "DailyChallengeClaimedDay";

	public PowerUpDataManager.eRewardType rewardType = PowerUpDataManager.eRewardType.COINS;
	public int rewardCount = 1000;

	public UILabel wordLabel;
	public UILabel statusLabel;
	public GUIClickEventReceiver rewardButton;
	public GUIClickEventReceiver backButton;

	static DailyChallengeData challengeData;

	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		rewardButton.clickType = ClickType.OnDailyChallengeRewardClick;
		backButton.clickType = ClickType.BackFromDailyChallenge;
		Refresh();
	}

	static int Today
	{
		get { return (int)(DateTime.Now.Date - new DateTime(2000, 1, 1)).TotalDays; }
	}

	/// <summary>Today's word.</summary>
	public static string GetActiveWord()
	{
		if (challengeData == null)
		{
			challengeData = ScriptableObject.CreateInstance<DailyChallengeData>();
			challengeData.ReadDataFromPlugin();
		}
		string[] words = challengeData.data.words;
		return words[Today % words.Length];
	}

	/// <summary>The letters of today's word picked up so far.</summary>
	public static string GetPickedUpLetters()
	{
		if (PlayerPrefs.GetInt(KEY_DAY, -1) != Today)
		{
			PlayerPrefs.SetInt(KEY_DAY, Today);
			DataManager.instance.SetActiveDailyChallengePickedUpWord(string.Empty);
		}
		return DataManager.instance.GetActiveDailyChallengePickedUpWord();
	}

	/// <summary>The next missing letter of today's word, or '\0' when it is complete.</summary>
	public static char GetNextLetter()
	{
		string word = GetActiveWord();
		string picked = GetPickedUpLetters();
		return picked.Length < word.Length ? word[picked.Length] : '\0';
	}

	/// <summary>A letter pick-up in a run: adds the next missing letter of today's word.</summary>
	public static void CollectLetter()
	{
		char letter = GetNextLetter();
		if (letter == '\0')
			return;
		DataManager.instance.SetActiveDailyChallengePickedUpWord(GetPickedUpLetters() + letter);
		Debug.Log("Daily challenge letter " + letter + ": " + GetPickedUpLetters() + " of " + GetActiveWord());
	}

	public static bool IsWordComplete()
	{
		return GetPickedUpLetters() == GetActiveWord();
	}

	public static bool IsRewardClaimed()
	{
		return PlayerPrefs.GetInt(KEY_CLAIMED_DAY, -1) == Today;
	}

	/// <summary>
	/// Grants the day's reward once the word is complete and it was not yet claimed today.
	/// </summary>
	public void OnDailyChallengeRewardClick()
	{
		if (IsWordComplete() && !IsRewardClaimed())
		{
			MysteryBox.GrantReward(rewardType, rewardCount, CharacterType.NONE);
			PlayerPrefs.SetInt(KEY_CLAIMED_DAY, Today);
			Debug.Log("Daily challenge reward: " + MysteryBox.GetRewardText(rewardType, rewardCount, CharacterType.NONE));
		}
		Refresh();
	}

	void Refresh()
	{
		string word = GetActiveWord();
		string picked = GetPickedUpLetters();
		StringBuilder shown = new StringBuilder();
		for (int i = 0; i < word.Length; i++)
		{
			if (i > 0)
				shown.Append(' ');
			shown.Append(i < picked.Length ? word[i] : '_');
		}
		wordLabel.text = shown.ToString();
		bool claimed = IsRewardClaimed();
		bool complete = picked == word;
		string reward = MysteryBox.GetRewardText(rewardType, rewardCount, CharacterType.NONE);
		if (claimed)
			statusLabel.text = "Reward claimed: " + reward;
		else if (complete)
			statusLabel.text = "Claim " + reward;
		else
			statusLabel.text = "Collect the letters in your runs: " + reward;
		rewardButton.gameObject.SetActive(complete && !claimed);
	}
}
