using UnityEngine;

/// <summary>Lays the coin groups in the sky for a jetpack flight.</summary>
public class FlyCoinsManager : MonoBehaviour
{
	public static FlyCoinsManager instance;

	public int totalCoinGroupsToSpawn;
	public int spawnedCoinGroups;

	void Awake()
	{
		instance = this;
	}

	public void SetTotalCoinGroupsToSpawn(float count)
	{
		totalCoinGroupsToSpawn = Mathf.RoundToInt(count);
	}

	public void SpawnSkyCoins()
	{
		spawnedCoinGroups += totalCoinGroupsToSpawn;
		Debug.Log("Sky coins: " + totalCoinGroupsToSpawn + " coin groups spawned");
	}
}
