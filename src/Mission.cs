using UnityEngine;

/// <summary>
/// One mission: reach goal on a counter. Run counters (distance) count within one run; the others
/// count from the moment the mission became active, whose counter value is kept under
/// "Mission_&lt;id&gt;_Start". Completion is kept under "Mission_&lt;id&gt;_Done".
/// </summary>
[System.Serializable]
public class Mission
{
	public enum eCounter
	{
		RunDistance,
		RunDistanceNoPowerUps,
		PowerUps,
		Shields,
		DoubleCoins,
		MysteryBoxes,
		Laps,
		Jetpacks
	}

	public string id;
	/// <summary>Localisation key of the description; its {0} is the goal.</summary>
	public string descriptionKey;
	public eCounter counter;
	public int goal;

	public Mission(string id, string descriptionKey, eCounter counter, int goal)
	{
		this.id = id;
		this.descriptionKey = descriptionKey;
		this.counter = counter;
		this.goal = goal;
	}

	string DoneKey
	{
		get { return "Mission_" + id + "_Done"; }
	}

	string StartKey
	{
		get { return "Mission_" + id + "_Start"; }
	}

	public bool IsPerRun()
	{
		return counter == eCounter.RunDistance || counter == eCounter.RunDistanceNoPowerUps;
	}

	public bool IsCompleted()
	{
		return PlayerPrefs.GetInt(DoneKey, 0) == 1;
	}

	public void MarkCompleteStatus(bool complete)
	{
		PlayerPrefs.SetInt(DoneKey, complete ? 1 : 0);
	}

	/// <summary>Records where a counted mission starts from, the first time it becomes active.</summary>
	public void Begin()
	{
		if (!IsPerRun() && !PlayerPrefs.HasKey(StartKey))
		{
			PlayerPrefs.SetInt(StartKey, GetCounterValue());
		}
	}

	/// <summary>How far the mission has come, from 0 to goal.</summary>
	public int GetProgress()
	{
		if (IsCompleted())
		{
			return goal;
		}
		int progress = GetCounterValue();
		if (!IsPerRun())
		{
			progress -= PlayerPrefs.GetInt(StartKey, 0);
		}
		return Mathf.Clamp(progress, 0, goal);
	}

	public bool IsGoalReached()
	{
		return GetProgress() >= goal;
	}

	public string GetDescription()
	{
		return string.Format(Globals.GetText(descriptionKey), goal);
	}

	int GetCounterValue()
	{
		DataManager data = DataManager.instance;
		switch (counter)
		{
			case eCounter.RunDistance:
				return data.GetRunOnlyDistance();
			case eCounter.RunDistanceNoPowerUps:
				return (int)data.GetCumulativeDistanceMovedForMission_NoPowerUps();
			case eCounter.PowerUps:
				return data.GetNumOfMagnetPowerUpsCollected() + data.GetNumOfShieldPowerUpsCollected() + data.GetNumOfSpeedPowerUpsCollected();
			case eCounter.Shields:
				return data.GetNumOfShieldPowerUpsCollectedForMission();
			case eCounter.DoubleCoins:
				return data.GetNumOfDoubleCoinPowerUpsCollectedForMission();
			case eCounter.MysteryBoxes:
				return data.GetNumOfMysteryBoxCollected();
			case eCounter.Laps:
				return data.GetLapCountForMission();
			case eCounter.Jetpacks:
				return data.GetTotalJetpackCollectedForMission();
		}
		return 0;
	}
}
