using UnityEngine;

/// <summary>
/// The special power-ups' upgrade data and the equipped hoverboard. Levels are kept in
/// PlayerPrefs (see HoverBoardInfo.currentLevel).
/// </summary>
public class SpecialPowerUpManager : MonoBehaviour
{
	public static SpecialPowerUpManager instance;

	public int activeHoverBoard;
	public SpecialPowerUpData specialPowerUpData = new SpecialPowerUpData();

	void Awake()
	{
		instance = this;
	}

	public HoverBoardInfo GetActiveHoverBoard()
	{
		return specialPowerUpData.data.hoverBoards[activeHoverBoard];
	}

	/// <summary>Ride duration of the equipped hoverboard at its current level.</summary>
	public float GetHoverBoardDuration()
	{
		HoverBoardInfo board = GetActiveHoverBoard();
		return board.upgradeDuration[board.currentLevel];
	}
}
