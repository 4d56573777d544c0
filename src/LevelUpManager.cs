using UnityEngine;

/// <summary>
/// What a level-up costs and gives: the stars the level's missions earn, and bonus coins that grow
/// with the level.
/// </summary>
public class LevelUpManager : MonoBehaviour
{
	public static LevelUpManager instance;
	/// <summary>One star per mission, three missions a level.</summary>
	public int starsPerLevel = 3;
	public int bonusCoinsPerLevel = 100;

	void Awake()
	{
		instance = this;
	}

	public int GetNumberOfStarsRequiredforCurrenLevel()
	{
		return starsPerLevel;
	}

	/// <summary>Coins for reaching the next level: bonusCoinsPerLevel times the level shown on the level-up panel.</summary>
	public int GetBonusCoinsForCurrentLevel()
	{
		return bonusCoinsPerLevel * (DataManager.instance.GetProgressionLevel() + 2);
	}
}
