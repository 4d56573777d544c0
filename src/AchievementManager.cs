using UnityEngine;

/// <summary>The badge achievements: bronze, silver, gold and platinum at levels 25, 50, 75 and 100.</summary>
public class AchievementManager : MonoBehaviour
{
	public static AchievementManager instance;
	public Achievement[] achievements;

	void Awake()
	{
		instance = this;
		if (achievements == null || achievements.Length == 0)
		{
			achievements = new Achievement[]
			{
				new Achievement("Bronze_Medal", 25, "bronze_medal"),
				new Achievement("Silver_Medal", 50, "silver_medal"),
				new Achievement("Gold_Medal", 75, "gold_medal"),
				new Achievement("Platinum_Medal", 100, "platinum_medal")
			};
		}
	}
}
