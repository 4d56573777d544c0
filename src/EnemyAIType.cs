/// <summary>The chasing enemies.</summary>
public enum EnemyAIType
{
	Shambala,
	Johny,
	Puppy
}
