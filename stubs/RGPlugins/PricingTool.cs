// Stand-in for the plug-in kit's pricing tool: the virtual items and their prices.
using System.Collections.Generic;

namespace RGPlugins.PricingTool
{
	/// <summary>One priced item: Price1 and Price2 are its two amounts, Extra_1 a free-form extra.</summary>
	public class Item
	{
		public int Price1;
		public int Price2;
		public string Extra_1 = "";
		public bool IsOnDiscount;
		public string Discount = "";
	}
}

namespace RGPlugins.Pricing
{
	/// <summary>
	/// The virtual items by key. Its nested Item is the one item type that GetItem hands out, so
	/// both `PricingTool.Item` and RGPlugins.PricingTool's `Item` hold it.
	/// </summary>
	public class PricingTool
	{
		public class Item : global::RGPlugins.PricingTool.Item
		{
		}

		Dictionary<string, Item> items;

		public PricingTool(Dictionary<string, Item> items)
		{
			this.items = items != null ? items : new Dictionary<string, Item>();
		}

		/// <summary>The item under key, or null when there is none.</summary>
		public Item GetItem(string key)
		{
			Item item;
			return items.TryGetValue(key, out item) ? item : null;
		}
	}
}
