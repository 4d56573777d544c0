// Stand-in for the Facebook sign-in wrapper (FacebookSDKManager): starts signed out, signs in one local player, answers graph calls from what it was given.
using System;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

public class FacebookSDKManager
{
	public const string LocalUserId = "local-player";
	public const string LocalUserName = "Player";

	static FacebookSDKManager mInstance;

	public static FacebookSDKManager Instance
	{
		get
		{
			if (mInstance == null)
				mInstance = new FacebookSDKManager();
			return mInstance;
		}
	}

	public static bool isValidLogin;

	public static event Action<IResult> OnLoginSucceded;
	public static event Action OnLogout;
	public static event Action<IResult> OnGraphApiSucceded;

	static List<Dictionary<string, object>> friends = new List<Dictionary<string, object>>();

	/// <summary>For tests and the host: makes a player a friend of the local player.</summary>
	public static void AddFriend(string id, string name)
	{
		friends.Add(new Dictionary<string, object> { { "id", id }, { "name", name } });
	}

	/// <summary>For tests: signed out, no friends, no listeners.</summary>
	public static void Reset()
	{
		mInstance = null;
		isValidLogin = false;
		AccessToken.CurrentAccessToken = null;
		OnLoginSucceded = null;
		OnLogout = null;
		OnGraphApiSucceded = null;
		friends.Clear();
	}

	public bool IsSessionValid()
	{
		return AccessToken.CurrentAccessToken != null;
	}

	/// <summary>Signs the local player in with the asked permissions.</summary>
	public void LoginWithReadPermissions(List<string> permissions)
	{
		SignIn(permissions);
	}

	/// <summary>Adds "publish_actions" to the session, signing in first when signed out.</summary>
	public void LoginWithPublishPermission()
	{
		List<string> permissions = new List<string>();
		if (IsSessionValid())
			permissions.AddRange(AccessToken.CurrentAccessToken.Permissions);
		if (!permissions.Contains("publish_actions"))
			permissions.Add("publish_actions");
		SignIn(permissions);
	}

	void SignIn(List<string> permissions)
	{
		AccessToken.CurrentAccessToken = new AccessToken(LocalUserId, permissions);
		isValidLogin = true;
		Debug.Log("Facebook: signed in " + LocalUserName + " (" + Utilities.ToCommaSeparateList(permissions) + ")");
		Dictionary<string, object> answer = new Dictionary<string, object>();
		answer.Add("user_id", LocalUserId);
		answer.Add("granted_permissions", permissions);
		if (OnLoginSucceded != null)
			OnLoginSucceded(new FacebookResult(MiniJSON.Json.Serialize(answer)));
	}

	public bool HasGrantedPublishPermission()
	{
		if (!IsSessionValid())
			return false;
		foreach (string permission in AccessToken.CurrentAccessToken.Permissions)
			if (permission == "publish_actions")
				return true;
		return false;
	}

	public void Logout()
	{
		AccessToken.CurrentAccessToken = null;
		isValidLogin = false;
		Debug.Log("Facebook: signed out");
		if (OnLogout != null)
			OnLogout();
	}

	public void FeedShare(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture)
	{
		Debug.Log("Facebook: shared \"" + linkName + "\" " + link);
	}

	public void SendAppRequest(string message)
	{
		Debug.Log("Facebook: app request sent: " + message);
	}

	/// <summary>
	/// Answers "/me/friends" with the friends added through AddFriend and "/me" with the local
	/// player, raising OnGraphApiSucceded; nothing is raised while signed out or for other paths.
	/// </summary>
	public void GraphAPI(string query, HttpMethod method, IDictionary<string, string> formData)
	{
		if (!IsSessionValid())
		{
			Debug.Log("Facebook: graph " + query + " refused, signed out");
			return;
		}
		string path = query.Split('?')[0];
		Dictionary<string, object> answer = new Dictionary<string, object>();
		if (path.StartsWith("/me/friends"))
			answer.Add("data", new List<Dictionary<string, object>>(friends));
		else if (path.StartsWith("/me"))
		{
			answer.Add("id", LocalUserId);
			answer.Add("name", LocalUserName);
		}
		else
		{
			Debug.Log("Facebook: graph " + query + " has no answer");
			return;
		}
		string raw = MiniJSON.Json.Serialize(answer);
		Debug.Log("Facebook: graph " + query + " -> " + raw);
		if (OnGraphApiSucceded != null)
			OnGraphApiSucceded(new FacebookResult(raw));
	}
}
