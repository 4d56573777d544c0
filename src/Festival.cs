/// <summary>The festival event running in the game.</summary>
public enum Festival
{
	None,
	IndependenceDay,
	Janmasthami,
	Ganesha
}
