// Stand-in for the Racing Game Starter Kit (RGSK) and ArabicSupport namespaces that src imports but calls nothing from.
namespace RGSK { internal static class NamespaceMarker { } }
namespace ArabicSupport { internal static class NamespaceMarker { } }
