using System;
using UnityEngine;

/// <summary>One hoverboard: ride duration per upgrade level and the cost of each upgrade.</summary>
[Serializable]
public class HoverBoardInfo
{
	public string id;
	/// <summary>Ride duration in seconds at each level (index = level).</summary>
	public float[] upgradeDuration;
	/// <summary>Coins to go from level i to level i + 1.</summary>
	public int[] upgradeCost;

	/// <summary>Upgrade level, kept in PlayerPrefs under "HoverBoardLevel_" + id.</summary>
	public int currentLevel
	{
		get { return PlayerPrefs.GetInt("HoverBoardLevel_" + id, 0); }
		set { PlayerPrefs.SetInt("HoverBoardLevel_" + id, value); }
	}

	public int maxLevel
	{
		get { return upgradeDuration.Length - 1; }
	}
}
