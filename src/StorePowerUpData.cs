/// <summary>A single-use item sold for coins in the store's boosters tab.</summary>
[System.Serializable]
public class StorePowerUpData
{
	public string productName;
	public int cost;

	public StorePowerUpData(string productName, int cost)
	{
		this.productName = productName;
		this.cost = cost;
	}

	public int getCost()
	{
		return cost;
	}
}
