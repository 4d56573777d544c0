using System;

/// <summary>The special power-ups' upgrade values.</summary>
[Serializable]
public class SpecialPowerUpInfo
{
	public HoverBoardInfo[] hoverBoards = new HoverBoardInfo[]
	{
		new HoverBoardInfo
		{
			id = "HoverBoard",
			upgradeDuration = new float[] { 10f, 12f, 14f, 16f, 18f, 20f },
			upgradeCost = new int[] { 500, 1000, 2000, 4000, 8000 }
		}
	};
	/// <summary>Seconds before the hoverboard button can be used again after a ride.</summary>
	public float hoverBoardRefillDuration = 5f;
}
