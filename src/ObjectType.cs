/// <summary>Kind of a pooled object of the endless world.</summary>
public enum ObjectType
{
	None,
	PowerUp
}
