/*
 * Turns run distance plus score into a lap count and in-lap progress every frame, driving a
 * percentage label and a fill sprite. Once the lap count exceeds the laps implied by saved total
 * distance and differs from the stored count, it shows a notification, stores the count and raises
 * the mission lap counter.
 */
using UnityEngine;
public class LapPercentage : MonoBehaviour
{
    public static LapPercentage instance;
    public UISprite Filler_Sprite;
    public UILabel Percentage;
    public UILabel Lapcount;
    private float lapDistanceDone;
    private int NoOfLaps_InGame, TotalLaps;
    void Start() { }
    void Awake()
    {
        instance = this;
    }
    void Update()
    {
        int distanceDone = DataManager.instance.GetRunOnlyDistance() + DataManager.instance.getScore(false);
        int lapdis = GUIManager.instance.distanceforlap;
        // Integer division and remainder: with a lap length of 1000 and a distance of 2350 this
        // gives 2 laps and 350 left over, so the label shows 35% and the fill is 0.35. A lap
        // length of zero throws DivideByZeroException.
        NoOfLaps_InGame = (distanceDone / lapdis);
        lapDistanceDone = distanceDone % lapdis;
        Percentage.text = ((int)(lapDistanceDone * 100f / (lapdis))).ToString() + "%";
        Filler_Sprite.fillAmount = lapDistanceDone / (lapdis);
        Lapcount.text = NoOfLaps_InGame.ToString();
        // Comparing with the stored count makes each lap notify only once, and zero laps never
        // notify.
        if (CheckLapComplete() && NoOfLaps_InGame > 0 && DataManager.instance.GetLapcount() != NoOfLaps_InGame)
        {
            ShowNotification();
            DataManager.instance.SetLapcount(NoOfLaps_InGame);
            DataManager.instance.SetLapCountForMission(DataManager.instance.GetLapCountForMission() + 1);
        }
    }
    public bool CheckLapComplete()
    {
        // Integer division, so a total of 65000 gives 2 laps.
        TotalLaps = DataManager.instance.GetTotalDistanceCovered() / 30000;
        if (TotalLaps < NoOfLaps_InGame)
            return true;
        return false;
    }
    public void ShowNotification()
    {
        // The language check compares the enum's name as a string. Arabic puts the lap-complete
        // text first and the finished text last, and other languages use the reverse order.
        if (((LanguageSelectionType)DataManager.instance.getLanguage()).ToString() != "Arabic")
        {
            GUIManager.instance.missionNotificationText.GetComponent<Fix3dTextCS>().text = PopupTexts.instance.FinishedText() + " " + Fix3dTextCS.Arabic(NoOfLaps_InGame.ToString(), GUIManager.instance.missionNotificationText) + " " + PopupTexts.instance.LapCompleteNotificationText();
        }
        else
        {
            GUIManager.instance.missionNotificationText.GetComponent<Fix3dTextCS>().text = PopupTexts.instance.LapCompleteNotificationText() + " " + Fix3dTextCS.Arabic(NoOfLaps_InGame.ToString(), GUIManager.instance.missionNotificationText) + " " + PopupTexts.instance.FinishedText();
        }
    }
}
