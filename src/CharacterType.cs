/// <summary>Playable characters; NONE and MAX bound the list.</summary>
public enum CharacterType
{
	NONE,
	Gopal,
	Madhav,
	Laxman1,
	Laxman2,
	Lucky,
	MAX
}
