/*
 * Shows the in-game power-up buttons with their stock counts from DataManager and drives the
 * hoverboard gauge. OnEnable and enablePowerUps show only the buttons whose count is above zero.
 * ActivateHoverBoard spends one hoverboard, zeroes the shared depletionTimer and refillTimer, and
 * asks PowerUpManager to start the special power-up. HoverBoardFillUpdate fills the gauge while
 * the hoverboard runs, ends the run, then drains the gauge over the refill time before the button
 * can be pressed again. AnimateHoverBoardFill restarts that coroutine by name so only one copy
 * runs, and ForceDisableHoverBoard stops it and hides the button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InGameRightPanel : MonoBehaviour {
	
	public GUIClickEventReceiver BtnHeadStart;
	public GUIClickEventReceiver BtnMegaHeadStart;
	public GUIClickEventReceiver BtnScoreBooster;
	public GameObject hoverBoardButton;

	public GUIClickEventReceiver shieldbtn;
	public GUIClickEventReceiver magnetbtn;
	public GUIClickEventReceiver speedboostbtn;
	public GUIClickEventReceiver doublecoinbtn;

	public UILabel shieldcount;
	public UILabel magnetcount;
	public UILabel speedboostcount;
	public UILabel doublecoincount;
	public UILabel hoverBoardCount;

	public UIGrid m_grid;
	public UIGrid singleUsePowerGrid;

	public UISprite HoverBoard_FillTex;

	/// <summary>
	/// Assigned in Start, which runs after the first OnEnable, so this object is not yet stored
	/// here during that first OnEnable call.
	/// </summary>
	public static InGameRightPanel instance;


	/// <summary>
	/// Progress from 0 to just over 1 for the hoverboard run and for the refill. These are fields,
	/// so they survive a coroutine restart; only ResetTimers or a finished refill zeroes them.
	/// </summary>
	public float depletionTimer = 0f;
	public float refillTimer = 0f;
	private float cooldownSpeed = 5f;

	void Start () {
		instance = this;
	}

	void OnEnable () {
		BtnHeadStart.clickType = ClickType.ActivateHeadStart;
		BtnMegaHeadStart.clickType = ClickType.ActivateMegaHeadStart;
		BtnScoreBooster.clickType = ClickType.ActivateScoreBooster;

		shieldbtn.clickType = ClickType.OnClickShield;
		magnetbtn.clickType = ClickType.OnClickMagnet;
		speedboostbtn.clickType = ClickType.OnClickSpeedBoost;
		doublecoinbtn.clickType = ClickType.OnClickDoubleCoin;

		shieldcount.text = DataManager.instance.GetShieldCount ().ToString ();
		magnetcount.text = DataManager.instance.GetMagnetCount ().ToString ();
		speedboostcount.text = DataManager.instance.GetSpeedBoostCount ().ToString ();
		doublecoincount.text = DataManager.instance.GetCoinDoublerCount ().ToString ();
		hoverBoardCount.text = DataManager.instance.GetHoverBoardCount ().ToString ();

        // PowerUpManager may not exist yet when the panel is enabled, so it is checked before its
        // active special power-up is read.
        if (PowerUpManager.instance != null)
        {
            if (PowerUpManager.instance.activeSpecialPowerUp == SpecialPowerUpTypes.None)
            {
                AnimateHoverBoardFill();
            }
        }
    }

	public void enablePowerUps () {

        // Every button is hidden first, so a power-up whose count has dropped to zero stays
        // hidden; only those with a positive count are shown again.
        DisableAll();

        if (DataManager.instance.GetShieldCount () > 0) {
			shieldbtn.gameObject.SetActive (true);
			shieldcount.text = DataManager.instance.GetShieldCount ().ToString ();
        }

        if (DataManager.instance.GetMagnetCount () > 0) {
			magnetbtn.gameObject.SetActive (true);
			magnetcount.text = DataManager.instance.GetMagnetCount ().ToString ();
        }

        if (DataManager.instance.GetSpeedBoostCount () > 0) {
			speedboostbtn.gameObject.SetActive (true);
			speedboostcount.text = DataManager.instance.GetSpeedBoostCount ().ToString ();
        }

        if (DataManager.instance.GetCoinDoublerCount () > 0) {
			doublecoinbtn.gameObject.SetActive (true);
			doublecoincount.text = DataManager.instance.GetCoinDoublerCount ().ToString ();
        }

        if (hoverBoardButton != null) {
            if (DataManager.instance.GetHoverBoardCount() > 0) 
            {
                GUIManager.instance.activateObject (hoverBoardButton, true);
                hoverBoardCount.text = DataManager.instance.GetHoverBoardCount ().ToString ();
            }
        }

        m_grid.enabled = true;
		m_grid.cellHeight = 180f;
    }

    public void DisableAll()
    {
		shieldbtn.gameObject.SetActive(false);
		magnetbtn.gameObject.SetActive(false);
		speedboostbtn.gameObject.SetActive(false);
		doublecoinbtn.gameObject.SetActive(false);

		// The hoverboard button is hidden only while a special power-up is running; with none
		// running it keeps whatever state it had.
		if (PowerUpManager.instance.activeSpecialPowerUp != SpecialPowerUpTypes.None && hoverBoardButton != null)
		{
			hoverBoardButton.SetActive (false);
		}
    }

    public void AnimateHoverBoardFill()
    {
        StopCoroutine("HoverBoardFillUpdate");
        StartCoroutine("HoverBoardFillUpdate");
    }

    public IEnumerator HoverBoardFillUpdate()
    {
        // The body does its work only when no special power-up is active as the coroutine starts;
        // otherwise it just yields once and ends.
        SpecialPowerUpTypes _poweruptype = PowerUpManager.instance.activeSpecialPowerUp;
        var _cooldownDuration = 0f;
        int level = 0;

        if (_poweruptype == SpecialPowerUpTypes.None)
        {
            // The run length comes from the active hoverboard's upgradeDuration entry for its
            // current level, so upgradeDuration needs an entry for every level that can be
            // reached.
            level = SpecialPowerUpManager.instance.specialPowerUpData.data.hoverBoards[SpecialPowerUpManager.instance.activeHoverBoard].currentLevel;
            _cooldownDuration = SpecialPowerUpManager.instance.specialPowerUpData.data.hoverBoards[SpecialPowerUpManager.instance.activeHoverBoard].upgradeDuration[level];
        }
        
        if (_poweruptype == SpecialPowerUpTypes.None) {

            // The collider is turned off so the button can't be pressed while the gauge is moving.
            InteractPowerUpButton(hoverBoardButton, false);


            // Each unpaused frame adds deltaTime divided by the duration. With a 10 s duration at
            // 60 fps, each frame adds about 0.0017, so the fill goes from 0 to 1 in about 10 s. A
            // pause, or the hoverboard object being inactive, freezes progress. The loop also ends
            // early once the player's hoverboard is no longer active.
            while (depletionTimer <= 1f && PlayerController.instance.IsHoverboardActive)
            {
                if (!GameManager.instance._gamePaused && PlayerController.instance._HoverBoard.activeInHierarchy)
                {
                    depletionTimer += Time.deltaTime / _cooldownDuration;
                    HoverBoard_FillTex.fillAmount = depletionTimer;
                }
                yield return null;
            }

            // However the loop ended, the gauge is emptied and both the special power-up and the
            // player's hoverboard are turned off.
            HoverBoard_FillTex.fillAmount = 0f;
            PowerUpManager.instance.DeactivateSpecialPowerUp();
            PlayerController.instance.ActivateHoverBoard(false);

            // With hoverboards left, the gauge drains from 1 to 0 over hoverBoardRefillDuration,
            // then the timers are zeroed and the button becomes clickable again. With none left,
            // the button is hidden.
            if (DataManager.instance.GetHoverBoardCount() > 0) {
                while (refillTimer <= 1f)
                {
                    if (!GameManager.instance._gamePaused)
                    {
                        refillTimer += Time.deltaTime / SpecialPowerUpManager.instance.specialPowerUpData.data.hoverBoardRefillDuration;
                        HoverBoard_FillTex.fillAmount = 1 - refillTimer;
                    }
                    yield return null;
                }

                depletionTimer = 0f;
                refillTimer = 0f;
                InteractPowerUpButton(hoverBoardButton, true);
            }
            else {
                hoverBoardButton.SetActive(false);
            }
        }
        yield return null;
    }

    public void InteractPowerUpButton(GameObject ob, bool active)
    {
        // A button without a BoxCollider is left unchanged.
        if (ob.GetComponent<BoxCollider>() != null)
        {
            ob.GetComponent<BoxCollider>().enabled = active;
        }
    }

    public void ActivateHoverBoard()
    { 
        // Does nothing while a special power-up is already active, so a second press can't spend
        // another hoverboard.
        if (PowerUpManager.instance.activeSpecialPowerUp == SpecialPowerUpTypes.None)
        {
            DataManager.instance.UpdateHoverBoardCount(-1);
            hoverBoardCount.text = DataManager.instance.GetHoverBoardCount().ToString();
            DisableAll();
            // The timers are zeroed before the power-up starts, so the next gauge run begins empty
            // instead of from a stopped run's progress.
            ResetTimers();
			hoverBoardButton.SetActive (true);
            PowerUpManager.instance.ActivateSpecialPowerUp(SpecialPowerUpTypes.HoverBoard);
        }
    }

    public void ResetTimers()
    {
        depletionTimer = 0f;
        refillTimer = 0f;
    }

    public void ForceDisableHoverBoard()
    {
        StopCoroutine("HoverBoardFillUpdate");
        // The collider is turned back on because the stopped coroutine may have left it off. The
        // timers are left as they are until ResetTimers runs.
        InteractPowerUpButton(hoverBoardButton, true);
        HoverBoard_FillTex.fillAmount = 0;
        hoverBoardButton.SetActive(false);
    }

}
