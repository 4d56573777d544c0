// Stand-in for the plug-in kit's billing types (RGPlugins.Billing).
namespace RGPlugins.Billing
{
	public enum RGPurchaseType
	{
		InAppConsumable,
		InAppNonConsumable,
	}
}
