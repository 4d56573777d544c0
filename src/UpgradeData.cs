using UnityEngine;

/// <summary>
/// The store's five upgrades (0 magnet, 1 shield, 2 speed boost, 3 double coins, 4 jetpack, the
/// Upgrade1..Upgrade5 buttons) and their rows on the upgrades tab.
/// </summary>
public class UpgradeData : MonoBehaviour
{
	public static UpgradeData instance;
	public UpgradeDataItem[] upgradeDataItem;

	void Awake()
	{
		instance = this;
		if (upgradeDataItem == null || upgradeDataItem.Length == 0)
		{
			upgradeDataItem = new UpgradeDataItem[]
			{
				new UpgradeDataItem("Magnet", "UpgradeLevel_Magnet", new int[] { 500, 1000, 2000, 4000, 8000 }, new float[] { 6f, 8f, 10f, 12f, 14f, 16f }),
				new UpgradeDataItem("Shield", "UpgradeLevel_Shield", new int[] { 500, 1000, 2000, 4000, 8000 }, new float[] { 6f, 8f, 10f, 12f, 14f, 16f }),
				new UpgradeDataItem("Speed Boost", "UpgradeLevel_SpeedBoost", new int[] { 500, 1000, 2000, 4000, 8000 }, new float[] { 4f, 5f, 6f, 7f, 8f, 9f }),
				new UpgradeDataItem("Double Coins", "UpgradeLevel_DoubleCoins", new int[] { 500, 1000, 2000, 4000, 8000 }, new float[] { 8f, 10f, 12f, 14f, 16f, 18f }),
				new UpgradeDataItem("Jetpack", "UpgradeLevel_Jetpack", new int[] { 750, 1500, 3000, 6000, 12000 }, new float[] { 5f, 6f, 7f, 8f, 9f, 10f })
			};
		}
		// Row labels that the scene did not wire are made here and moved onto the upgrades tab in Start.
		for (int i = 0; i < upgradeDataItem.Length; i++)
		{
			if (upgradeDataItem[i].levelLabel == null)
			{
				upgradeDataItem[i].levelLabel = CreateLabel("Upgrade" + (i + 1) + "Level");
			}
			if (upgradeDataItem[i].costLabel == null)
			{
				upgradeDataItem[i].costLabel = CreateLabel("Upgrade" + (i + 1) + "Cost");
			}
		}
	}

	void Start()
	{
		Transform tab = GUIManager.instance.storeUpgradesPanel.transform;
		for (int i = 0; i < upgradeDataItem.Length; i++)
		{
			if (upgradeDataItem[i].levelLabel.transform.parent == transform)
			{
				upgradeDataItem[i].levelLabel.transform.SetParent(tab);
			}
			if (upgradeDataItem[i].costLabel.transform.parent == transform)
			{
				upgradeDataItem[i].costLabel.transform.SetParent(tab);
			}
		}
		ShowUpgradeData();
	}

	UILabel CreateLabel(string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(transform);
		return go.AddComponent<UILabel>();
	}

	/// <summary>Writes every row's level and cost.</summary>
	public void ShowUpgradeData()
	{
		for (int i = 0; i < upgradeDataItem.Length; i++)
		{
			ShowRow(i);
		}
	}

	/// <summary>Refreshes the row after a buy; at the top level the fully-upgraded popup opens.</summary>
	public void UpdateUgradeStatus(int index)
	{
		ShowRow(index);
		if (upgradeDataItem[index].IsFullyUpgraded())
		{
			GUIManager.instance.ShowFullyUpgradePopup(true);
			GUIManager.instance.FullyupgradePopup.GetComponent<FullyUpgradePopUp>().m_desc.TextFixer("Fully_Upgraded");
		}
	}

	void ShowRow(int index)
	{
		UpgradeDataItem item = upgradeDataItem[index];
		item.levelLabel.text = item.getProductName() + " " + item.getUpgradelevel() + "/" + item.costs.Length;
		item.costLabel.text = item.IsFullyUpgraded() ? Globals.GetText("Upgrade_Max") : item.getCost();
	}
}
