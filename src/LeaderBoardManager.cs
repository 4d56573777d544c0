/*
 * Fetches global, weekly or daily, and friends leaderboards from a web service, turns each JSON
 * entry into an FBUserData, downloads each selected entry's picture and hands the finished lists
 * to the leaderboard panel. GetFacebookData posts one request, and ParseResponse_JSON reads its
 * response once per board. Friends go through the Graph friend list, HandleGraphrequest,
 * SetFacebookData, GetFBFriendsScoreData and ProcessFriendsData. Each parse clears its target
 * list, then one ProfilePic_Download per entry appends to it, and the one that completes the count
 * sorts it and refreshes the panel. A player the server leaves out is added as a rank -1
 * placeholder that sorting keeps last.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using RGPlugins.Utilities;

public class LeaderBoardManager : MonoBehaviour {

    public static LeaderBoardManager instance = null;

    public LeaderBoardPanel leaderBoardPanel;

    public bool GlobalListFetched;

    void Awake() {
        instance = this;
        // GameManager must sit on the same GameObject; GetFBFriendsScoreData reads m_userID
        // through this reference.
        gameManager = GetComponent<GameManager>();
    }

    /// <summary>
    /// Entries requested per board; ProcessFriendsData also caps the friends rows it downloads at
    /// this many.
    /// </summary>
    public int fetchCount = 10;

    public List<FBUserData> globalUserDataList = new List<FBUserData>();

    public List<FBUserData> weeklyUserDataList = new List<FBUserData>();

    /// <summary>
    /// Static and shared across instances; cleared by a Friends parse and refilled as pictures
    /// finish downloading.
    /// </summary>
    public static List<FBUserData> FacebookFriendDataList = new List<FBUserData>();

    public List<FBUserData> userDataList;

    /// <summary>
    /// Comma-separated Facebook friend ids built by HandleGraphrequest and sent by
    /// GetFBFriendsScoreData.
    /// </summary>
    public string m_friendlist = string.Empty;
    public const string packageName = "com.ralletec.golmaaljunior";

    private GameManager gameManager;

    private const string PIC_URL = "https://graph.facebook.com/{0}/picture?type=square";

    private const int MAX_NAME_LENGTH = 13;
    /// <summary>
    /// Bounds for the shift ProcessFriendsData applies to the five-row window around the player.
    /// </summary>
    private const int UP_RANK = 2;
    private const int DOWN_RANK = -2;

    public string gameId = "YOUR_GAME_ID";
    private const string SUBMIT_SCORE_API = "https://leaderboardbgj.seldetro.com/rgamesapi/submitScoreRG";
    private const string GET_FRIENDS_LEADERBOARDS_API = "https://leaderboardbgj.seldetro.com/rgamesapi/getLeaderboardFriendsRG";
    private const string GET_LEADERBOARDS_API = "https://leaderboardbgj.seldetro.com/rgamesapi/getLeaderboardRG";

    public void ParseResponse_JSON(string response, LeaderBoardType leaderBoardType) {

        Dictionary<string, object> responseObject = Json.Deserialize(response) as Dictionary<string, object>;
        Dictionary<string, object> dict = (Dictionary<string, object>)responseObject["result"];

        FBUserData _obj = new FBUserData();

        List<FBUserData> profileList = new List<FBUserData>();
        string tag = string.Empty;
        // Daily and Weekly share weeklyUserDataList, and the friends response stores its entries
        // under "global", so Friends reads that key too.
        switch (leaderBoardType) {
            case LeaderBoardType.Daily:
                weeklyUserDataList.Clear();
                tag = "daily";
                break;
            case LeaderBoardType.Weekly:
                weeklyUserDataList.Clear();
                tag = "weekly";
                break;
            case LeaderBoardType.Global:
                globalUserDataList.Clear();
                tag = "global";
                break;
            case LeaderBoardType.Friends:
                LeaderBoardManager.FacebookFriendDataList.Clear();
                tag = "global";
                break;
        }

        List<object> leaderBoardObject = (List<object>)dict[tag];
        // With no entries there may be nothing to download, so the panel is refreshed at once; for
        // non-friends boards the player's placeholder is still added below and refreshes it again
        // when its picture arrives.
        if (leaderBoardObject.Count == 0) {
            leaderBoardPanel.UpdateLeaderBoard(leaderBoardType);
        }
        if (leaderBoardType != LeaderBoardType.Friends) {
            for (int i = 0; i < leaderBoardObject.Count; i++) {
                Dictionary<string, object> _item = (Dictionary<string, object>)leaderBoardObject[i];
                Dictionary<string, object> profile = (Dictionary<string, object>)_item["userDetail"];
                // Entries with a null userDetail are skipped, so the list can be shorter than the
                // array.
                if (profile == null)
                    continue;
                _obj = new FBUserData();
                _obj.id = _item["id"].ToString();
                _obj.name = (string)profile["name"];
                // Only the first word of the name is kept, e.g. "First Last" becomes "First".
                if (_obj.name.Contains(" "))
                    _obj.name = _obj.name.Substring(0, _obj.name.IndexOf(" "));
                _obj.score = int.Parse(_item["point"].ToString());
                _obj.rank = int.Parse(_item["rank"].ToString());
                _obj.picUrl = (string)profile["pic"];
                profileList.Add(_obj);
            }

            int found = profileList.FindIndex(q => q.id == GameManager.instance.m_userID);

            // When the player is absent, the worst-ranked entry is dropped and the placeholder
            // appended, keeping the count: ten entries become the nine best plus the player.
            if (found == -1) {
                profileList = profileList.OrderBy(x => x.rank).ToList();
                if (profileList.Count > 0)
                    profileList.RemoveAt(profileList.Count - 1);
                InsertUser(profileList);
            }

            for (int i = 0; i < profileList.Count; i++) {
                // Each coroutine appends its entry when the picture arrives; passing the final
                // count lets the last one know the list is complete.
                StartCoroutine(ProfilePic_Download(profileList[i], profileList[i].picUrl, leaderBoardType, profileList.Count));
            }
        }
        else {
            ProcessFriendsData(leaderBoardObject);
        }
    }

    /// <summary>
    /// Renumbers friends by server rank order, then picks which rows to download: the top rows plus
    /// a five-row window around the player.
    /// </summary>
    public void ProcessFriendsData(List<object> leaderBoardObject) {
        FBUserData _obj = new FBUserData();
        userDataList = new List<FBUserData>();
        for (int i = 0; i < leaderBoardObject.Count; i++) {
            Dictionary<string, object> _item = (Dictionary<string, object>)leaderBoardObject[i];
            Dictionary<string, object> profile = (Dictionary<string, object>)_item["userDetail"];
            if (profile == null)
                continue;
            _obj = new FBUserData();
            _obj.id = _item["id"].ToString();
            _obj.name = (string)profile["name"];
            if (_obj.name.Contains(" "))
                _obj.name = _obj.name.Substring(0, _obj.name.IndexOf(" "));
            _obj.score = int.Parse(_item["point"].ToString());
            _obj.rank = int.Parse(_item["rank"].ToString());
            _obj.picUrl = (string)profile["pic"];
            userDataList.Add(_obj);
        }

        userDataList = userDataList.OrderBy(x => x.rank).ToList();
        // Ranks are rewritten to positions, e.g. server ranks 4, 9, 17 become 1, 2, 3.
        for (int i = 0; i < userDataList.Count; i++)
            userDataList[i].rank = i + 1;

        int found = userDataList.FindIndex(q => q.id == GameManager.instance.m_userID);

        // An absent player is appended as the placeholder, so found points at the last row.
        if (found == -1) {
            InsertUser(userDataList);
            found = userDataList.Count - 1;
        }
        int fetchCount = Mathf.Min(this.fetchCount, userDataList.Count);
        List<int> ids = new List<int>();
        // When more friends exist than fit, the first fetchCount - 5 rows are kept and five slots
        // are left for the player's window.
        if (userDataList.Count > fetchCount)
        {
            for (int i = 0; i < fetchCount - 5; i++)
                ids.Add(i);
        } else {
            for (int i = 0; i < fetchCount; i++)
                ids.Add(i);
        }

        // Example with fetchCount 10, 30 friends and the player at index 20: diff = Clamp(9, -2,
        // 2) = 2, so rows 18 to 22 are added with the player in the middle; at index 29, diff is 0
        // and rows 25 to 29 are added with the player last.
        if (found > fetchCount - 1) {
            int diff = Mathf.Clamp(userDataList.Count - found - 1, DOWN_RANK, UP_RANK);
            for (int i = found - 4 + diff; i <= found + diff; i++)
                ids.Add(i);
        }
        else {

            // Completes the top fetchCount rows when the list was longer; otherwise these extra
            // ids lie past the first fetchCount and the loop below never reads them.
            for (int i = fetchCount - 5; i < fetchCount; i++)
                ids.Add(i);
        }
        // Downloads exactly fetchCount rows, matching the expectedCount that triggers the panel
        // refresh.
        for (int i = 0; i < fetchCount; i++) {
            StartCoroutine(ProfilePic_Download(userDataList[ids[i]], userDataList[ids[i]].picUrl, LeaderBoardType.Friends, fetchCount));
        }
    }

    /// <summary>
    /// Pictures finish in any order, so each list fills unsorted and SortByRank runs only when its
    /// count reaches expectedCount.
    /// </summary>
    private IEnumerator ProfilePic_Download(FBUserData _obj, string url, LeaderBoardType leaderBoardType, int expectedCount) {
        WWW www = new WWW(url);
        yield return www;
        _obj.profile_pic = www.texture;

        switch (leaderBoardType) {
            case LeaderBoardType.Daily:
            case LeaderBoardType.Weekly:
                weeklyUserDataList.Add(_obj);
                if (weeklyUserDataList.Count == expectedCount) {
                    weeklyUserDataList = SortByRank(weeklyUserDataList);
                    leaderBoardPanel.UpdateLeaderBoard(leaderBoardType);
                }
                break;
            case LeaderBoardType.Global:
                globalUserDataList.Add(_obj);
                if (globalUserDataList.Count == expectedCount) {
                    globalUserDataList = SortByRank(globalUserDataList);
                    leaderBoardPanel.UpdateLeaderBoard(leaderBoardType);
                }
                break;
            case LeaderBoardType.Friends:
                LeaderBoardManager.FacebookFriendDataList.Add(_obj);
                // Records a friend's score that is at or above the player's high score as the next
                // score to beat, unless a friend already downloaded is nearer above it.
                if (_obj.score >= DataManager.instance.getHighScore() && _obj.id != GameManager.instance.m_userID
                    && !LeaderBoardManager.FacebookFriendDataList.Exists(f => f.id != GameManager.instance.m_userID && f.score >= DataManager.instance.getHighScore() && f.score < _obj.score)) {
                    DataManager.instance.SetNextFriendsScore(_obj.score);
                }
                // The panel is refreshed only if it is showing; the sorted list is kept either
                // way.
                if (LeaderBoardManager.FacebookFriendDataList.Count == expectedCount) {
                    LeaderBoardManager.FacebookFriendDataList = SortByRank(LeaderBoardManager.FacebookFriendDataList);
                    if (leaderBoardPanel.gameObject.activeInHierarchy)
                        leaderBoardPanel.UpdateLeaderBoard(leaderBoardType);
                }
                break;
        }
    }

    /// <summary>
    /// Builds the player's row: Graph picture URL from the user id, score 0, rank -1 as the marker
    /// SortByRank looks for, and the first word of the username cut to 13 characters, e.g. a
    /// 20-letter first name keeps its first 13.
    /// </summary>
    public void InsertUser(List<FBUserData> profileList) {
        FBUserData userData = new FBUserData();
        userData.id = GameManager.instance.m_userID;

        userData.picUrl = string.Format(PIC_URL, userData.id);
        userData.score = 0;
        userData.name = GameManager.instance.m_username.Split(' ')[0];
        userData.name = userData.name.Substring(0, Mathf.Min(userData.name.Length, MAX_NAME_LENGTH));
        userData.rank = -1;
        profileList.Add(userData);
    }

    /// <summary>
    /// A plain rank sort would put the -1 placeholder first, so it is taken out, the rest sorted,
    /// and it is appended last. OrderBy builds a new list, so callers must use the returned one.
    /// </summary>
    public List<FBUserData> SortByRank(List<FBUserData> profileList) {

        int found = profileList.FindIndex(q => q.rank == -1);
        FBUserData temp = new FBUserData();
        if (found != -1) {
            temp = profileList[found];
            profileList.RemoveAt(found);
            profileList = profileList.OrderBy(x => x.rank).ToList();
            profileList.Add(temp);
        }
        else {
            profileList = profileList.OrderBy(x => x.rank).ToList(); ;
        }
        return profileList;
    }

    public void RemoveUser(List<FBUserData> profileList) {

        int found = profileList.FindIndex(q => q.id == GameManager.instance.m_userID);
        if (found != -1) {
            profileList.RemoveAt(found);
            profileList.Add(profileList[profileList.Count - 1]);
        }
    }

    public void SetUserPosition(List<FBUserData> profileList, int setRankAt = 20) {

        int found = profileList.FindIndex(q => q.id == GameManager.instance.m_userID);

        if (found != -1) {
            for (int i = found - 1; i < setRankAt; i++)
                profileList.Insert(found - 1, profileList[found - 1]);
        }
    }

    /// <summary>
    /// Requests the global board plus weekly when GameManager.DailyLeaderBoard is 0, daily
    /// otherwise.
    /// </summary>
    public IEnumerator GetFacebookData(bool showLeaderboard) {
        Dictionary<string, object> postData = new Dictionary<string, object>();
        postData.Add("id", GameManager.instance.m_userID);
        postData.Add("gameId", gameId);
        postData.Add("count", fetchCount);
        if (GameManager.instance.DailyLeaderBoard == 0)
            postData.Add("lbType", new List<string>() { "global", "weekly" });
        else
            postData.Add("lbType", new List<string>() { "global", "daily" });
        string JSONString = Json.Serialize(postData);
        Debug.LogError(JSONString);
        // POST
        byte[] data = System.Text.Encoding.UTF8.GetBytes(JSONString);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/json");

        WWW response = new WWW(GET_LEADERBOARDS_API, data, headers);
        yield return response;

        if (response.error == null) {
            Debug.LogError("Response Successful:" + response.text);
            // Set before parsing, so it marks that the request returned, not that parsing
            // succeeded.
            GlobalListFetched = true;
            // The one response holds both arrays, so it is parsed twice, once per board key.
            ParseResponse_JSON(response.text, LeaderBoardType.Global);
            if (GameManager.instance.DailyLeaderBoard == 0)
                ParseResponse_JSON(response.text, LeaderBoardType.Weekly);
            else
                ParseResponse_JSON(response.text, LeaderBoardType.Daily);
        }
        else {
            Debug.LogError("GLOBAL ERROR:" + response.error);
        }
    }

    /// <summary>
    /// Posts the stored unsubmitted high score with the player's name; the JSON body goes through
    /// CryptoUtil.EncryptData before sending. OnSuccess runs only when the response has no error.
    /// </summary>
    public IEnumerator SetFacebookData(Action OnSuccess = null) {
        Dictionary<string, object> postData = new Dictionary<string, object>();

        postData.Add("id", GameManager.instance.m_userID);

        postData.Add("gameId", gameId);
        int submittedScore = DataManager.instance.GetUnsubmittedHighScore();
        postData.Add("point", submittedScore.ToString());

        postData.Add("userDetail", new Dictionary<string, string> { { "name", GameManager.instance.m_username }, { "pic", string.Empty }, { "lan", "en" } });

        // serialize request into JSON
        string JSONString = Json.Serialize(postData);
        string encryptedString = CryptoUtil.EncryptData(JSONString);
        // POST
        byte[] data = System.Text.Encoding.UTF8.GetBytes(encryptedString);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/json");

        WWW response = new WWW(SUBMIT_SCORE_API, data, headers);
        yield return response;

        if (response.error == null) {
            if (OnSuccess != null)
                OnSuccess();
            // A newer high score set while the post was in flight stays for the next submit.
            if (DataManager.instance.GetUnsubmittedHighScore() == submittedScore)
                DataManager.instance.SetUnsubmittedHighScore(0);
            Debug.LogError("SETDATA Completed successfully");
        }
        else {
            Debug.LogError("SETDATA ERROR" + response.error);
        }
    }

    /// <summary>
    /// Sends the comma-separated friend ids and parses the friends board. If the player's own row
    /// comes back without a name, it reruns the Graph friend fetch instead of parsing, which
    /// resubmits the score and calls this again.
    /// </summary>
    private IEnumerator GetFBFriendsScoreData() {
        Dictionary<string, object> postData = new Dictionary<string, object>();
        postData.Add("id", GameManager.instance.m_userID);
        postData.Add("gameId", gameId);
        postData.Add("friendList", m_friendlist);
        postData.Add("count", fetchCount);
        postData.Add("lbType", new List<string>() { "global" });
        string JSONString = Json.Serialize(postData);
        Debug.LogError(JSONString);
        // POST
        byte[] data = System.Text.Encoding.UTF8.GetBytes(JSONString);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/json");

        WWW response = new WWW(GET_FRIENDS_LEADERBOARDS_API, data, headers);
        yield return response;

        if (response != null && response.error == null) {
            Debug.LogError("Response Succeded:" + response.text);

            Dictionary<string, object> dict = (Dictionary<string, object>)Json.Deserialize(response.text);

            // Each failure branch shows a toast and then ends after one frame; nothing is retried
            // here.
            if (dict == null) {
                GameManager.instance.ShowToastmsg("Invalid response from server. Cannot fetch FB friends.");
                Debug.LogError("Null Dictionary recieved");
                yield return null;
            } else {
                string status = dict["status"] as string;

                if (status == "ok") {
                    Debug.LogError("Facebook --------- isValid");

                    Dictionary<string, object> leaderboardData = (Dictionary<string, object>)dict["result"];

                    if (leaderboardData == null || leaderboardData.Count == 0) {
                        GameManager.instance.ShowToastmsg("Invalid response from server. Cannot fetch FB friends.");
                        yield return null;
                    } else {
                        bool gotFriendList = true;

                        // Looks only for the player's own row; a player missing from the array
                        // leaves gotFriendList true.
                        List<object> gloabalLeaderboard = (List<object>)leaderboardData["global"];
                        for (int i = 0; i < gloabalLeaderboard.Count; i++) {
                            Dictionary<string, object> _item = gloabalLeaderboard[i] as Dictionary<string, object>;
                            if (gameManager.m_userID.Equals(_item["id"].ToString())) {
                                Dictionary<string, object> user = (Dictionary<string, object>)_item["userDetail"];
                                if (user == null || string.IsNullOrEmpty(user["name"].ToString())) {
                                    gotFriendList = false;
                                    if (FacebookSDKManager.Instance.IsSessionValid()) {
                                        StartCoroutine(GetFacebookFriendsData());
                                    }
                                }
                                break;
                            }
                        }
                        if (gotFriendList)
                            ParseResponse_JSON(response.text, LeaderBoardType.Friends);

                        Debug.LogError("##Faceboook result");
                        // The Facebook reward offer follows any valid result, parsed or not, when
                        // the store panel exists and the reward is unclaimed.
                        if (StorePanel.instance != null && !StorePanel.instance.IsFBClaimed()) {
                            GUIManager.instance.ShowFaceBookRewards();
                        }
                    }
                } else {
                    Debug.LogError(response.error);
                    GameManager.instance.ShowToastmsg("Invalid response from server. Cannot fetch FB friends.");
                    yield return null;
                }
            }
        } else {
            Debug.LogError(response.error);
            GameManager.instance.ShowToastmsg("Invalid response from server. Cannot fetch FB friends.");
            yield return null;
        }
    }

    /// <summary>
    /// Subscribes before issuing the Graph call so the result is caught. The handler unsubscribes
    /// itself, and one left by a failed call is dropped first, so each call yields one handling.
    /// </summary>
    public IEnumerator GetFacebookFriendsData () {
        FacebookSDKManager.OnGraphApiSucceded -= HandleGraphrequest;
        FacebookSDKManager.OnGraphApiSucceded += HandleGraphrequest;
        FacebookSDKManager.Instance.GraphAPI("/me/friends", Facebook.Unity.HttpMethod.GET, null);
        yield return 0;
    }

    private void HandleGraphrequest(Facebook.Unity.IResult result) {
        // Cleared first so a repeat call rebuilds the list rather than appending to the old one.
        m_friendlist = string.Empty;
        FacebookSDKManager.OnGraphApiSucceded -= HandleGraphrequest;
        Dictionary<string, object> dict = (Dictionary<string, object>)Facebook.MiniJSON.Json.Deserialize(result.RawResult);

        List<object> dataObject = (List<object>)dict["data"];
        // Joins ids with commas and no trailing comma, e.g. ids 11, 22, 33 give "11,22,33".
        for (int i = 0; i < dataObject.Count; i++) {
            string id = ((Dictionary<string, object>)dataObject[i])["id"].ToString();
            if (i != dataObject.Count - 1)
                m_friendlist += id + ",";
            else
                m_friendlist += id;
        }
        // The friends board is requested only after the score submit succeeds; a failed submit
        // ends the chain.
        StartCoroutine(SetFacebookData(() => {
            StartCoroutine(GetFBFriendsScoreData());
        }));
    }
}
