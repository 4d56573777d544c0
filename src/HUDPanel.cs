/*
 * Shows the coin, revive and mystery-box counts from DataManager in optional labels, refreshing
 * them on enable or whenever Updatelabels is called.
 */
using UnityEngine;

public class HUDPanel : MonoBehaviour
{
	#region labels

	public UILabel _coinlabel;
	public UILabel premiumcurrencylabel;
	public UILabel safeBoxInventorylabel;
	public GUIClickEventReceiver TimerMysteryBox;

	/// <summary>
	/// Static and shared across instances: it is set true on enable only when a timer box button
	/// exists and a store panel instance is present, and nothing here resets it.
	/// </summary>
	public static bool storeSafeBox =false;

	#endregion

	void OnEnable ()
	{
		Updatelabels();

		if(TimerMysteryBox !=null)
		{
			TimerMysteryBox.clickType = ClickType.OnClickTimerMysteryBox;
			if(StorePanel.instance != null)
			{
				storeSafeBox = true;
			}
		}
		
	}

	public void Updatelabels()
	{

		// Unassigned labels are skipped, so a panel can show any subset of the counts.
		if(_coinlabel !=null)
			_coinlabel.text = DataManager.instance.GetTotalCoins().ToString();

		// The premium currency label displays the revive count.
		if(premiumcurrencylabel !=null)
			premiumcurrencylabel.text = DataManager.instance.GetReviveCount().ToString();

		if(safeBoxInventorylabel !=null)
			safeBoxInventorylabel.text = DataManager.instance.GetNumOfMysteryBoxCollected().ToString();
	}
	
	
}
