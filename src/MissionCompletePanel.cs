using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the level's three missions with their goals and progress, a skip button for each open
/// mission, the level and its stars. It is "popped" when a completion has made a level-up due: then
/// Back and Next lead on to the badge and level-up screens.
/// </summary>
public class MissionCompletePanel : MonoBehaviour
{
	public enum eSourceType
	{
		MAINMENU,
		INGAME
	}

	/// <summary>Where the panel was opened from; in a run's results, Next goes on to the end screen.</summary>
	public static eSourceType _Source = eSourceType.MAINMENU;
	public static MissionCompletePanel instance;

	public bool popped;

	public UILabel mission1Label, mission2Label, mission3Label;
	public UILabel mission1Progress, mission2Progress, mission3Progress;
	public GUIClickEventReceiver skipMission1, skipMission2, skipMission3;
	public UILabel skipCostLabel;
	public UILabel levelLabel;
	public UILabel starsLabel;
	public GUIClickEventReceiver nextButton;
	public GUIClickEventReceiver backButton;

	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		// The panel that is showing is the one the buttons act on.
		instance = this;
		skipMission1.clickType = ClickType.BuyMission1;
		skipMission2.clickType = ClickType.BuyMission2;
		skipMission3.clickType = ClickType.BuyMission3;
		nextButton.clickType = ClickType.MissionCompletionNextButton;
		backButton.clickType = gameObject == GUIManager.instance.missionsPanel ? ClickType.BackFromMissions : ClickType.BackFromMissionCompletePanel;
		UpdateData();
	}

	/// <summary>Writes the missions, their progress, the level and the stars.</summary>
	public void UpdateData()
	{
		List<Mission> missions = MissionManager.instance.activeMissions;
		UILabel[] labels = { mission1Label, mission2Label, mission3Label };
		UILabel[] progress = { mission1Progress, mission2Progress, mission3Progress };
		GUIClickEventReceiver[] skips = { skipMission1, skipMission2, skipMission3 };
		for (int i = 0; i < labels.Length; i++)
		{
			bool shown = i < missions.Count;
			labels[i].text = shown ? missions[i].GetDescription() : string.Empty;
			if (!shown)
			{
				progress[i].text = string.Empty;
			}
			else if (missions[i].IsCompleted())
			{
				progress[i].text = Globals.GetText("Mission_Done");
			}
			else
			{
				progress[i].text = missions[i].GetProgress() + "/" + missions[i].goal;
			}
			skips[i].gameObject.SetActive(shown && !missions[i].IsCompleted());
		}
		skipCostLabel.text = GUIManager.instance.GetSkipCost().ToString();
		levelLabel.text = Globals.GetText("Level") + " " + (DataManager.instance.GetProgressionLevel() + 1);
		starsLabel.text = DataManager.instance.GetStarCount() + "/" + LevelUpManager.instance.GetNumberOfStarsRequiredforCurrenLevel();
	}

	/// <summary>After a completion: refreshes the panel, and pops it up when a level-up is due.</summary>
	public void GoToLevelUp()
	{
		UpdateData();
		if (MissionManager.instance.IsLevelUp())
		{
			popped = true;
		}
	}

	public void ClosePoppedUpState()
	{
		popped = false;
	}
}
