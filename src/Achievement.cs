/// <summary>A badge achievement: reached at level goal, shown with an icon.</summary>
[System.Serializable]
public class Achievement
{
	public string id;
	public int goal;
	public string icon;

	public Achievement(string id, int goal, string icon)
	{
		this.id = id;
		this.goal = goal;
		this.icon = icon;
	}

	public string GetId()
	{
		return id;
	}

	/// <summary>The level (as shown, progression level plus one) that earns it.</summary>
	public int GetAchievementGoal()
	{
		return goal;
	}

	/// <summary>The icon's picture name.</summary>
	public string GetIcon()
	{
		return icon;
	}
}
