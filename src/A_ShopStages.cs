/// <summary>
/// Store tabs reported by FirebaseAnalyticsManager.SendAnalyticEvent_ShopStage.
/// </summary>
public enum A_ShopStages
{
	Upgrades,
	Store,
	Boosters
}
