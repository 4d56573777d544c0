// Stand-in for the plug-in kit's PluginsManager and DeviceInfoManager: files and variables from data/, a fixed device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace RGPlugins
{
	/// <summary>
	/// Serves the game's remote files and variables from the data folder beside the running
	/// assembly: files by name, variables from settings.json (a flat JSON object of strings).
	/// </summary>
	public static class PluginsManager
	{
		public const string SettingsFile = "settings.json";
		public const string VirtualItemsFile = "VirtualItems.json";

		public static string DataFolder
		{
			get { return Path.Combine(AppContext.BaseDirectory, "data"); }
		}

		/// <summary>The file's text, or null when it is missing.</summary>
		public static string GetFileData(string fileName)
		{
			string path = Path.Combine(DataFolder, fileName);
			if (!File.Exists(path))
				return null;
			return File.ReadAllText(path);
		}

		/// <summary>The variable's value from settings.json, or "" when absent.</summary>
		public static string GetVariableValue(string key)
		{
			string json = GetFileData(SettingsFile);
			if (json == null)
				return string.Empty;
			using (JsonDocument doc = JsonDocument.Parse(json))
			{
				JsonElement value;
				if (!doc.RootElement.TryGetProperty(key, out value))
					return string.Empty;
				return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
			}
		}

		/// <summary>The pricing tool's virtual items, read from VirtualItems.json (empty when missing).</summary>
		public static Pricing.PricingTool GetVirtualItems()
		{
			Dictionary<string, Pricing.PricingTool.Item> items = null;
			string json = GetFileData(VirtualItemsFile);
			if (json != null)
			{
				JsonSerializerOptions options = new JsonSerializerOptions();
				options.IncludeFields = true;
				items = JsonSerializer.Deserialize<Dictionary<string, Pricing.PricingTool.Item>>(json, options);
			}
			return new Pricing.PricingTool(items);
		}
	}
}

namespace RGPlugins.Utilities
{
	public static class DeviceInfoManager
	{
		public static int GetDeviceAPILevel()
		{
			return 30;
		}
	}
}
