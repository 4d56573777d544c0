/// <summary>Rideable bikes; NONE and MAX bound the list.</summary>
public enum BikeType
{
	NONE,
	Bike1,
	Bike2,
	Bike3,
	Bike4,
	Bike5,
	MAX
}
