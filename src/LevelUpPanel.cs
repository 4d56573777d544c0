/*
 * On each enable, shows the progression level plus two, both as the level and as an X multiplier
 * capped at 30; for example, level 29 shows 31 and X30. It also sets the collect button's click
 * type.
 */
using UnityEngine;

public class LevelUpPanel : MonoBehaviour {
    public GUIClickEventReceiver Collectbtn;
    public UILabel _Level;
    public UILabel _ScoreMultiplier;

    void OnEnable () {
        _Level.text = (DataManager.instance.GetProgressionLevel() + 2).ToString();
        _ScoreMultiplier.text = "X" + Mathf.Clamp(DataManager.instance.GetProgressionLevel() + 2, 0, 30).ToString();
        Collectbtn.clickType = ClickType.LevelUpCollect;
    }

}
