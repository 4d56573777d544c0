using UnityEngine;

/// <summary>
/// The player's saved data and the counters of the current run. Each saved value is one PlayerPrefs
/// key, read on every Get and written on every Set or Update. Run values are fields that
/// ResetRunData clears at each run start; SaveRunResults carries them into the saved data at the end.
/// </summary>
public class DataManager : MonoBehaviour
{
	public static DataManager instance;

	/// <summary>Coins picked up in this run; added to the total by SaveRunResults.</summary>
	public int levelCoins;
	/// <summary>Tokens picked up in this run (they go to the token balance at once).</summary>
	public int levelPremiumCoins;
	/// <summary>Multiplies the score that each metre gives; 1 outside the score power-ups.</summary>
	public float scoreMult = 1;
	public int numOfMilestonePowerUpCollected;
	public int RunNumber;
	/// <summary>Cached copy of getAdRemoval(), refreshed when the purchase grants it.</summary>
	public int AdRemoval;

	private float score;
	/// <summary>The score multiplier of the player's level for this run: the level plus one, at most 30.</summary>
	private int levelScoreMult = 1;
	private float runDistance;
	private float distanceNoPowerUps;
	private int lapCount;
	private int highLightedCharacter = (int)CharacterType.NONE;

	private const string KEY_TOTAL_COINS = "TotalCoins";
	private const string KEY_COINS_SPENT = "CoinsSpentOnShopping";
	private const string KEY_HIGH_SCORE = "HighScore";
	private const string KEY_UNSUBMITTED_HIGH_SCORE = "UnsubmittedHighScore";
	private const string KEY_NEXT_FRIENDS_SCORE = "NextFriendsScore";
	private const string KEY_MUSIC = "Music";
	private const string KEY_SFX = "SFX";
	private const string KEY_LANGUAGE = "Language";
	private const string KEY_AD_REMOVAL = "AdRemoval";
	private const string KEY_RATE_PANEL = "RatePanelStatus";
	private const string KEY_STARTER_PACK = "StarterPack";
	private const string KEY_COIN_DOUBLER_ACTIVE = "CoinDoublerActive";
	private const string KEY_PROGRESSION_LEVEL = "ProgressionLevel";
	private const string KEY_STARS = "StarCount";
	private const string KEY_CURRENT_MISSIONS_COMPLETED = "CurrentMissionsCompleted";
	private const string KEY_SKIPPED_MISSIONS = "TotalSkippedMission";
	private const string KEY_BRONZE = "BronzeBadge";
	private const string KEY_SILVER = "SilverBadge";
	private const string KEY_GOLD = "GoldBadge";
	private const string KEY_PLATINUM = "PlatinumBadge";
	private const string KEY_REVIVE = "ReviveCount";
	private const string KEY_HEAD_START = "HeadStartCount";
	private const string KEY_MEGA_HEAD_START = "MegaHeadStartCount";
	private const string KEY_SCORE_BOOSTER = "ScoreBoosterCount";
	private const string KEY_HOVER_BOARD = "HoverBoardCount";
	private const string KEY_SHIELD = "ShieldCount";
	private const string KEY_MAGNET = "MagnetCount";
	private const string KEY_SPEED_BOOST = "SpeedBoostCount";
	private const string KEY_COIN_DOUBLER = "CoinDoublerCount";
	private const string KEY_USED_HEAD_START = "UsedHeadStartCount";
	private const string KEY_USED_MEGA_HEAD_START = "UsedMegaHeadStartCount";
	private const string KEY_MAGNETS_COLLECTED = "NumOfMagnetPowerUpsCollected";
	private const string KEY_SHIELDS_COLLECTED = "NumOfShieldPowerUpsCollected";
	private const string KEY_SHIELDS_FOR_MISSION = "NumOfShieldPowerUpsCollectedForMission";
	private const string KEY_SPEEDS_COLLECTED = "NumOfSpeedPowerUpsCollected";
	private const string KEY_DOUBLE_COINS_FOR_MISSION = "NumOfDoubleCoinPowerUpsCollectedForMission";
	private const string KEY_JETPACKS_FOR_MISSION = "TotalJetpackCollectedForMission";
	private const string KEY_LAPS_FOR_MISSION = "LapCountForMission";
	private const string KEY_MYSTERY_BOXES_COLLECTED = "NumOfMysteryBoxCollected";
	private const string KEY_MYSTERY_BOXES_BOUGHT = "BoughtMysteryBoxCount";
	private const string KEY_TIMER_BOX_OPENED = "TimerMysteryBoxOpenCount";
	private const string KEY_DAILY_WORD = "DailyChallengePickedUpWord";

	void Awake()
	{
		instance = this;
		AdRemoval = getAdRemoval();
	}

	#region Run

	/// <summary>Clears the run counters; GameManager calls it when a run starts.</summary>
	public void ResetRunData()
	{
		score = 0f;
		runDistance = 0f;
		distanceNoPowerUps = 0f;
		lapCount = 0;
		levelCoins = 0;
		levelPremiumCoins = 0;
		scoreMult = 1;
		levelScoreMult = Mathf.Clamp(GetProgressionLevel() + 1, 0, 30);
		numOfMilestonePowerUpCollected = 0;
	}

	/// <summary>Moves the run on by metres: raises the run distance and the score (metres times the level's multiplier times scoreMult).</summary>
	public void AddRunDistance(float metres)
	{
		runDistance += metres;
		distanceNoPowerUps += metres;
		score += metres * levelScoreMult * scoreMult;
	}

	/// <summary>
	/// Ends the run: the run's coins (doubled while the coin doubler is owned) go to the total, and a
	/// score above the high score becomes the high score and the score still to be posted.
	/// </summary>
	public void SaveRunResults()
	{
		if (PlayerPrefs.GetInt(KEY_COIN_DOUBLER_ACTIVE, 0) == 1)
		{
			levelCoins *= 2;
		}
		adjustTotalCoins(levelCoins);
		int runScore = getScore();
		if (runScore > getHighScore())
		{
			PlayerPrefs.SetInt(KEY_HIGH_SCORE, runScore);
			SetUnsubmittedHighScore(runScore);
		}
	}

	/// <summary>The run's score; both forms of the call return the same value.</summary>
	public int getScore(bool current = true)
	{
		return (int)score;
	}

	public int GetRunOnlyDistance()
	{
		return (int)runDistance;
	}

	/// <summary>The whole distance of this run, in metres.</summary>
	public int GetTotalDistanceCovered()
	{
		return (int)runDistance;
	}

	/// <summary>The last lap announced in this run.</summary>
	public int GetLapcount()
	{
		return lapCount;
	}

	public void SetLapcount(int count)
	{
		lapCount = count;
	}

	public int getLevelCoins()
	{
		return levelCoins;
	}

	/// <summary>Adds the tokens picked up to this run's tally.</summary>
	public void setLevelPremiumCoins(int amount)
	{
		levelPremiumCoins += amount;
	}

	/// <summary>Distance run since the last power-up pick-up in this run.</summary>
	public float GetCumulativeDistanceMovedForMission_NoPowerUps()
	{
		return distanceNoPowerUps;
	}

	public void SetCumulativeDistanceMovedForMission_NoPowerUps(float distance)
	{
		distanceNoPowerUps = distance;
	}

	#endregion

	#region Coins and scores

	public int GetTotalCoins()
	{
		return PlayerPrefs.GetInt(KEY_TOTAL_COINS, 0);
	}

	public void adjustTotalCoins(int delta)
	{
		PlayerPrefs.SetInt(KEY_TOTAL_COINS, GetTotalCoins() + delta);
	}

	public int GetCoinsSpentOnShopping()
	{
		return PlayerPrefs.GetInt(KEY_COINS_SPENT, 0);
	}

	public void SpentCoinOnShopping(int amount)
	{
		PlayerPrefs.SetInt(KEY_COINS_SPENT, GetCoinsSpentOnShopping() + amount);
	}

	/// <summary>Turns on the bought coin doubler: from now on a run's coins count twice.</summary>
	public void SetCoinDoublerActive()
	{
		PlayerPrefs.SetInt(KEY_COIN_DOUBLER_ACTIVE, 1);
	}

	public int getHighScore()
	{
		return PlayerPrefs.GetInt(KEY_HIGH_SCORE, 0);
	}

	public int GetUnsubmittedHighScore()
	{
		return PlayerPrefs.GetInt(KEY_UNSUBMITTED_HIGH_SCORE, 0);
	}

	public void SetUnsubmittedHighScore(int value)
	{
		PlayerPrefs.SetInt(KEY_UNSUBMITTED_HIGH_SCORE, value);
	}

	/// <summary>The score of the next friend above the player on the friends board.</summary>
	public int GetNextFriendsScore()
	{
		return PlayerPrefs.GetInt(KEY_NEXT_FRIENDS_SCORE, 0);
	}

	public void SetNextFriendsScore(int value)
	{
		PlayerPrefs.SetInt(KEY_NEXT_FRIENDS_SCORE, value);
	}

	#endregion

	#region Settings

	public bool getMusicState()
	{
		return PlayerPrefs.GetInt(KEY_MUSIC, 1) == 1;
	}

	public void setMusicState(bool on)
	{
		PlayerPrefs.SetInt(KEY_MUSIC, on ? 1 : 0);
	}

	public bool getSFXState()
	{
		return PlayerPrefs.GetInt(KEY_SFX, 1) == 1;
	}

	public void setSFXState(bool on)
	{
		PlayerPrefs.SetInt(KEY_SFX, on ? 1 : 0);
	}

	/// <summary>The language index (see Language and LanguageSelectionType); 0 is English.</summary>
	public int getLanguage()
	{
		return PlayerPrefs.GetInt(KEY_LANGUAGE, 0);
	}

	/// <summary>1 once the remove-ads purchase is owned, else 0.</summary>
	public int getAdRemoval()
	{
		return PlayerPrefs.GetInt(KEY_AD_REMOVAL, 0);
	}

	public void SetAdRemoval(int value)
	{
		PlayerPrefs.SetInt(KEY_AD_REMOVAL, value);
	}

	/// <summary>True once the player has answered the rate prompt.</summary>
	public bool GetRatePanelStatus()
	{
		return PlayerPrefs.GetInt(KEY_RATE_PANEL, 0) == 1;
	}

	public void SetRatePanelStatus(bool rated)
	{
		PlayerPrefs.SetInt(KEY_RATE_PANEL, rated ? 1 : 0);
	}

	/// <summary>The starter pack is owned; kept as the PlayerPrefsX bool "StarterPack" that the store reads.</summary>
	public bool StarterPackPurchased
	{
		get { return PlayerPrefsX.GetBool(KEY_STARTER_PACK); }
		set { PlayerPrefsX.SetBool(KEY_STARTER_PACK, value); }
	}

	#endregion

	#region Progression

	/// <summary>The player's level, from 0; screens show it plus one or two.</summary>
	public int GetProgressionLevel()
	{
		return PlayerPrefs.GetInt(KEY_PROGRESSION_LEVEL, 0);
	}

	public void IncrementProgressionLevel()
	{
		PlayerPrefs.SetInt(KEY_PROGRESSION_LEVEL, GetProgressionLevel() + 1);
	}

	public int GetStarCount()
	{
		return PlayerPrefs.GetInt(KEY_STARS, 0);
	}

	public void UpdateStarCount(int delta)
	{
		PlayerPrefs.SetInt(KEY_STARS, GetStarCount() + delta);
	}

	/// <summary>How many of the level's missions are complete.</summary>
	public int GetCurrentMissionsCompleted()
	{
		return PlayerPrefs.GetInt(KEY_CURRENT_MISSIONS_COMPLETED, 0);
	}

	public void IncrementCurrentMissionsCompleted(int delta)
	{
		PlayerPrefs.SetInt(KEY_CURRENT_MISSIONS_COMPLETED, GetCurrentMissionsCompleted() + delta);
	}

	public int GetTotalSkippedMission()
	{
		return PlayerPrefs.GetInt(KEY_SKIPPED_MISSIONS, 0);
	}

	public void SetTotalSkippedMission(int count)
	{
		PlayerPrefs.SetInt(KEY_SKIPPED_MISSIONS, count);
	}

	public bool GetBronzebadge()
	{
		return PlayerPrefs.GetInt(KEY_BRONZE, 0) == 1;
	}

	public void SetBronzeBadge(bool owned)
	{
		PlayerPrefs.SetInt(KEY_BRONZE, owned ? 1 : 0);
	}

	public bool GetSilverbadge()
	{
		return PlayerPrefs.GetInt(KEY_SILVER, 0) == 1;
	}

	public void SetSilverBadge(bool owned)
	{
		PlayerPrefs.SetInt(KEY_SILVER, owned ? 1 : 0);
	}

	public bool GetGoldbadge()
	{
		return PlayerPrefs.GetInt(KEY_GOLD, 0) == 1;
	}

	public void SetGoldBadge(bool owned)
	{
		PlayerPrefs.SetInt(KEY_GOLD, owned ? 1 : 0);
	}

	public bool GetPlatinumbadge()
	{
		return PlayerPrefs.GetInt(KEY_PLATINUM, 0) == 1;
	}

	public void SetPlatinumBadge(bool owned)
	{
		PlayerPrefs.SetInt(KEY_PLATINUM, owned ? 1 : 0);
	}

	#endregion

	#region Tokens and consumables

	/// <summary>The token balance (tokens pay for revives).</summary>
	public int GetReviveCount()
	{
		return PlayerPrefs.GetInt(KEY_REVIVE, 0);
	}

	public void UpdateReviveCount(int delta)
	{
		PlayerPrefs.SetInt(KEY_REVIVE, GetReviveCount() + delta);
	}

	/// <summary>Adds tokens (the in-run token pick-up).</summary>
	public void addToCurrency(int amount)
	{
		UpdateReviveCount(amount);
	}

	public int GetHeadStartCount()
	{
		return PlayerPrefs.GetInt(KEY_HEAD_START, 0);
	}

	public void UpdateHeadStartCount(int delta)
	{
		PlayerPrefs.SetInt(KEY_HEAD_START, GetHeadStartCount() + delta);
	}

	public int GetMegaHeadStartCount()
	{
		return PlayerPrefs.GetInt(KEY_MEGA_HEAD_START, 0);
	}

	public void UpdateMegaHeadStartCount(int delta)
	{
		PlayerPrefs.SetInt(KEY_MEGA_HEAD_START, GetMegaHeadStartCount() + delta);
	}

	public int GetScoreBoosterCount()
	{
		return PlayerPrefs.GetInt(KEY_SCORE_BOOSTER, 0);
	}

	public void UpdateScoreBoosterCount(int delta)
	{
		PlayerPrefs.SetInt(KEY_SCORE_BOOSTER, GetScoreBoosterCount() + delta);
	}

	public int GetHoverBoardCount()
	{
		return PlayerPrefs.GetInt(KEY_HOVER_BOARD, 0);
	}

	public void UpdateHoverBoardCount(int delta)
	{
		PlayerPrefs.SetInt(KEY_HOVER_BOARD, GetHoverBoardCount() + delta);
	}

	public int GetShieldCount()
	{
		return PlayerPrefs.GetInt(KEY_SHIELD, 0);
	}

	public void UpdateShieldCount(int delta)
	{
		PlayerPrefs.SetInt(KEY_SHIELD, GetShieldCount() + delta);
	}

	public int GetMagnetCount()
	{
		return PlayerPrefs.GetInt(KEY_MAGNET, 0);
	}

	public void UpdateMagnetCount(int delta)
	{
		PlayerPrefs.SetInt(KEY_MAGNET, GetMagnetCount() + delta);
	}

	public int GetSpeedBoostCount()
	{
		return PlayerPrefs.GetInt(KEY_SPEED_BOOST, 0);
	}

	public void UpdateSpeedBoostCount(int delta)
	{
		PlayerPrefs.SetInt(KEY_SPEED_BOOST, GetSpeedBoostCount() + delta);
	}

	public int GetCoinDoublerCount()
	{
		return PlayerPrefs.GetInt(KEY_COIN_DOUBLER, 0);
	}

	public void UpdateCoinDoublerCount(int delta)
	{
		PlayerPrefs.SetInt(KEY_COIN_DOUBLER, GetCoinDoublerCount() + delta);
	}

	public int GetUsedHeadStartCount()
	{
		return PlayerPrefs.GetInt(KEY_USED_HEAD_START, 0);
	}

	public void SetUsedHeadStartCount(int count)
	{
		PlayerPrefs.SetInt(KEY_USED_HEAD_START, count);
	}

	public int GetUsedMegaHeadStartCount()
	{
		return PlayerPrefs.GetInt(KEY_USED_MEGA_HEAD_START, 0);
	}

	public void SetUsedMegaHeadStartCount(int count)
	{
		PlayerPrefs.SetInt(KEY_USED_MEGA_HEAD_START, count);
	}

	#endregion

	#region Pick-up statistics and mission counters

	public int GetNumOfMagnetPowerUpsCollected()
	{
		return PlayerPrefs.GetInt(KEY_MAGNETS_COLLECTED, 0);
	}

	public void SetNumOfMagnetPowerUpsCollected(int count)
	{
		PlayerPrefs.SetInt(KEY_MAGNETS_COLLECTED, count);
	}

	public int GetNumOfShieldPowerUpsCollected()
	{
		return PlayerPrefs.GetInt(KEY_SHIELDS_COLLECTED, 0);
	}

	public void SetNumOfShieldPowerUpCollected(int count)
	{
		PlayerPrefs.SetInt(KEY_SHIELDS_COLLECTED, count);
	}

	public int GetNumOfShieldPowerUpsCollectedForMission()
	{
		return PlayerPrefs.GetInt(KEY_SHIELDS_FOR_MISSION, 0);
	}

	public void SetNumOfShieldPowerUpCollectedForMission(int count)
	{
		PlayerPrefs.SetInt(KEY_SHIELDS_FOR_MISSION, count);
	}

	public int GetNumOfSpeedPowerUpsCollected()
	{
		return PlayerPrefs.GetInt(KEY_SPEEDS_COLLECTED, 0);
	}

	public void SetNumOfSpeedPowerUpsCollected(int count)
	{
		PlayerPrefs.SetInt(KEY_SPEEDS_COLLECTED, count);
	}

	public int GetNumOfDoubleCoinPowerUpsCollectedForMission()
	{
		return PlayerPrefs.GetInt(KEY_DOUBLE_COINS_FOR_MISSION, 0);
	}

	public void SetNumOfDoubleCoinPowerUpsCollectedForMission(int count)
	{
		PlayerPrefs.SetInt(KEY_DOUBLE_COINS_FOR_MISSION, count);
	}

	public int GetTotalJetpackCollectedForMission()
	{
		return PlayerPrefs.GetInt(KEY_JETPACKS_FOR_MISSION, 0);
	}

	public void SetTotalJetpackCollectedForMission(int count)
	{
		PlayerPrefs.SetInt(KEY_JETPACKS_FOR_MISSION, count);
	}

	public int GetLapCountForMission()
	{
		return PlayerPrefs.GetInt(KEY_LAPS_FOR_MISSION, 0);
	}

	public void SetLapCountForMission(int count)
	{
		PlayerPrefs.SetInt(KEY_LAPS_FOR_MISSION, count);
	}

	/// <summary>Gift boxes collected (picked up, bought or opened from the timer).</summary>
	public int GetNumOfMysteryBoxCollected()
	{
		return PlayerPrefs.GetInt(KEY_MYSTERY_BOXES_COLLECTED, 0);
	}

	public void SetNumOfMysteryBoxCollected(int count)
	{
		PlayerPrefs.SetInt(KEY_MYSTERY_BOXES_COLLECTED, count);
	}

	public int GetBoughtMysteryBoxCount()
	{
		return PlayerPrefs.GetInt(KEY_MYSTERY_BOXES_BOUGHT, 0);
	}

	public void SetBoughtMysteryBoxCount(int count)
	{
		PlayerPrefs.SetInt(KEY_MYSTERY_BOXES_BOUGHT, count);
	}

	public int GetTimerMysteryBoxOpenCount()
	{
		return PlayerPrefs.GetInt(KEY_TIMER_BOX_OPENED, 0);
	}

	public void SetTimerMysteryBoxOpenCount(int count)
	{
		PlayerPrefs.SetInt(KEY_TIMER_BOX_OPENED, count);
	}

	/// <summary>The letters of the daily challenge's word picked up so far.</summary>
	public string GetActiveDailyChallengePickedUpWord()
	{
		return PlayerPrefs.GetString(KEY_DAILY_WORD, string.Empty);
	}

	public void SetActiveDailyChallengePickedUpWord(string letters)
	{
		PlayerPrefs.SetString(KEY_DAILY_WORD, letters);
	}

	#endregion

	#region Characters

	/// <summary>
	/// The character shown in the store, as a CharacterType value (the same number as
	/// LittleKrishnaManager.Character); the selected character until the store highlights another.
	/// </summary>
	public int GetHighLightedCharacter()
	{
		if (highLightedCharacter == (int)CharacterType.NONE)
		{
			return (int)CharacterManager.instance.CurrentSelChar;
		}
		return highLightedCharacter;
	}

	public void SetHighLightedCharacter(int character)
	{
		highLightedCharacter = character;
	}

	/// <summary>The coins that unlock the character (less its token discount), or -1 when it is owned.</summary>
	public int getCharacterCost(int character)
	{
		CharacterType type = (CharacterType)character;
		if (CharacterManager.instance.IsCharacterUnlocked(type))
		{
			return -1;
		}
		return CharacterManager.instance.GetCharacterUnlockAmount(type);
	}

	public void setSelectedCharacter(int character)
	{
		CharacterManager.instance.CurrentSelChar = (CharacterType)character;
	}

	public void purchaseCharacter(int character)
	{
		CharacterManager.instance.SetCharacterUnlocked((CharacterType)character);
	}

	#endregion
}
