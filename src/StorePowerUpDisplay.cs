/// <summary>The label that shows how many of a single-use item the player holds.</summary>
[System.Serializable]
public class StorePowerUpDisplay
{
	public UILabel Status;
}
