using RGPlugins.Billing;
using UnityEngine;

/// <summary>
/// The heroes of the character screen. They are the characters that CharacterData.eCharacter
/// lists, and each one plays as the CharacterType at the same place in CharacterManager's
/// catalogue (KRISHNA is Gopal, ..., RADHA is Lucky), so selection and unlocking stay in
/// CharacterManager.
/// </summary>
public class LittleKrishnaManager : MBSingleton<LittleKrishnaManager>
{
	public enum Character
	{
		KRISHNA = (int)CharacterData.eCharacter.KRISHNA,
		KRISHNA_WARRIOR = (int)CharacterData.eCharacter.KRISHNA_WARRIOR,
		KRISHNA_MIGHTY = (int)CharacterData.eCharacter.KRISHNA_MIGHTY,
		KRISHNA_SUPREME = (int)CharacterData.eCharacter.KRISHNA_SUPREME,
		RADHA = (int)CharacterData.eCharacter.RADHA,
		/// <summary>The older name of the warrior, the same character as KRISHNA_WARRIOR.</summary>
		WARRIOR_KRISHNA = KRISHNA_WARRIOR
	}

	/// <summary>Revives bought with tokens since the game started.</summary>
	public static int Revive_Count;

	/// <summary>The real-money coin pack that BuyCoinPack1 buys; StoreData hands its answer to the store's ConsumeProduct.</summary>
	public string coinPackProductId = "coin_pack_1";

	/// <summary>The selected character, as CharacterManager keeps it.</summary>
	public Character currentcharacter
	{
		get { return ToCharacter(CharacterManager.instance.CurrentSelChar); }
	}

	public static CharacterType ToCharacterType(Character character)
	{
		return (CharacterType)character;
	}

	public static Character ToCharacter(CharacterType type)
	{
		return (Character)type;
	}

	/// <summary>
	/// Makes the character the one to play when it is unlocked; a locked one stays unselected.
	/// </summary>
	public void SetCharacter(Character character)
	{
		CharacterType type = ToCharacterType(character);
		if (CharacterManager.instance.IsCharacterUnlocked(type))
			CharacterManager.instance.CurrentSelChar = type;
	}

	public void BuyCoinPack1()
	{
		GUIManager.instance.ShowIAPPopup(false);
		Purchase(coinPackProductId, RGPurchaseType.InAppConsumable);
	}

	/// <summary>
	/// Asks the billing for a real-money product behind the loading panel and blocker; offline it
	/// shows the no-network popup instead. Returns whether the purchase was asked for.
	/// </summary>
	public bool Purchase(string productId, RGPurchaseType type)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			GUIManager.instance.ShowErrorPopUp();
			return false;
		}
		GUIManager.instance.ShowLoadingPanel(true);
		GUIManager.instance.EnableBlockerPopup(true);
		IAPManager.Instance.PurchaseIAPItem(productId, type, string.Empty);
		return true;
	}
}
