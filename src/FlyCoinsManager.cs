using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays the coin groups in the sky for a jetpack flight: one group every groupSpacing metres from the
/// runner on. The world brings them to the runner as it moves (InfiniteObjectGenerator.delta); each
/// group the flying runner passes adds its coins to the run's coins. Groups not reached when the
/// flight ends go with it.
/// </summary>
public class FlyCoinsManager : MonoBehaviour
{
	public static FlyCoinsManager instance;

	public int totalCoinGroupsToSpawn;
	public int spawnedCoinGroups;
	/// <summary>Coins in one sky coin group.</summary>
	public int coinsPerGroup = 1;
	/// <summary>Metres between two groups; the count is the flight's length in metres, so they fill the flight.</summary>
	public float groupSpacing = 1f;

	/// <summary>How far ahead of the runner each laid group still is, in metres.</summary>
	private List<float> groupsAhead = new List<float>();

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		if (groupsAhead.Count == 0)
			return;
		if (!PowerUpManager.instance.IsPowerUpActive(PowerUpTypes.JetPack))
		{
			groupsAhead.Clear();
			return;
		}
		float moved = InfiniteObjectGenerator.instance.delta.z;
		for (int i = groupsAhead.Count - 1; i >= 0; i--)
		{
			groupsAhead[i] -= moved;
			if (groupsAhead[i] <= 0f)
			{
				groupsAhead.RemoveAt(i);
				DataManager.instance.levelCoins += coinsPerGroup;
			}
		}
	}

	public void SetTotalCoinGroupsToSpawn(float count)
	{
		totalCoinGroupsToSpawn = Mathf.RoundToInt(count);
	}

	public void SpawnSkyCoins()
	{
		for (int i = 0; i < totalCoinGroupsToSpawn; i++)
			groupsAhead.Add(i * groupSpacing);
		spawnedCoinGroups += totalCoinGroupsToSpawn;
		Debug.Log("Sky coins: " + totalCoinGroupsToSpawn + " coin groups spawned");
	}
}
