using UnityEngine;

/// <summary>
/// One upgradable power-up: its level is kept in PlayerPrefs under prefsKey; costs[i] buys level i+1
/// and durations[i] is how long the power-up lasts at level i.
/// </summary>
[System.Serializable]
public class UpgradeDataItem
{
	public string productName;
	public string prefsKey;
	public int[] costs;
	public float[] durations;
	public UILabel levelLabel;
	public UILabel costLabel;

	public UpgradeDataItem(string productName, string prefsKey, int[] costs, float[] durations)
	{
		this.productName = productName;
		this.prefsKey = prefsKey;
		this.costs = costs;
		this.durations = durations;
	}

	public int getUpgradelevel()
	{
		return PlayerPrefs.GetInt(prefsKey, 0);
	}

	public bool IsFullyUpgraded()
	{
		return getUpgradelevel() >= costs.Length;
	}

	/// <summary>The coins for the next level, or "-1" at the top level.</summary>
	public string getCost()
	{
		if (IsFullyUpgraded())
		{
			return "-1";
		}
		return costs[getUpgradelevel()].ToString();
	}

	/// <summary>Raises the level by one; at the top level it stays.</summary>
	public void incrementUpgradeLevel()
	{
		if (!IsFullyUpgraded())
		{
			PlayerPrefs.SetInt(prefsKey, getUpgradelevel() + 1);
		}
	}

	public string getProductName()
	{
		return productName;
	}

	/// <summary>Seconds the power-up lasts at its current level.</summary>
	public float getDuration()
	{
		return durations[getUpgradelevel()];
	}
}
