using UnityEngine;

/// <summary>
/// The free-coins menu's current offer. When the offer is tokens (CAP) of CurrentCap and that
/// character unlocks, CharacterManager withdraws it by clearing CurrentReward.
/// </summary>
public class FreeCoinsMenuManager : MonoBehaviour
{
	public static FreeCoinsMenuManager instance;

	[HideInInspector]
	public FreeSpinPanel.RewardData CurrentReward;
	[HideInInspector]
	public CharacterType CurrentCap = CharacterType.NONE;

	void Awake()
	{
		instance = this;
	}
}
