/*
 * Drives the character screen around a zero-based index whose LittleKrishnaManager.Character value
 * is one higher: CharacterAt adds one and SetCharacter subtracts it. SetCharacter sets the shown
 * model, the purchase button's click type and the highlight, then Refresh rebuilds every label
 * from CharacterManager. The arrows move the index round the ring. OnClick picks, in order, coming
 * soon, select if owned, a real-money purchase or a coin purchase. A real-money purchase finishes
 * later in OnCharacterPurchaseFinished, which stays subscribed to IAPManager.OnPurchaseFinished
 * until a product id that matches a character arrives.
 */
using RGPlugins.Billing;
using UnityEngine;

/// <summary>
/// The character screen: shows one hero at a time (CurrentCharIndex 0 is KRISHNA, 4 is RADHA)
/// with its name, price or state, and buys, unlocks or selects it through CharacterManager.
/// </summary>
public class CharacterSelectionPanel : MBSingleton<CharacterSelectionPanel>
{
	public UILabel nameLabel;
	public UILabel priceLabel;
	public UILabel statusLabel;
	public UILabel tokensLabel;
	public GameObject[] characterModels = new GameObject[0];
	public GUIClickEventReceiver leftArrow;
	public GUIClickEventReceiver rightArrow;
	public GUIClickEventReceiver purchaseButton;
	public GUIClickEventReceiver backButton;

	static readonly ClickType[] purchaseClickTypes =
	{
		ClickType.OnClickKrishna_Purchase,
		ClickType.OnClickKrishna_Warrior_Purchase,
		ClickType.OnClickKrishna_Mighty_Purchase,
		ClickType.OnClickKrishna_Supreme_Purchase,
		ClickType.OnClickRadha_Purchase
	};

	int m_CurrentCharIndex;

	public int CurrentCharIndex
	{
		get { return m_CurrentCharIndex; }
	}

	int CharacterCount
	{
		// One less than the number of eCharacter values: with six values the index runs 0 to 4. It
		// must not pass purchaseClickTypes' five entries, or the lookup in SetCharacter throws.
		get { return System.Enum.GetValues(typeof(CharacterData.eCharacter)).Length - 1; }
	}

	void OnEnable()
	{
		leftArrow.clickType = ClickType.OnClickLeftArrow;
		rightArrow.clickType = ClickType.OnClickRightArrow;
		backButton.clickType = ClickType.BackFromCharacterSelection;
		SetCharacter(MBSingleton<LittleKrishnaManager>.Instance.currentcharacter);
	}

	/// <summary>
	/// Shows the character and makes it the store's highlighted one; it does not select it.
	/// </summary>
	public void SetCharacter(LittleKrishnaManager.Character character)
	{
		// Character 1 gives index 0. A value of 0 would give -1, which hides every model and then
		// throws at the purchaseClickTypes lookup.
		m_CurrentCharIndex = (int)character - 1;
		DataManager.instance.SetHighLightedCharacter((int)character);
		// Only the model at the index stays active, and an index past the array's end leaves them
		// all hidden.
		for (int i = 0; i < characterModels.Length; i++)
			characterModels[i].SetActive(i == m_CurrentCharIndex);
		purchaseButton.clickType = purchaseClickTypes[m_CurrentCharIndex];
		Refresh();
	}

	public void OnClikcLeftArrow()
	{
		// CharacterCount is added before the modulo because C#'s % keeps the sign: with 5
		// characters, index 0 becomes (0 + 5 - 1) % 5 = 4.
		SetCharacter(CharacterAt((m_CurrentCharIndex + CharacterCount - 1) % CharacterCount));
	}

	public void OnClickRightArrow()
	{
		// With 5 characters, index 4 becomes 5 % 5 = 0, back to the first.
		SetCharacter(CharacterAt((m_CurrentCharIndex + 1) % CharacterCount));
	}

	/// <summary>
	/// The purchase button: selects an owned character, buys a real-money one through the billing,
	/// buys a token one with coins at its token-discounted price, or asks for more coins.
	/// </summary>
	public void OnClick(LittleKrishnaManager.Character character)
	{
		CharacterType type = LittleKrishnaManager.ToCharacterType(character);
		CharacterManager manager = CharacterManager.instance;
		// Showing the clicked character first makes it the highlighted one whatever branch
		// follows.
		SetCharacter(character);
		if (manager.GetCharacterData(type).comingSoon)
		{
			GameManager.instance.ShowToastmsg(Globals.GetText("Coming_Soon"));
		}
		else if (manager.IsCharacterUnlocked(type))
		{
			MBSingleton<LittleKrishnaManager>.Instance.SetCharacter(character);
		}
		else if (manager.IsCharacterUnlockedByIAP(type))
		{
			// The handler is attached only when Purchase returns true, and the outcome arrives
			// later through OnPurchaseFinished.
			if (MBSingleton<LittleKrishnaManager>.Instance.Purchase(manager.GetProductId(type), RGPurchaseType.InAppNonConsumable))
				IAPManager.OnPurchaseFinished += OnCharacterPurchaseFinished;
		}
		else
		{
			int cost = manager.GetCharacterUnlockAmount(type);
			// With 500 coins and a cost of 750 the popup opens and the early return skips Refresh.
			// Otherwise the coins are taken, counted as shop spending, and the character is
			// unlocked and selected.
			if (DataManager.instance.GetTotalCoins() < cost)
			{
				GUIManager.instance.ShowBuyMoreCoinsPopup();
				return;
			}
			DataManager.instance.adjustTotalCoins(-cost);
			DataManager.instance.SpentCoinOnShopping(cost);
			manager.SetCharacterUnlocked(type);
			MBSingleton<LittleKrishnaManager>.Instance.SetCharacter(character);
		}
		Refresh();
	}

	void OnCharacterPurchaseFinished(string productId, bool paid)
	{
		CharacterType type = CharacterType.NONE;
		// Every character is checked, so if two share a product id the last one wins.
		foreach (Character c in CharacterManager.instance.CharacterInfo.CharacterInfoList)
		{
			if (c.ProductId == productId)
				type = c.type;
		}
		// A product that is not a character leaves this handler subscribed and the loading panel
		// as it is.
		if (type == CharacterType.NONE)
			return;
		IAPManager.OnPurchaseFinished -= OnCharacterPurchaseFinished;
		GUIManager.instance.ShowLoadingPanel(false);
		GUIManager.instance.EnableBlockerPopup(false);
		// The loading panel and blocker close whether or not payment went through, but only a paid
		// result unlocks and selects.
		if (paid)
		{
			CharacterManager.instance.SetCharacterUnlocked(type);
			MBSingleton<LittleKrishnaManager>.Instance.SetCharacter(LittleKrishnaManager.ToCharacter(type));
		}
		Refresh();
	}

	LittleKrishnaManager.Character CharacterAt(int index)
	{
		return (LittleKrishnaManager.Character)(index + 1);
	}

	void Refresh()
	{
		CharacterType type = LittleKrishnaManager.ToCharacterType(CharacterAt(m_CurrentCharIndex));
		CharacterManager manager = CharacterManager.instance;
		Character data = manager.GetCharacterData(type);
		nameLabel.text = CharacterManager.GetCharacterName(type);
		// Cleared first, because only the coin-locked branch fills it, with collected/required
		// tokens such as "3/10".
		tokensLabel.text = string.Empty;
		if (data.comingSoon)
		{
			statusLabel.text = Globals.GetText("Coming_Soon");
			priceLabel.text = string.Empty;
		}
		else if (manager.IsCharacterUnlocked(type))
		{
			// An owned character reads Selected only when it is CharacterManager's current one,
			// otherwise Owned.
			statusLabel.text = manager.CurrentSelChar == type ? Globals.GetText("Selected") : Globals.GetText("Owned");
			priceLabel.text = string.Empty;
		}
		else if (data.UnlockByIAP)
		{
			statusLabel.text = Globals.GetText("Locked");
			priceLabel.text = IAPManager.Instance.GetIAPPrice(data.ProductId);
		}
		else
		{
			statusLabel.text = Globals.GetText("Locked");
			// The same amount that OnClick charges in its coin branch.
			priceLabel.text = manager.GetCharacterUnlockAmount(type).ToString();
			tokensLabel.text = data.CollectedTokens + "/" + data.ReqCharToken;
		}
	}
}
