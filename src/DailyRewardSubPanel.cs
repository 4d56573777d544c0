/*
 * Drives one day's tile in a daily reward strip. On enable it picks the reward kind and value text
 * from DayNumber, writes the day label and sets the claim button's click type. The two properties
 * store their value and redraw at once. m_PanelStatus toggles the glow, background, fade, tick and
 * claim button. m_Rewards chooses between the reward sprite and the mystery box object.
 */
using UnityEngine;

public class DailyRewardSubPanel : MonoBehaviour {

    public enum PanelStatus
    {
        NONE,
        LOCKED,
        UNLOCKED,
        FINISHED,
        CLAIMED,
    }

    public enum Rewards
    {
        NONE,
        COINS,
        MYSTERY_BOX,
        SUPER_MYSTERY_BOX
    }

    public UILabel m_DayName = null;
    public UILabel m_RewardValue = null;
    public UISprite m_RewardSprite = null;
    public UISprite m_Tick = null;
    public UISprite m_OuterGlow = null;
    public UISprite m_BlackBg = null;
    public UISprite m_fadeImage = null;

    public GameObject MysteryBox = null;
    
    /// <summary>
    /// Starts as NONE, so no widget is touched until the property is assigned.
    /// </summary>
    private PanelStatus m_PanelStatus_Obj = PanelStatus.NONE;    

    private Rewards m_Rewards_Obj = Rewards.NONE;

    public int DayNumber;

    public GUIClickEventReceiver ClaimButton = null;

    /// <summary>
    /// Assign through this property, not the backing field, or the tile is not redrawn; for
    /// example, setting FINISHED shows the glow, the dark background and the claim button.
    /// </summary>
    public PanelStatus m_PanelStatus
    {
        set
        {
            this.m_PanelStatus_Obj = value;
            UpdatePanelData();
        }

        get
        {
            return this.m_PanelStatus_Obj;
        }
    }

    /// <summary>
    /// Assigning here calls UpdateRewardData at once.
    /// </summary>
    public Rewards m_Rewards
    {
        set
        {
            this.m_Rewards_Obj = value;
            UpdateRewardData();
        }

        get
        {
            return this.m_Rewards_Obj;
        }
    }


    /// <summary>
    /// DayNumber is zero-based, so 0 to 4 map to days 1 to 5. Any other value leaves the reward and
    /// value text unchanged but still sets the day label.
    /// </summary>
    private void OnEnable()
    {
        switch(DayNumber)
        {
            case 0:
                // Going through the property swaps the reward sprite for the mystery box before
                // the text is set.
                this.m_Rewards = Rewards.MYSTERY_BOX;
                m_RewardValue.text = Globals.GetText("Day_1_Reward");

                break;

            case 1:
                this.m_Rewards = Rewards.COINS;
                m_RewardValue.text = Globals.GetText("Day_2_Reward");
                break;

            case 2:
                this.m_Rewards = Rewards.COINS;
                m_RewardValue.text = Globals.GetText("Day_3_Reward");
                break;

            case 3:
                this.m_Rewards = Rewards.COINS;
                m_RewardValue.text = Globals.GetText("Day_4_Reward");
                break;

            case 4:
                this.m_Rewards = Rewards.SUPER_MYSTERY_BOX;
                // The super box tile shows no value text.
                m_RewardValue.text = string.Empty;
                break;
        }


        // Example: DayNumber 2 gives "DAY 3".
        m_DayName.text = "DAY " + (DayNumber + 1);


        ClaimButton.clickType = ClickType.ClaimDailyBonus;


    }

    /// <summary>
    /// Tick and claim button are hidden first; only FINISHED, a reward ready to claim, shows the
    /// claim button again. NONE changes nothing else.
    /// </summary>
    private void UpdatePanelData()
    {

        m_Tick.gameObject.SetActive (false);
		ClaimButton.gameObject.SetActive (false);
    

	switch(m_PanelStatus)

        {

            case PanelStatus.LOCKED:

			// A locked day gets the fade overlay and no glow.
			m_OuterGlow.gameObject.SetActive (false);
			m_BlackBg.gameObject.SetActive (false);
			ClaimButton.gameObject.SetActive (false);
			m_fadeImage.gameObject.SetActive (true);


                break;

            case PanelStatus.UNLOCKED:
			m_OuterGlow.gameObject.SetActive (true);
			m_BlackBg.gameObject.SetActive (false);
			ClaimButton.gameObject.SetActive (false);
			m_fadeImage.gameObject.SetActive (false);

                break;

            case PanelStatus.FINISHED:
			m_OuterGlow.gameObject.SetActive (true);
			m_BlackBg.gameObject.SetActive (true);
			ClaimButton.gameObject.SetActive (true);
			m_fadeImage.gameObject.SetActive (false);

                break;

            // The claim button stays hidden from the reset above, so a claimed day shows only the
            // tick.
            case PanelStatus.CLAIMED:
			m_OuterGlow.gameObject.SetActive (true);
			m_BlackBg.gameObject.SetActive (true);
			m_Tick.gameObject.SetActive (true);
			m_fadeImage.gameObject.SetActive (false);
                break;

        }

    }


   

    /// <summary>
    /// Resets to the sprite shown and the box hidden, so each call starts from the same state.
    /// COINS and NONE keep that default, and both box kinds share the one MysteryBox object.
    /// </summary>
    private void UpdateRewardData()
    {

        MysteryBox.SetActive(false);
        m_RewardSprite.gameObject.SetActive(true);
        switch(m_Rewards)
        {
            case Rewards.COINS:
                break;
            case Rewards.MYSTERY_BOX:
                m_RewardSprite.gameObject.SetActive(false);
                MysteryBox.SetActive(true);
                break;

                
            case Rewards.SUPER_MYSTERY_BOX:
                m_RewardSprite.gameObject.SetActive(false);
                MysteryBox.SetActive(true);
                break;
           
               
        }
    }


}
