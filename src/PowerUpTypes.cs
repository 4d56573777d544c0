/// <summary>Pick-ups and the power-ups they start.</summary>
public enum PowerUpTypes
{
	None,
	CoinMagnet,
	Invincibility,
	SpeedIncrease,
	ScoreMultiplier,
	JetPack,
	DoubleCoin,
	ScoreBooster,
	HoverBoard,
	Revive,
	MysteryBox,
	MileStone,
	CharacterToken,
	Matki,
	Modak
}
