// Stand-in for the game's leaderboard server: in-process, reached through the WWW stand-in, keeps submitted scores (in a JSON file when the host names one).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

/// <summary>
/// Answers LeaderBoardManager's three requests from the scores submitted to it, per game id and
/// user. The global board ranks each user's best score; the weekly and daily boards rank the best
/// score submitted since the start of the current week (Monday, UTC) or day. The submissions are
/// kept in the file that Load names, so a second start finds them; without one, in memory only.
/// </summary>
public static class LeaderboardServer
{
	public const string SubmitScoreUrl = "https://leaderboardbgj.seldetro.com/rgamesapi/submitScoreRG";
	public const string FriendsLeaderboardUrl = "https://leaderboardbgj.seldetro.com/rgamesapi/getLeaderboardFriendsRG";
	public const string LeaderboardUrl = "https://leaderboardbgj.seldetro.com/rgamesapi/getLeaderboardRG";

	const string PictureUrl = "https://graph.facebook.com/{0}/picture?type=square";

	class Submission
	{
		public int point;
		public DateTime time;
	}

	class Player
	{
		public string id;
		public Dictionary<string, object> userDetail = new Dictionary<string, object>();
		public List<Submission> submissions = new List<Submission>();
	}

	class Entry
	{
		public Player player;
		public int point;
		public DateTime time;
	}

	static Dictionary<string, Dictionary<string, Player>> games = new Dictionary<string, Dictionary<string, Player>>();
	/// <summary>Every submission as received, with its time: what the file holds.</summary>
	static List<object> submissions = new List<object>();
	static string filePath;

	/// <summary>Registers the three routes with the WWW stand-in.</summary>
	public static void Register()
	{
		UnityEngine.WWW.Route(SubmitScoreUrl, SubmitScore);
		UnityEngine.WWW.Route(FriendsLeaderboardUrl, GetFriendsLeaderboard);
		UnityEngine.WWW.Route(LeaderboardUrl, GetLeaderboard);
	}

	/// <summary>Forgets every submitted score and the file.</summary>
	public static void Reset()
	{
		games.Clear();
		submissions.Clear();
		filePath = null;
	}

	/// <summary>Starts from the submissions kept in the JSON file at path, if it exists; new ones are written there.</summary>
	public static void Load(string path)
	{
		Reset();
		filePath = path;
		if (File.Exists(path))
			foreach (object submission in (List<object>)MiniJSON.Json.Deserialize(File.ReadAllText(path)))
				Add((Dictionary<string, object>)submission);
	}

	/// <summary>Body: CryptoUtil-encrypted JSON {id, gameId, point, userDetail}.</summary>
	static string SubmitScore(string url, byte[] postData)
	{
		Dictionary<string, object> request = (Dictionary<string, object>)MiniJSON.Json.Deserialize(CryptoUtil.DecryptData(Encoding.UTF8.GetString(postData)));
		request["time"] = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture);
		Add(request);
		if (filePath != null)
			File.WriteAllText(filePath, MiniJSON.Json.Serialize(submissions));
		return Answer(new Dictionary<string, object>());
	}

	/// <summary>A submission {id, gameId, point, userDetail, time}: the user's score, and the user detail when sent.</summary>
	static void Add(Dictionary<string, object> request)
	{
		Player player = GetPlayer(request["gameId"].ToString(), request["id"].ToString());
		Dictionary<string, object> userDetail = request.ContainsKey("userDetail") ? request["userDetail"] as Dictionary<string, object> : null;
		if (userDetail != null)
			player.userDetail = userDetail;
		Submission submission = new Submission();
		submission.point = int.Parse(request["point"].ToString(), CultureInfo.InvariantCulture);
		submission.time = DateTime.Parse(request["time"].ToString(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
		player.submissions.Add(submission);
		submissions.Add(request);
	}

	/// <summary>Body: JSON {id, gameId, count, lbType: ["global", "weekly" | "daily"]}; each asked board holds its top count rows.</summary>
	static string GetLeaderboard(string url, byte[] postData)
	{
		Dictionary<string, object> request = ReadRequest(postData);
		string gameId = request["gameId"].ToString();
		int count = Convert.ToInt32(request["count"]);
		Dictionary<string, object> result = new Dictionary<string, object>();
		foreach (object type in (List<object>)request["lbType"])
		{
			string board = type.ToString();
			result[board] = Rows(Ranked(gameId, PeriodStart(board)).Take(count));
		}
		return Answer(result);
	}

	/// <summary>Body: JSON {id, gameId, friendList: "id1,id2", count, lbType}; "global" holds the listed friends and the asker, with their global ranks.</summary>
	static string GetFriendsLeaderboard(string url, byte[] postData)
	{
		Dictionary<string, object> request = ReadRequest(postData);
		string gameId = request["gameId"].ToString();
		HashSet<string> ids = new HashSet<string>(request["friendList"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
		ids.Add(request["id"].ToString());
		List<Entry> ranked = Ranked(gameId, DateTime.MinValue);
		List<Dictionary<string, object>> rows = Rows(ranked);
		Dictionary<string, object> result = new Dictionary<string, object>();
		result["global"] = rows.Where(row => ids.Contains(row["id"].ToString())).ToList();
		return Answer(result);
	}

	static Dictionary<string, object> ReadRequest(byte[] postData)
	{
		return (Dictionary<string, object>)MiniJSON.Json.Deserialize(Encoding.UTF8.GetString(postData));
	}

	static string Answer(Dictionary<string, object> result)
	{
		Dictionary<string, object> answer = new Dictionary<string, object>();
		answer["status"] = "ok";
		answer["result"] = result;
		return MiniJSON.Json.Serialize(answer);
	}

	static Player GetPlayer(string gameId, string id)
	{
		Dictionary<string, Player> players;
		if (!games.TryGetValue(gameId, out players))
		{
			players = new Dictionary<string, Player>();
			games[gameId] = players;
		}
		Player player;
		if (!players.TryGetValue(id, out player))
		{
			player = new Player();
			player.id = id;
			players[id] = player;
		}
		return player;
	}

	static DateTime PeriodStart(string board)
	{
		DateTime today = DateTime.UtcNow.Date;
		if (board == "daily")
			return today;
		if (board == "weekly")
			return today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
		return DateTime.MinValue;
	}

	/// <summary>Each user's best score since from, best first; a tie goes to the earlier score.</summary>
	static List<Entry> Ranked(string gameId, DateTime from)
	{
		List<Entry> entries = new List<Entry>();
		Dictionary<string, Player> players;
		if (!games.TryGetValue(gameId, out players))
			return entries;
		foreach (Player player in players.Values)
		{
			Submission best = null;
			foreach (Submission s in player.submissions)
				if (s.time >= from && (best == null || s.point > best.point))
					best = s;
			if (best == null)
				continue;
			Entry entry = new Entry();
			entry.player = player;
			entry.point = best.point;
			entry.time = best.time;
			entries.Add(entry);
		}
		return entries.OrderByDescending(e => e.point).ThenBy(e => e.time).ToList();
	}

	/// <summary>The stored user detail; an empty "pic" is answered with the user's Facebook picture URL. Null when none was sent.</summary>
	static Dictionary<string, object> Profile(Player player)
	{
		if (player.userDetail.Count == 0)
			return null;
		Dictionary<string, object> profile = new Dictionary<string, object>(player.userDetail);
		object pic;
		if (!profile.TryGetValue("pic", out pic) || string.IsNullOrEmpty(pic as string))
			profile["pic"] = string.Format(PictureUrl, player.id);
		return profile;
	}

	static List<Dictionary<string, object>> Rows(IEnumerable<Entry> entries)
	{
		List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
		foreach (Entry e in entries)
		{
			Dictionary<string, object> row = new Dictionary<string, object>();
			row["id"] = e.player.id;
			row["point"] = e.point;
			row["rank"] = rows.Count + 1;
			row["userDetail"] = Profile(e.player);
			rows.Add(row);
		}
		return rows;
	}
}
