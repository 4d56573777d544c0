using UnityEngine;

/// <summary>
/// The costume preview of the clothes store: the pant, shirt and shoes tried on the model, the
/// coins still owed for the pieces not yet bought, and the costume worn when the store opened.
/// Bought pieces are kept in PlayerPrefs as PantBought_N, ShirtBought_N and ShoesBought_N, the
/// worn costume as AppliedPant, AppliedShirt and AppliedShoes. Piece 0 of each kind is the
/// default and always owned.
/// </summary>
public class StoreViewCustomCharacter : MonoBehaviour
{
	public static StoreViewCustomCharacter instance;

	public int[] pantCosts = { 0, 500, 750, 1000 };
	public int[] shirtCosts = { 0, 500, 750, 1000 };
	public int[] shoesCosts = { 0, 300, 500, 800 };

	public UISprite pantSprite;
	public UISprite shirtSprite;
	public UISprite shoesSprite;
	public UISprite[] pantGlows = new UISprite[0];
	public UISprite[] shirtGlows = new UISprite[0];
	public UISprite[] shoesGlows = new UISprite[0];
	public UILabel totalCostLabel;
	public GameObject buyButton;

	[HideInInspector]
	public int totalcost;

	const string KEY_APPLIED_PANT = "AppliedPant";
	const string KEY_APPLIED_SHIRT = "AppliedShirt";
	const string KEY_APPLIED_SHOES = "AppliedShoes";

	int currentPant;
	int currentShirt;
	int currentShoes;

	int originalPant;
	int originalShirt;
	int originalShoes;

	void Awake()
	{
		instance = this;
		PlayerPrefs.SetInt("PantBought_0", 1);
		PlayerPrefs.SetInt("ShirtBought_0", 1);
		PlayerPrefs.SetInt("ShoesBought_0", 1);
	}

	void OnEnable()
	{
		originalPant = PlayerPrefs.GetInt(KEY_APPLIED_PANT, 0);
		originalShirt = PlayerPrefs.GetInt(KEY_APPLIED_SHIRT, 0);
		originalShoes = PlayerPrefs.GetInt(KEY_APPLIED_SHOES, 0);
		SetOriginalCostume();
	}

	public static bool IsPantBought(int index)
	{
		return PlayerPrefs.GetInt("PantBought_" + index, 0) == 1;
	}

	public static bool IsShirtBought(int index)
	{
		return PlayerPrefs.GetInt("ShirtBought_" + index, 0) == 1;
	}

	public static bool IsShoesBought(int index)
	{
		return PlayerPrefs.GetInt("ShoesBought_" + index, 0) == 1;
	}

	/// <summary>
	/// Tries a pant on the model; its cost counts until it is bought.
	/// </summary>
	public void PreviewPant(int index)
	{
		currentPant = index;
		RefreshPreview();
	}

	public void PreviewShirt(int index)
	{
		currentShirt = index;
		RefreshPreview();
	}

	public void PreviewShoes(int index)
	{
		currentShoes = index;
		RefreshPreview();
	}

	public void ResetConstimeCosts()
	{
		totalcost = 0;
		DisplayOrHidePriceAndBuyButton();
	}

	public int GetCurrentAppliedPant()
	{
		return currentPant;
	}

	public int GetCurrentAppliedShirt()
	{
		return currentShirt;
	}

	public int GetCurrentAppliedShoes()
	{
		return currentShoes;
	}

	/// <summary>
	/// Wears the pant: it stays on the model, is saved as worn and becomes the costume that leaving
	/// the store keeps.
	/// </summary>
	public void SetCurrentAppliedPant(int index)
	{
		currentPant = index;
		originalPant = index;
		PlayerPrefs.SetInt(KEY_APPLIED_PANT, index);
		ShowCostume();
	}

	public void SetCurrentAppliedShirt(int index)
	{
		currentShirt = index;
		originalShirt = index;
		PlayerPrefs.SetInt(KEY_APPLIED_SHIRT, index);
		ShowCostume();
	}

	public void SetCurrentShoes(int index)
	{
		currentShoes = index;
		originalShoes = index;
		PlayerPrefs.SetInt(KEY_APPLIED_SHOES, index);
		ShowCostume();
	}

	public void UpdateGlowOnSelected()
	{
		SetGlows(pantGlows, currentPant);
		SetGlows(shirtGlows, currentShirt);
		SetGlows(shoesGlows, currentShoes);
	}

	/// <summary>
	/// Shows the price and the buy button only while something tried on is not yet bought.
	/// </summary>
	public void DisplayOrHidePriceAndBuyButton()
	{
		totalCostLabel.text = totalcost > 0 ? totalcost.ToString() : string.Empty;
		buyButton.SetActive(totalcost > 0);
	}

	/// <summary>
	/// Puts back the costume that was worn when the store opened (or last bought).
	/// </summary>
	public void SetOriginalCostume()
	{
		currentPant = originalPant;
		currentShirt = originalShirt;
		currentShoes = originalShoes;
		RefreshPreview();
	}

	void RefreshPreview()
	{
		totalcost = 0;
		if (!IsPantBought(currentPant))
			totalcost += pantCosts[currentPant];
		if (!IsShirtBought(currentShirt))
			totalcost += shirtCosts[currentShirt];
		if (!IsShoesBought(currentShoes))
			totalcost += shoesCosts[currentShoes];
		ShowCostume();
		UpdateGlowOnSelected();
		DisplayOrHidePriceAndBuyButton();
	}

	void ShowCostume()
	{
		pantSprite.spriteName = "Pant_" + currentPant;
		shirtSprite.spriteName = "Shirt_" + currentShirt;
		shoesSprite.spriteName = "Shoes_" + currentShoes;
	}

	void SetGlows(UISprite[] glows, int selected)
	{
		for (int i = 0; i < glows.Length; i++)
			glows[i].enabled = i == selected;
	}
}
