/*
 * Runs the three-tab leaderboard screen: friends, global, and a third tab labelled weekly or
 * daily. Opening the panel clears LeaderBoardManager's global-fetched flag and selects the friends
 * tab. Unless ads are removed, it also loads a bottom banner, which OnDisable destroys along with
 * every row. The tab handlers play a press sound and switch the tab visuals; for the global or
 * weekly tab they start the manager's fetch coroutine on this panel while the flag is still false.
 * UpdateLeaderBoard, given a type, rebuilds the matching grid from the manager's list for that
 * type.
 */
using UnityEngine;
using System.Collections;

public class LeaderBoardPanel : MonoBehaviour
{
    public static LeaderBoardPanel instance;

    public GameObject friendList_Grid;
    public GameObject globalList_Grid;
    public GameObject weeklyList_Grid;

    public GameObject friendsDrag;
    public GameObject globalDrag;
    public GameObject weeklyDrag;

    public LeaderBoardType activeLeaderBoard;

    public UIButton friendsTab_Tex;
    public UIButton globalTab_Tex;
    public UIButton weeklyTab_Tex;

    public UILabel friendsTab_Label;
    public UILabel globalTab_Label;
    public UILabel weeklyTab_Label;

    public Color ActiveLabelColor;
    public Color InActiveLabelColor;

    public GameObject profileObject;

    public const string packageName = "com.ralletec.golmaaljunior";

    public GameObject friendsLeaderboard;
    public GameObject globalLeaderboard;
    public GameObject weeklyLeaderboard;

    /// <summary>
    /// Vertical gap in local units between rows; row i sits at y = -i × offset.
    /// </summary>
    public float offset = 120f;

    void OnEnable()
    {

        // Cleared on every opening, so the first visit to the global or weekly tab after opening
        // starts a fresh fetch.
        LeaderBoardManager.instance.GlobalListFetched = false;
        ShowFacebookLeaderboard();
        // This runs after ShowFacebookLeaderboard, so these arguments are the last loading state
        // applied on opening.
        GUIManager.instance.ShowLeaderboardLoading(true, true);
        GameManager.instance.SetEnglishFont();
        if (DataManager.instance.getAdRemoval() == 0)
        {
            GameManager.instance.BannerAdPlacement = "Banner_Leaderboard";
            RGIronSourceManager.LoadBannerAd("Banner_Leaderboard", IronSourceBannerPosition.BOTTOM);
        }
    }

    void OnDisable()
    {
        // Each row is destroyed at the end of the frame, which leaves all three grids empty for
        // the next opening.
        foreach (Transform ob in friendList_Grid.transform)
        {
            Destroy(ob.gameObject);
        }

        foreach (Transform ob in globalList_Grid.transform)
        {
            Destroy(ob.gameObject);
        }

        foreach (Transform ob in weeklyList_Grid.transform)
        {
            Destroy(ob.gameObject);
        }
        if (DataManager.instance.getAdRemoval() == 0)
        {
            RGIronSourceManager.DestroyBannerAd();
        }
    }

    public void UpdateLeaderBoard(LeaderBoardType leaderBoardType)
    {
        GUIManager.instance.ShowLeaderboardLoading(false, true);
        GameObject listItem = null;

        GameObject listItemGrid = null;
        System.Collections.Generic.List<FBUserData> dataList = null;

        switch (leaderBoardType)
        {
            // Daily and Weekly share the weekly grid and weeklyUserDataList; only their analytics
            // label differs. dataList is set only for these four types.
            case LeaderBoardType.Daily:
            case LeaderBoardType.Weekly:
                {
                    // Old rows are destroyed at the end of the frame, so they are still in the
                    // grid during this call. New rows get explicit positions, so the leftover rows
                    // don't shift them.
                    foreach (Transform ob in weeklyList_Grid.transform)
                    {
                        Destroy(ob.gameObject);
                    }
                    listItemGrid = weeklyList_Grid;
                    dataList = LeaderBoardManager.instance.weeklyUserDataList;
                    break;
                }

            case LeaderBoardType.Global:
                {
                    foreach (Transform ob in globalList_Grid.transform)
                    {
                        Destroy(ob.gameObject);
                    }
                    listItemGrid = globalList_Grid;
                    dataList = LeaderBoardManager.instance.globalUserDataList;
                    break;
                }

            case LeaderBoardType.Friends:
                {
                    foreach (Transform ob in friendList_Grid.transform)
                    {
                        Destroy(ob.gameObject);
                    }
                    listItemGrid = friendList_Grid;
                    dataList = LeaderBoardManager.FacebookFriendDataList;
                    break;
                }
        }

        for (int i = 0; i < dataList.Count; i++)
        {

            // One analytics event is sent for each row built, carrying the row's 1-based position.
            switch (leaderBoardType)
            {
                case LeaderBoardType.Daily:
                    listItem = NGUITools.AddChild(weeklyList_Grid, profileObject);
                    RGAnalyticsManager.SendEvent_LittleSingham("Leaderboards", "Daily", (i + 1).ToString());
                    break;
                case LeaderBoardType.Weekly:
                    listItem = NGUITools.AddChild(weeklyList_Grid, profileObject);
                    RGAnalyticsManager.SendEvent_LittleSingham("Leaderboards", "Weekly", (i + 1).ToString());
                    break;
                case LeaderBoardType.Global:
                    listItem = NGUITools.AddChild(globalList_Grid, profileObject);
                    RGAnalyticsManager.SendEvent_LittleSingham("Leaderboards", "Global", (i + 1).ToString());
                    break;
                case LeaderBoardType.Friends:
                    listItem = NGUITools.AddChild(friendList_Grid, profileObject);
                    RGAnalyticsManager.SendEvent_LittleSingham("Leaderboards", "Friends", (i + 1).ToString());
                    break;
            }

            // With offset 120, the third row (i = 2) is placed at y = -240. SetStyle gets the
            // 0-based position, so the first three rows receive medals.
            listItem.transform.localPosition = new Vector3(0, -i * offset, 0);
            LeaderBoardProfile profile = listItem.GetComponent<LeaderBoardProfile>();
            profile.InitializeProfile(dataList[i]);
            profile.SetStyle(i);

            // The row whose id matches the signed-in user's m_userID is highlighted.
            if (GameManager.instance.m_userID == (dataList[i]).id)
            {
                profile.EnableHighlightedImage();
            }
        }
    }

    IEnumerator EnableAnimation()
    {
        // Waits 0.1 s of scaled game time, then enables this panel's Animation component.
        yield return new WaitForSeconds(0.1f);
        GetComponent<Animation>().enabled = true;
    }

    public void ShowFacebookLeaderboard()
    {
        // A DailyLeaderBoard value of 0 labels the third tab Weekly; any other value labels it
        // Daily.
        if (GameManager.instance.DailyLeaderBoard == 0)
        {
            weeklyTab_Label.text = Globals.GetText("Weekly");
        }
        else
        {
            weeklyTab_Label.text = Globals.GetText("Daily");
        }

        GUIManager.instance.ShowLeaderboardLoading(false, true);

        // The selected tab uses the Button-off1 sprite and ActiveLabelColor, while the others use
        // select and InActiveLabelColor, and every tab's flip is reset. The other two Show methods
        // follow the same pattern.
        friendsTab_Tex.normalSprite = "Button-off1";
        friendsTab_Tex.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Nothing;

        globalTab_Tex.normalSprite = "select";
        globalTab_Tex.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Nothing;

        weeklyTab_Tex.normalSprite = "select";
        weeklyTab_Tex.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Nothing;


        friendsTab_Label.color = ActiveLabelColor;
        globalTab_Label.color = InActiveLabelColor;
        weeklyTab_Label.color = InActiveLabelColor;
        // Only the chosen tab's drag area and list root are active, so scrolling and rows belong
        // to that tab alone.
        friendsDrag.SetActive(true);
        globalDrag.SetActive(false);
        weeklyDrag.SetActive(false);

        friendsLeaderboard.SetActive(true);
        globalLeaderboard.SetActive(false);
        weeklyLeaderboard.SetActive(false);
        GUIManager.instance.loadingPanel.GetComponent<Animation>().enabled = false;
    }

    public void ShowGlobalLeaderboard()
    {
        friendsTab_Tex.normalSprite = "select";
        friendsTab_Tex.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Nothing;

        globalTab_Tex.normalSprite = "Button-off1";
        globalTab_Tex.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Nothing;

        weeklyTab_Tex.normalSprite = "select";
        weeklyTab_Tex.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Nothing;

        globalTab_Label.color = ActiveLabelColor;
        friendsTab_Label.color = InActiveLabelColor;
        weeklyTab_Label.color = InActiveLabelColor;

        friendsDrag.SetActive(false);
        globalDrag.SetActive(true);
        weeklyDrag.SetActive(false);

        friendsLeaderboard.SetActive(false);
        globalLeaderboard.SetActive(true);
        weeklyLeaderboard.SetActive(false);
    }

    public void ShowWeeklyLeaderboard()
    {
        friendsTab_Tex.normalSprite = "select";
        friendsTab_Tex.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Nothing;

        globalTab_Tex.normalSprite = "select";
        globalTab_Tex.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Nothing;

        weeklyTab_Tex.normalSprite = "Button-off1";
        weeklyTab_Tex.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Nothing;

        globalTab_Label.color = InActiveLabelColor;
        friendsTab_Label.color = InActiveLabelColor;
        weeklyTab_Label.color = ActiveLabelColor;

        friendsDrag.SetActive(false);
        globalDrag.SetActive(false);
        weeklyDrag.SetActive(true);

        friendsLeaderboard.SetActive(false);
        globalLeaderboard.SetActive(false);
        weeklyLeaderboard.SetActive(true);
        GUIManager.instance.loadingPanel.GetComponent<Animation>().enabled = false;
    }
    /// <summary>
    /// Unlike the other two tabs, this one starts no fetch; UpdateLeaderBoard reads
    /// LeaderBoardManager.FacebookFriendDataList for it directly.
    /// </summary>
    public void FacebookLeaderboardTab()
    {
        GUIManager.instance.ShowLeaderboardLoading(true, true);
        if (DataManager.instance.getSFXState())
        {
            AudioManager.instance.playSoundEffect(SoundEffects.ButtonPress);
        }
        ShowFacebookLeaderboard();
    }

    public void GlobalLeaderboardTab()
    {
        GUIManager.instance.ShowLeaderboardLoading(true, false);
        if (DataManager.instance.getSFXState())
        {
            AudioManager.instance.playSoundEffect(SoundEffects.ButtonPress);
        }
        // The tab is switched in both branches. Only when the global list hasn't been fetched is
        // GetFacebookData(true) started, and it runs as a coroutine on this panel, so it stops if
        // the panel is deactivated.
        if (LeaderBoardManager.instance.GlobalListFetched)
        {
            GUIManager.instance.ShowLeaderboardLoading(false, true);
            ShowGlobalLeaderboard();
        }
        else
        {
            ShowGlobalLeaderboard();
            StartCoroutine(LeaderBoardManager.instance.GetFacebookData(true));
        }
    }

    public void WeeklyLeaderboardTab()
    {
        GUIManager.instance.ShowLeaderboardLoading(true, false);
        if (DataManager.instance.getSFXState())
        {
            AudioManager.instance.playSoundEffect(SoundEffects.ButtonPress);
        }
        // Checks the same GlobalListFetched flag as the global tab and starts the same
        // GetFacebookData(true) call.
        if (LeaderBoardManager.instance.GlobalListFetched)
        {
            GUIManager.instance.ShowLeaderboardLoading(false, true);
            ShowWeeklyLeaderboard();
        }
        else
        {
            ShowWeeklyLeaderboard();
            StartCoroutine(LeaderBoardManager.instance.GetFacebookData(true));
        }
    }
}
