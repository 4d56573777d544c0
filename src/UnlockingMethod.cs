/// <summary>How a character or bike is unlocked.</summary>
public enum UnlockingMethod
{
	COINS,
	TOKENS,
	IAP
}
