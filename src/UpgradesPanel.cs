using UnityEngine;

/// <summary>
/// The main menu's Upgrades screen, whose Upgrade1..Upgrade5 buttons buy: while it is open it holds
/// UpgradeData's rows (each upgrade's level and cost) and shows the coins; when it closes the rows
/// go back to the store's upgrades tab.
/// </summary>
public class UpgradesPanel : MonoBehaviour
{
	public UILabel coinsLabel;

	void OnEnable()
	{
		MoveRows(transform);
		UpgradeData.instance.ShowUpgradeData();
	}

	void Update()
	{
		coinsLabel.text = DataManager.instance.GetTotalCoins().ToString();
	}

	void OnDisable()
	{
		MoveRows(GUIManager.instance.storeUpgradesPanel.transform);
	}

	void MoveRows(Transform parent)
	{
		UpgradeDataItem[] items = UpgradeData.instance.upgradeDataItem;
		for (int i = 0; i < items.Length; i++)
		{
			items[i].levelLabel.transform.SetParent(parent);
			items[i].costLabel.transform.SetParent(parent);
		}
	}
}
