using UnityEngine;

/// <summary>Showcase model of one character on the results screen, with its bikes.</summary>
public class PlayerDummy : MonoBehaviour
{
	public CharacterType characterType;
	public BikeDummy[] bikes = new BikeDummy[0];
	public BikeType currentBike;

	/// <summary>Shows the bike of the given BikeType value and hides the others.</summary>
	public void SwitchBike(int bikeIndex)
	{
		currentBike = (BikeType)bikeIndex;
		for (int i = 0; i < bikes.Length; i++)
			bikes[i].gameObject.SetActive(bikes[i].bikeType == currentBike);
	}
}
