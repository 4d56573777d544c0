using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Three missions a level. The level's missions come from a fixed list, set by set, with goals that
/// grow each time the list comes round again. A mission completes when its counter reaches its goal
/// (checked every frame) or when it is skipped for coins; each completion gives a star, and the
/// level's three stars let the player level up.
/// </summary>
public class MissionManager : MonoBehaviour
{
	public static MissionManager instance;

	/// <summary>The current level's missions.</summary>
	public List<Mission> activeMissions = new List<Mission>();
	/// <summary>The levels whose missions come next, the current one first.</summary>
	public List<int> MissionProgressionList = new List<int>();
	/// <summary>Set when a mission completes; cleared when a run starts and after a level-up.</summary>
	public bool IsMissionCompleted;
	public int maxLevel = 100;
	public int missionsPerLevel = 3;
	/// <summary>How many levels MissionProgressionList holds ahead.</summary>
	public int progressionListLength = 3;

	private int loadedLevel = -1;

	/// <summary>The mission list: level L takes set L modulo the number of sets.</summary>
	private static readonly Mission[] missionList = new Mission[]
	{
		new Mission("RunDistance_A", "Mission_RunDistance", Mission.eCounter.RunDistance, 200),
		new Mission("PowerUps_A", "Mission_PowerUps", Mission.eCounter.PowerUps, 3),
		new Mission("MysteryBoxes_A", "Mission_MysteryBoxes", Mission.eCounter.MysteryBoxes, 1),

		new Mission("Laps_A", "Mission_Laps", Mission.eCounter.Laps, 1),
		new Mission("Shields_A", "Mission_Shields", Mission.eCounter.Shields, 2),
		new Mission("Jetpacks_A", "Mission_Jetpacks", Mission.eCounter.Jetpacks, 1),

		new Mission("RunDistanceNoPowerUps_A", "Mission_RunDistanceNoPowerUps", Mission.eCounter.RunDistanceNoPowerUps, 300),
		new Mission("DoubleCoins_A", "Mission_DoubleCoins", Mission.eCounter.DoubleCoins, 2),
		new Mission("RunDistance_B", "Mission_RunDistance", Mission.eCounter.RunDistance, 500)
	};

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		UpdateMissionProgressionList();
	}

	void Update()
	{
		for (int i = 0; i < activeMissions.Count; i++)
		{
			Mission mission = activeMissions[i];
			// Run counters only count while a run is on; the last run's distance does not complete a new mission.
			if (mission.IsCompleted() || (mission.IsPerRun() && !GameManager.instance.isGameActive()))
			{
				continue;
			}
			if (mission.IsGoalReached())
			{
				MissionComplete(mission);
				ShowMissionNotification(mission);
			}
		}
	}

	/// <summary>Fills MissionProgressionList with the player's level and the ones after it, and loads the first one's missions.</summary>
	public void UpdateMissionProgressionList()
	{
		MissionProgressionList.Clear();
		for (int level = DataManager.instance.GetProgressionLevel(); level < maxLevel && MissionProgressionList.Count < progressionListLength; level++)
		{
			MissionProgressionList.Add(level);
		}
		GetNextMissions();
	}

	/// <summary>Makes the missions of the first level in MissionProgressionList the active ones.</summary>
	public void GetNextMissions()
	{
		if (MissionProgressionList.Count == 0)
		{
			activeMissions.Clear();
			return;
		}
		int level = MissionProgressionList[0];
		if (level == loadedLevel)
		{
			return;
		}
		loadedLevel = level;
		activeMissions = GetMissionsOfLevel(level);
		for (int i = 0; i < activeMissions.Count; i++)
		{
			activeMissions[i].Begin();
		}
	}

	List<Mission> GetMissionsOfLevel(int level)
	{
		int sets = missionList.Length / missionsPerLevel;
		int set = level % sets;
		int round = level / sets;
		List<Mission> missions = new List<Mission>();
		for (int i = 0; i < missionsPerLevel; i++)
		{
			Mission m = missionList[set * missionsPerLevel + i];
			missions.Add(new Mission(m.id + "_L" + level, m.descriptionKey, m.counter, m.goal * (round + 1)));
		}
		return missions;
	}

	/// <summary>Credits a completed mission: a star and one more completed mission of the level.</summary>
	public void MissionComplete(Mission mission)
	{
		mission.MarkCompleteStatus(true);
		DataManager.instance.UpdateStarCount(1);
		DataManager.instance.IncrementCurrentMissionsCompleted(1);
		IsMissionCompleted = true;
		Debug.Log("Mission complete: " + mission.GetDescription());
	}

	/// <summary>True when the stars for the next level are there.</summary>
	public bool IsLevelUp()
	{
		return DataManager.instance.GetStarCount() >= LevelUpManager.instance.GetNumberOfStarsRequiredforCurrenLevel();
	}

	/// <summary>A run starts: the goals counted within one run start again from 0.</summary>
	public void ResetExactlyGoals()
	{
		DataManager.instance.SetCumulativeDistanceMovedForMission_NoPowerUps(0f);
		IsMissionCompleted = false;
	}

	void ShowMissionNotification(Mission mission)
	{
		if (GUIManager.instance.guiState != GUIState.InGame)
		{
			return;
		}
		GUIManager.instance.missionNotificationText.gameObject.SetActive(true);
		GUIManager.instance.missionNotificationText.text = Globals.GetText("Mission_Complete") + " " + mission.GetDescription();
	}
}
