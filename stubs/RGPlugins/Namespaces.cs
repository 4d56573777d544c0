// Stand-in for the plug-in kit namespaces that src imports but calls nothing from (a namespace needs one type to exist).
namespace RGPlugins.Analytics { internal static class NamespaceMarker { } }
namespace RGPlugins.Communications { internal static class NamespaceMarker { } }
namespace RGPlugins.GameBalancing { internal static class NamespaceMarker { } }
namespace RGPlugins.IAP { internal static class NamespaceMarker { } }
namespace RGPlugins.Pricing.Currency { internal static class NamespaceMarker { } }
namespace RGPlugins.UI { internal static class NamespaceMarker { } }
namespace RGPlugins.Utilities.CommonSmashAPI { internal static class NamespaceMarker { } }
namespace RGSDK { internal static class NamespaceMarker { } }
