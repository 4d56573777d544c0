/*
 * Turns analytics events into log lines: each public method joins its arguments with spaces and
 * passes them, with a fixed event name, to LogEvent. SharedInstance is null until an instance runs
 * Awake, then holds the last one to wake.
 */
using UnityEngine;

/// <summary>
/// The game's analytics wrapper: every event is written as one "Analytics:" log line.
/// </summary>
public class FirebaseAnalyticsManager : MonoBehaviour
{
	public static FirebaseAnalyticsManager SharedInstance;

	void Awake()
	{
		SharedInstance = this;
	}

	void LogEvent(string eventName, string parameters)
	{
		// TrimEnd drops the space left by empty parameters, so Run_Start logs "Analytics:
		// Run_Start".
		Debug.Log(("Analytics: " + eventName + " " + parameters).TrimEnd());
	}

	public void SendAnalyticEvent_HomeTap(A_HomeTap tap)
	{
		LogEvent("Home_Tap", tap.ToString());
	}

	public void SendAnalyticEvent_ShopStage(A_ShopStages stage)
	{
		LogEvent("Shop_Stage", stage.ToString());
	}

	public void SendAnalyticsEvent_Run_Start()
	{
		LogEvent("Run_Start", string.Empty);
	}

	public void SendAnalyticsEvent_Run_Complete()
	{
		LogEvent("Run_Complete", string.Empty);
	}

	public void SendAnalyticsEvent_PowerupUpgrade(string productName, int level, string result)
	{
		LogEvent("Powerup_Upgrade", productName + " level " + level + " " + result);
	}

	public void SendAnalyticsEvent_Watch_Ad(string adType, string placement)
	{
		LogEvent("Watch_Ad", adType + " " + placement);
	}

	public void SendAnalyticsEvent_FreePowerUp(string action, string powerUp)
	{
		LogEvent("Free_PowerUp", action + " " + powerUp);
	}

	public void SendAnalyticsEvent_Gift_Box_Collected(string source)
	{
		LogEvent("Gift_Box_Collected", source);
	}

	public void SendAnalyticsEvent_Spinwheel(string reward, string action)
	{
		LogEvent("Spinwheel", reward + " " + action);
	}

	public void SendAnalyticsEvent_MissionSkip(int missionIndex, string screen)
	{
		// The index arrives zero-based and is logged one-based: index 0 logs "mission 1".
		LogEvent("Mission_Skip", "mission " + (missionIndex + 1) + " " + screen);
	}

	/// <summary>
	/// The name an analytics event gives a spin-wheel reward.
	/// </summary>
	public string GetRewardName(FreeSpinPanel.RewardData reward)
	{
		// A null reward is logged as None rather than throwing.
		return reward == null ? "None" : reward.Reward.ToString();
	}
}
