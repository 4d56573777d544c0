/// <summary>A real-money product of the legacy coin-pack popup.</summary>
[System.Serializable]
public class StoreIAPData
{
	public string productName;
	public string price;

	public StoreIAPData(string productName, string price)
	{
		this.productName = productName;
		this.price = price;
	}

	public string getPrice()
	{
		return price;
	}

	public string getProductName()
	{
		return productName;
	}
}
