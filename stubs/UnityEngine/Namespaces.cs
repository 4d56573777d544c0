// Stand-in for the Unity engine's UnityEngine.UI and UnityEngine.Apple.ReplayKit namespaces (no engine here): imported by the scripts, nothing used.
namespace UnityEngine.UI
{
	internal static class NamespaceMarker
	{
	}
}

namespace UnityEngine.Apple.ReplayKit
{
	internal static class NamespaceMarker
	{
	}
}
