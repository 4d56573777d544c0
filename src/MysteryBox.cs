using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The gift-box panel. Opening the box draws its rewards from the DataHandler's mystery-box tables
/// (data file DataHandler.txt): a rarity tier by the tiers' m_Probability weights, then one of the
/// tier's rewards by their m_Value weights, with an amount from its m_MinMax range. DataManager
/// grants them and rewardLabel names them.
/// </summary>
public class MysteryBox : MonoBehaviour
{
	public enum eChestSource
	{
		SHOP_BOX,
		FREE_BOX,
		DIWALI_REWARD
	}

	public static MysteryBox instance;

	/// <summary>The screen that the panel returns to when it closes.</summary>
	public static GUIState m_transitionfrom = GUIState.MainMenu;
	public static eChestSource m_ChestSource;

	public const string DATA_FILE = "DataHandler.txt";

	/// <summary>How many rewards the super box gives.</summary>
	public int _NoOfRewardsToGive = 1;
	public bool isSuperSafeBox;

	public GameObject closedBox;
	public GameObject rewardPanel;
	public UILabel rewardLabel;
	public GUIClickEventReceiver openButton;
	public GUIClickEventReceiver closeButton;

	[HideInInspector]
	public DataHandler dataHandler;

	bool opened;

	void Awake()
	{
		instance = this;
		dataHandler = ScriptableObject.CreateInstance<DataHandler>();
		JsonUtility.FromJsonOverwrite(RGPlugins.PluginsManager.GetFileData(DATA_FILE), dataHandler);
	}

	void OnEnable()
	{
		openButton.clickType = ClickType.OnClickMysteryBox_btn;
		closeButton.clickType = ClickType.CloseMysteryBoxReward;
		opened = false;
		closedBox.SetActive(true);
		rewardPanel.SetActive(false);
	}

	public void MysteryBox_Rewards()
	{
		GiveRewards(MysteryBoxData.eMysteryBoxType.MYSTERY_BOX, 1);
	}

	public void SuperMysteryBox_Rewards()
	{
		GiveRewards(MysteryBoxData.eMysteryBoxType.SUPER_MYSTERY_BOX, _NoOfRewardsToGive);
	}

	/// <summary>
	/// Opens the box once: draws count rewards from the box's table, grants them and shows them.
	/// </summary>
	void GiveRewards(MysteryBoxData.eMysteryBoxType boxType, int count)
	{
		if (opened)
			return;
		opened = true;
		MysteryBoxData box = dataHandler.m_MysteryBoxData.Find(x => x.m_MysteryBoxType == boxType);
		List<string> names = new List<string>();
		for (int i = 0; i < count; i++)
		{
			MysteryBoxData.MysteryBoxReward tier = Draw(box.m_MysteryBoxReward, x => x.m_Probability);
			MysteryBoxData.MysteryBoxReward.MysteryBoxRewardData reward = Draw(tier.m_MysteryBoxRewardData, x => x.m_Value);
			int amount = Random.Range(reward.m_MinMax.Min, reward.m_MinMax.Max + 1);
			CharacterType cap = CharacterType.NONE;
			if (reward.m_RewardType == PowerUpDataManager.eRewardType.CAP)
				cap = CharacterManager.instance.GetNextCharacterToken();
			GrantReward(reward.m_RewardType, amount, cap);
			names.Add(GetRewardText(reward.m_RewardType, amount, cap));
			Debug.Log("MysteryBox " + m_ChestSource + " (" + tier.m_Rarity + "): " + reward.m_RewardType + " x" + amount);
		}
		closedBox.SetActive(false);
		rewardPanel.SetActive(true);
		rewardLabel.text = string.Join(", ", names.ToArray());
		GUIManager.IsmysteryboxRewardPanelOpen = true;
		MysteryBoxTimer.m_mysteryboxSource = MysteryBoxTimer.MysteryBoxSource.NONE;
	}

	/// <summary>One of the items, each drawn in proportion to its weight.</summary>
	static T Draw<T>(List<T> items, System.Func<T, int> weight)
	{
		int total = 0;
		foreach (T item in items)
			total += weight(item);
		int roll = Random.Range(0, total);
		foreach (T item in items)
		{
			roll -= weight(item);
			if (roll < 0)
				return item;
		}
		return items[items.Count - 1];
	}

	/// <summary>
	/// Grants amount of a reward through DataManager; a CAP is amount tokens of the cap character.
	/// </summary>
	public static void GrantReward(PowerUpDataManager.eRewardType type, int amount, CharacterType cap)
	{
		DataManager data = DataManager.instance;
		switch (type)
		{
			case PowerUpDataManager.eRewardType.COINS: data.adjustTotalCoins(amount); break;
			case PowerUpDataManager.eRewardType.SHIELD: data.UpdateShieldCount(amount); break;
			case PowerUpDataManager.eRewardType.SPEEDBOOST: data.UpdateSpeedBoostCount(amount); break;
			case PowerUpDataManager.eRewardType.HEADSTART: data.UpdateHeadStartCount(amount); break;
			case PowerUpDataManager.eRewardType.COIN_MAGNET: data.UpdateMagnetCount(amount); break;
			case PowerUpDataManager.eRewardType.COIN_DOUBLER: data.UpdateCoinDoublerCount(amount); break;
			case PowerUpDataManager.eRewardType.SCORE_BOOSTER: data.UpdateScoreBoosterCount(amount); break;
			case PowerUpDataManager.eRewardType.MEGAHEADSTART: data.UpdateMegaHeadStartCount(amount); break;
			case PowerUpDataManager.eRewardType.PREMIUM_CURRENCY: data.UpdateReviveCount(amount); break;
			case PowerUpDataManager.eRewardType.CAP: CharacterManager.instance.SetCharCollectedTokens(cap, amount); break;
		}
	}

	/// <summary>
	/// The reward as it is shown, e.g. "250 Coins" or "2 Madhav Tokens".
	/// </summary>
	public static string GetRewardText(PowerUpDataManager.eRewardType type, int amount, CharacterType cap)
	{
		string name = string.Empty;
		switch (type)
		{
			case PowerUpDataManager.eRewardType.COINS: name = "Coins"; break;
			case PowerUpDataManager.eRewardType.SHIELD: name = "Shield"; break;
			case PowerUpDataManager.eRewardType.SPEEDBOOST: name = "Speed Boost"; break;
			case PowerUpDataManager.eRewardType.HEADSTART: name = "Head Start"; break;
			case PowerUpDataManager.eRewardType.COIN_MAGNET: name = "Coin Magnet"; break;
			case PowerUpDataManager.eRewardType.COIN_DOUBLER: name = "Coin Doubler"; break;
			case PowerUpDataManager.eRewardType.SCORE_BOOSTER: name = "Score Booster"; break;
			case PowerUpDataManager.eRewardType.MEGAHEADSTART: name = "Mega Head Start"; break;
			case PowerUpDataManager.eRewardType.PREMIUM_CURRENCY: name = "Tokens"; break;
			case PowerUpDataManager.eRewardType.CAP: name = CharacterManager.GetCharacterName(cap) + " Tokens"; break;
		}
		return amount + " " + name;
	}
}
