// Stand-in for the Facebook SDK's Facebook.Unity types (IResult, HttpMethod, AccessToken, Utilities).
using System.Collections.Generic;

namespace Facebook.Unity
{
	public interface IResult
	{
		string RawResult { get; }
	}

	/// <summary>A result carrying the JSON text of an answer.</summary>
	public class FacebookResult : IResult
	{
		string rawResult;

		public FacebookResult(string rawResult)
		{
			this.rawResult = rawResult;
		}

		public string RawResult { get { return rawResult; } }
	}

	public enum HttpMethod
	{
		GET,
		POST,
		DELETE,
	}

	/// <summary>The signed-in user's token; null while signed out.</summary>
	public class AccessToken
	{
		public static AccessToken CurrentAccessToken;

		string userId;
		List<string> permissions;

		public AccessToken(string userId, IEnumerable<string> permissions)
		{
			this.userId = userId;
			this.permissions = new List<string>(permissions);
		}

		public string UserId { get { return userId; } }

		public IEnumerable<string> Permissions { get { return permissions; } }
	}

	public static class Utilities
	{
		public static string ToCommaSeparateList(IEnumerable<string> list)
		{
			if (list == null)
				return string.Empty;
			return string.Join(",", list);
		}
	}
}
