// Stand-in for the plug-in kit's ad mediation (RGPlugins.AdMediation): every ad is ready.
namespace RGPlugins.AdMediation
{
	public static class AdMediationManager
	{
		/// <summary>Every placement has a video ready.</summary>
		public static bool IsVideoAdAvailable(string placement)
		{
			return true;
		}
	}

	/// <summary>How an ad request ended.</summary>
	public class AdRequestInfo
	{
		public bool IsRequestSuccessfull;
		public bool ShouldReleaseReward;

		public AdRequestInfo(string placement, bool isRequestSuccessfull, bool shouldReleaseReward)
		{
			IsRequestSuccessfull = isRequestSuccessfull;
			ShouldReleaseReward = shouldReleaseReward;
		}
	}
}
