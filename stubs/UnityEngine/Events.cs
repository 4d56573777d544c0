// Stand-in for the Unity engine's UnityEvent (no engine here): a serializable event base class.
using System;

namespace UnityEngine.Events
{
	[Serializable]
	public class UnityEvent
	{
	}
}
