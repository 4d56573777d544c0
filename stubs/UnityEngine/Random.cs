// Stand-in for the Unity engine's Random (no engine here): one shared generator, seedable through InitState.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_Random = new System.Random();

		public static void InitState(int seed)
		{
			s_Random = new System.Random(seed);
		}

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

		/// <summary>A float in [0, 1].</summary>
		public static float value
		{
			get { return (float)s_Random.NextDouble(); }
		}

		internal static void ResetState()
		{
			s_Random = new System.Random();
		}
	}
}
