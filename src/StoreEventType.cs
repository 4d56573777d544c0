/// <summary>
/// The action of a store button; StoreEventListener.OnClick switches on it.
/// </summary>
public enum StoreEventType
{
	None,
	BuyHeadStart,
	BuyMegaHeadStart,
	BuyScoreBooster,
	BuyHoverBoards,
	BuyRevive,
	BuyMysteryBox,
	ViewMysteryBoxPrice,
	BuyPouchOfCurrency,
	BuyPotOfCurrency,
	BuyBarrelOfCurrency,
	BuyStarterpack,
	AdRemoval,
	RestorePurchase,
	BuyPouchofCoin,
	BuyPotofCoin,
	BuyBarrelofCoin,
	BuyFortumoCoins,
	PopupCoinPack1,
	PopupCoinPack2,
	PopupCoinPack3,
	PopupCoinPack4,
	RealMoney_Panel,
	VideoAd,
	FacebookInvite,
	FacebookLike,
	FacebookLogin
}
