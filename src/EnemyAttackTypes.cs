/// <summary>Enemy projectiles: red ones hurt the runner, green ones can be deflected back.</summary>
public enum EnemyAttackTypes
{
	None,
	SmallRed,
	LargeRed,
	Green
}
