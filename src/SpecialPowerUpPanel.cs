using UnityEngine;

/// <summary>
/// The special power-up screen: the equipped hoverboard with its level, ride duration and the
/// coins its next upgrade costs (SpecialPowerUpManager's data).
/// </summary>
public class SpecialPowerUpPanel : MonoBehaviour
{
	public static SpecialPowerUpPanel instance;

	public UILabel nameLabel;
	public UILabel levelLabel;
	public UILabel durationLabel;
	public UILabel costLabel;
	public GUIClickEventReceiver upgradeButton;
	public GUIClickEventReceiver backButton;

	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		upgradeButton.clickType = ClickType.UpgradeSpecialPowerUp;
		backButton.clickType = ClickType.BackFromSpecialPowerUpPanel;
		Refresh();
	}

	/// <summary>
	/// Raises the shown item one level for its cost; at the top level the fully-upgraded popup
	/// shows, without the coins the buy-more-coins popup.
	/// </summary>
	public void UpgradeCurrentItem()
	{
		HoverBoardInfo board = SpecialPowerUpManager.instance.GetActiveHoverBoard();
		if (board.currentLevel >= board.maxLevel)
		{
			GUIManager.instance.ShowFullyUpgradePopup(true);
			GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.text = Globals.GetText("Fully_Upgraded");
			return;
		}
		int cost = board.upgradeCost[board.currentLevel];
		if (DataManager.instance.GetTotalCoins() < cost)
		{
			FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_PowerupUpgrade(board.id, board.currentLevel, "Insufficient_Balance");
			GUIManager.instance.ShowBuyMoreCoinsPopup();
			return;
		}
		DataManager.instance.adjustTotalCoins(-cost);
		DataManager.instance.SpentCoinOnShopping(cost);
		board.currentLevel++;
		FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_PowerupUpgrade(board.id, board.currentLevel, "Successful");
		Refresh();
	}

	void Refresh()
	{
		HoverBoardInfo board = SpecialPowerUpManager.instance.GetActiveHoverBoard();
		nameLabel.text = board.id;
		levelLabel.text = "Level " + (board.currentLevel + 1);
		durationLabel.text = SpecialPowerUpManager.instance.GetHoverBoardDuration() + "s";
		costLabel.text = board.currentLevel >= board.maxLevel ? Globals.GetText("Fully_Upgraded") : board.upgradeCost[board.currentLevel].ToString();
	}
}
