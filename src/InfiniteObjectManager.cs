using UnityEngine;

/// <summary>Keeps which collectables the world may spawn.</summary>
public class InfiniteObjectManager : MonoBehaviour
{
	public bool spawnCharacterTokens = true;

	/// <summary>Stops character-token (cap) pick-ups from spawning once every token character is unlocked.</summary>
	public void RemoveCapFromCollectables()
	{
		spawnCharacterTokens = false;
		Debug.Log("Character tokens removed from the collectables");
	}
}
