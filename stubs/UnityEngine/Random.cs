// Stand-in for the Unity engine's Random (no engine here): one shared generator.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_Random = new System.Random();

		/// <summary>An int in [min, max); min when max is not above min.</summary>
		public static int Range(int min, int max)
		{
			return max > min ? s_Random.Next(min, max) : min;
		}

		/// <summary>A float in [min, max], both inclusive.</summary>
		public static float Range(float min, float max)
		{
			return min + (float)s_Random.NextDouble() * (max - min);
		}

		internal static void ResetState()
		{
			s_Random = new System.Random();
		}
	}
}
