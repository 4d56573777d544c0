/// <summary>Consumables started from the in-game right panel.</summary>
public enum SpecialPowerUpTypes
{
	None,
	HeadStart,
	MegaHeadStart,
	ScoreBooster,
	HoverBoard
}
