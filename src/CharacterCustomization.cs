using UnityEngine;

/// <summary>
/// The tabs of the clothes store. Selecting a tab shows its pieces and tries its first piece
/// after the default (piece 1) on the model through StoreViewCustomCharacter.
/// </summary>
public class CharacterCustomization : MonoBehaviour
{
	public static CharacterCustomization instance;

	public GameObject shirtsTab;
	public GameObject pantsTab;
	public GameObject shoesTab;
	public UISprite shirtsTabButton;
	public UISprite pantsTabButton;
	public UISprite shoesTabButton;

	const string TAB_SELECTED = "tab_selected";
	const string TAB_NORMAL = "tab_normal";

	void Awake()
	{
		instance = this;
	}

	public void SetShirtsTabSelected1()
	{
		SelectTab(shirtsTab, shirtsTabButton);
		StoreViewCustomCharacter.instance.PreviewShirt(1);
	}

	public void SetPantsTabSelected1()
	{
		SelectTab(pantsTab, pantsTabButton);
		StoreViewCustomCharacter.instance.PreviewPant(1);
	}

	public void SetShoesTabSelected1()
	{
		SelectTab(shoesTab, shoesTabButton);
		StoreViewCustomCharacter.instance.PreviewShoes(1);
	}

	void SelectTab(GameObject tab, UISprite tabButton)
	{
		shirtsTab.SetActive(tab == shirtsTab);
		pantsTab.SetActive(tab == pantsTab);
		shoesTab.SetActive(tab == shoesTab);
		shirtsTabButton.spriteName = tabButton == shirtsTabButton ? TAB_SELECTED : TAB_NORMAL;
		pantsTabButton.spriteName = tabButton == pantsTabButton ? TAB_SELECTED : TAB_NORMAL;
		shoesTabButton.spriteName = tabButton == shoesTabButton ? TAB_SELECTED : TAB_NORMAL;
	}
}
