// Stand-in for the Unity engine's Time (no engine here): the clock that EngineLoop.Step advances.
namespace UnityEngine
{
	public static class Time
	{
		internal static double s_Time;
		static float s_DeltaTime;
		static float s_UnscaledDeltaTime;
		static float s_TimeScale = 1f;
		static int s_FrameCount;

		/// <summary>Scaled seconds of the last frame.</summary>
		public static float deltaTime
		{
			get { return s_DeltaTime; }
		}

		public static float unscaledDeltaTime
		{
			get { return s_UnscaledDeltaTime; }
		}

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value; }
		}

		public static int frameCount
		{
			get { return s_FrameCount; }
		}

		internal static void Advance(float dt)
		{
			s_UnscaledDeltaTime = dt;
			s_DeltaTime = dt * s_TimeScale;
			s_Time += s_DeltaTime;
			s_FrameCount++;
		}

		internal static void ResetState()
		{
			s_Time = 0;
			s_DeltaTime = 0f;
			s_UnscaledDeltaTime = 0f;
			s_TimeScale = 1f;
			s_FrameCount = 0;
		}
	}
}
