using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RGPlugins;
using RGPlugins.AdMediation;
using RGPlugins.Analytics;
using RGPlugins.Communications;
#if UNITY_IPHONE
using UnityEngine.Apple.ReplayKit;
#endif
using RGPlugins.GameBalancing;
using RGPlugins.IAP;
using RGPlugins.Pricing;
using RGPlugins.Pricing.Currency;
using RGPlugins.Utilities;
using RGPlugins.Utilities.CommonSmashAPI;

public class EndGamePanel : MonoBehaviour
{
    public PlayerDummy[] playerDummies;

	public GUIClickEventReceiver Restart = null;
	public GUIClickEventReceiver Home = null;
	public GUIClickEventReceiver Store = null;

	public GUIClickEventReceiver FacebookShare = null;
	public GUIClickEventReceiver DoubleCoin = null;
	public GUIClickEventReceiver InviteFriends_btn = null;
	public GUIClickEventReceiver Coins_btn = null;
	public GUIClickEventReceiver Revive_btn = null;
	public GUIClickEventReceiver ScoreBooster = null;
	public GUIClickEventReceiver FBLogin_Btn = null;

	GameObject MissionsTab = null;
	GameObject ShareTab = null;

	public GameObject leaderBoardDrag = null;
	public UILabel CurrentCoins = null;
	public UILabel CurrentPremiumCoins = null;
	public UILabel freeTokensLabel = null;
	public GameObject loadingImage= null;
    public UILabel CoinsCurrentCoins = null;
	public UILabel Revive_btn_CurrentPremiumCoins = null;
	public UILabel ScoreBooster_freeTokensLabel = null;
    private int NumberofFriendsShown = 10;

	
	public static int FreeCoinCount = 0;
	public static EndGamePanel instance = null;

    public UILabel NativeShare_Label = null;

    public UILabel Player_HighScore = null;
    public GameObject _PlayerDataObject = null;
    public GameObject LeaderboardObject = null;

    public UITexture Home_Greedy_Texture = null;

	public Color inActiveLabelColor;
	public Color activeLabelColor;

	public GameObject leaderboardGrid;
	public GameObject Friends_gameObject;

    internal List<FBUserData> LeaderBoardUserDataList = null;
    private List<object> User_Data; 
    
    
    void Awake()
    {
        instance = this;
        ResizeUIButtons();
    }




    void OnEnable()
    {
        FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_Run_Complete();
        //turn on players and off other tracks
        for (int i = 0; i < playerDummies.Length; i++)
        {
            if (playerDummies[i].characterType == CharacterManager.instance.CurrentSelChar )
            {
                    playerDummies[i].SwitchBike((int)CharacterManager.instance.CurrentSelBike);
                playerDummies[i].gameObject.SetActive(false);
                playerDummies[i].gameObject.SetActive(true);
            }
            else
            {
                playerDummies[i].gameObject.SetActive(false);
            }
        }



        if(GUIManager.instance.guiState != GUIState.EndGame && DataManager.instance.getAdRemoval() == 0)
        {
            AdMonetizationVariables.ShowInterstitialAd(
                AdMonetizationVariables.RESULT_SCREEN);
        }
        PricingTool.Item FbReward = GameManager.instance.virtualItems.GetItem("FB_REWARD"); 
		loadingImage.SetActive(false);
        CoinsCurrentCoins.text = "x" + FbReward.Price2;
		Revive_btn_CurrentPremiumCoins.text ="x"+FbReward.Price1;
		ScoreBooster_freeTokensLabel.text = "x"+FbReward.Extra_1;
        GUIManager.instance.guiState = GUIState.EndGame;
		Restart.clickType = ClickType.Restart;
        Home.clickType = ClickType.MainMenu;
        Store.clickType = ClickType.StoreFromEndGameScreen;
		FacebookShare.clickType = ClickType.facebook;
		DoubleCoin.clickType = ClickType.DoubleCoinEndGame;			
		InviteFriends_btn.clickType = ClickType.FacebookLogin;
		gameObject.GetComponent<GUIClickEventReceiver>().clickType = ClickType.MainMenu;

        DataManager.instance.scoreMult = 1;
        AudioManager.instance.ResetTriggerZone(); 

        if (LeaderBoardManager.FacebookFriendDataList != null && LeaderBoardManager.FacebookFriendDataList.Count > 0)
        {
            foreach (var friend in LeaderBoardManager.FacebookFriendDataList)
            {
                if (friend.id == GameManager.instance.m_userID && friend.score < DataManager.instance.getScore(false))
                {
                    friend.score = DataManager.instance.getHighScore();
                 
                }
            }
        }

		DoubleCoin.gameObject.SetActive(true);
		StartCoroutine(CheckDoubleCoinButton());
		StartCoroutine("InitLeaderboard");
		

		if (!StorePanel.instance.IsFBClaimed())
		{
			if (Application.internetReachability != NetworkReachability.NotReachable)
			{
				InviteFriends_btn.gameObject.SetActive(!FacebookSDKManager.Instance.IsSessionValid());
			}
			else
			{
				InviteFriends_btn.gameObject.SetActive(true);
			}

			FBLogin_Btn.gameObject.SetActive(false);
		}
		else
		{
			if (Application.internetReachability != NetworkReachability.NotReachable)
			{
				FBLogin_Btn.gameObject.SetActive(!FacebookSDKManager.Instance.IsSessionValid());
			}
			else
			{
				FBLogin_Btn.gameObject.SetActive(true);
			}
			InviteFriends_btn.gameObject.SetActive(false);
		}

        FacebookSDKManager.OnLoginSucceded += OnLoginSuccess;
        FacebookSDKManager.OnLogout += OnLogout;
        

        if (DataManager.instance.getAdRemoval() == 0)
        {
            GameManager.instance.BannerAdPlacement = "Banner_Result";
            RGIronSourceManager.LoadBannerAd("Banner_Result",IronSourceBannerPosition.TOP);
        }
    }



    void ResizeUIButtons()
    {
        float ScreenAspect = (720f * Screen.height)/(1280f* Screen.width);

        Store.GetComponent<UISprite>().SetDimensions((int)(386f/ScreenAspect), 176);
    }
	
	void OnLoginSuccess(Facebook.Unity.IResult result)
	{
		if (InviteFriends_btn != null)
			InviteFriends_btn.gameObject.SetActive(false);
		if (FBLogin_Btn != null)
		FBLogin_Btn.gameObject.SetActive(false);
		loadingImage.SetActive(true);
		StopCoroutine("InitLeaderboard");
		StartCoroutine("InitLeaderboard");
	}
	
	void OnLogout()
	{
		if (InviteFriends_btn != null)
			InviteFriends_btn.gameObject.SetActive(true);
	}


    void OnDisable()
    {
        FacebookSDKManager.OnLoginSucceded -= OnLoginSuccess;
        FacebookSDKManager.OnLogout -= OnLogout;
        
        foreach ( Transform row in leaderboardGrid.transform)
		{
			Destroy(row.gameObject);
		}

        if (DataManager.instance.getAdRemoval() == 0)
        {
            RGIronSourceManager.DestroyBannerAd();
        }

    }



	void OnLeaderBoardDataFetched()
	{
		LeaderboardGridObjects();
	}



	
	public void CoinUpdate()
	{
		StopCoroutine("CoinUpdateAnimation");
		StartCoroutine("CoinUpdateAnimation");
	}
	
	IEnumerator CoinUpdateAnimation()
	{
		int count = int.Parse(CurrentCoins.text);
		int real = DataManager.instance.GetTotalCoins();
		int step = (real - count) / 10;
		if (step == 0)
		{
			step = real < count ? -1 : 1;
		}
		if (step > 0)
		{
			while (count < real)
			{
				count += step;
				if (count > real)
				{
					count = real;
				}
				CurrentCoins.text = count.ToString();
				yield return new WaitForSeconds(0.1f);
			}
		}
		else
		{
			while (count > real)
			{
				count += step;
				if (count < real)
				{
					count = real;
				}
				CurrentCoins.text = count.ToString();
				yield return new WaitForSeconds(0.1f);
			}
		}
	}
	
	//token
	public void TokenUpdate()
	{
		StopCoroutine("TokenUpdateAnimation");
		StartCoroutine("TokenUpdateAnimation");
	}
	
	IEnumerator TokenUpdateAnimation()
	{
		int count = int.Parse(CurrentPremiumCoins.text);
		int real = DataManager.instance.GetReviveCount();
		int step = (real - count) / 10;
		if (step == 0)
		{
			step = real < count ? -1 : 1;
		}
		if (step > 0)
		{
			while (count < real)
			{
				count += step;
				if (count > real)
				{
					count = real;
				}
				CurrentPremiumCoins.text = count.ToString();
				yield return new WaitForSeconds(0.1f);
			}
		}
		else
		{
			while (count > real)
			{
				count += step;
				if (count < real)
				{
					count = real;
				}
				CurrentPremiumCoins.text = count.ToString();
				yield return new WaitForSeconds(0.1f);
			}
		}
	}



    void EndPanelLabel_Hindi()
    {
        Home.gameObject.transform.GetChild(0).GetChild(0).GetComponent<UISprite>().spriteName = "label_Home 1";
        Home.gameObject.transform.GetChild(0).GetChild(0).GetComponent<UISprite>().SetDimensions(110,40);
        Store.gameObject.transform.GetChild(0).GetComponent<UISprite>().spriteName = "label_Shop 1";
        Store.gameObject.transform.GetChild(0).GetComponent<UISprite>().SetDimensions(91,45);
    }

    void EndPanelLabel_English()
    {
        Home.gameObject.transform.GetChild(0).GetChild(0).GetComponent<UISprite>().spriteName = "label_Home";
        Home.gameObject.transform.GetChild(0).GetChild(0).GetComponent<UISprite>().SetDimensions(105,38);
        Store.gameObject.transform.GetChild(0).GetComponent<UISprite>().spriteName = "label_Shop";
        Store.gameObject.transform.GetChild(0).GetComponent<UISprite>().SetDimensions(91,45);
    }



	
	public void DisableAllCharacter()
	{
		for (int i = 0; i < playerDummies.Length; i++)
			playerDummies[i].gameObject.SetActive(false);
	}
	
	/// <summary>Shows the selected character's dummy alone and returns it.</summary>
	public GameObject EnableCharacter()
	{
		DisableAllCharacter();
		for (int i = 0; i < playerDummies.Length; i++)
		{
			if (playerDummies[i].characterType == CharacterManager.instance.CurrentSelChar)
			{
				playerDummies[i].gameObject.SetActive(true);
				return playerDummies[i].gameObject;
			}
		}
	    return null;
	}
	
	public IEnumerator CheckDoubleCoinButton()
	{
		yield return null;

		bool isAdAvailable = AdMediationManager.IsVideoAdAvailable(AdMonetizationVariables.COIN_MULTIPLIER);

		Debug.LogError(GameManager.instance.Coin_multiplier_count + " IsVideoAdAvailable>>" + isAdAvailable);

		if (Application.internetReachability == NetworkReachability.NotReachable || !isAdAvailable ||
		    (DataManager.instance.levelCoins == 0) ||
		    (FreeCoinCount >= (PluginsManager.GetVariableValue("Free2XCount") != string.Empty ? int.Parse(PluginsManager.GetVariableValue("Free2XCount")) : 1) ||
		     GameManager.instance.Coin_multiplier_count <= 0))
		{
			DoubleCoin.gameObject.SetActive(false);
		}
	}
	
	public void EnableDisableShareFeature()
	{
		if (DeviceInfoManager.GetDeviceAPILevel() > 23)
		{
		}
	}
	
	
	
	public IEnumerator InitLeaderboard()
	{
		loadingImage.SetActive(FacebookSDKManager.Instance.IsSessionValid());
		yield return new WaitForSeconds(5f);
	    loadingImage.SetActive(false);
		
        if(FacebookSDKManager.Instance.IsSessionValid())
        {
            if (LeaderBoardManager.FacebookFriendDataList.Count != 0)
            {
                LeaderboardGridObjects();
            }
            else
            {
                GUIManager.instance.ShowFacebookPopUp();
            }
        }
        else
        {
            ShowPlayerData(true);
            leaderboardGrid.SetActive(false);
        }

	}

    public void LeaderboardGridObjects()
    {

        GUIManager.instance.ShowLeaderboardLoading(false, true);
        bool IsCurrentPlayerNameFound = true;
        int CurrentPlayerIndex = 0;
        GameObject newGameObject = null;
        float Spacing = 120f;

        for (int n = 0; n < LeaderBoardManager.FacebookFriendDataList.Count; n++)
        {
            {
                if (n < NumberofFriendsShown)
                {
                    newGameObject = NGUITools.AddChild(leaderboardGrid, Friends_gameObject);
                    newGameObject.transform.localScale = transform.localScale;
                    newGameObject.transform.localPosition = new Vector3(0, -n * Spacing, 0);
                    newGameObject.transform.GetChild(0).GetComponent<UILabel>().text = LeaderBoardManager.FacebookFriendDataList[n].name;
                    newGameObject.transform.GetChild(1).GetComponent<UILabel>().text = LeaderBoardManager.FacebookFriendDataList[n].score <= 0 ? "-" : LeaderBoardManager.FacebookFriendDataList[n].score.ToString();
                    newGameObject.transform.GetChild(2).GetComponent<UILabel>().text = (n + 1).ToString() ;
                    newGameObject.transform.GetChild(3).GetComponent<UITexture>().mainTexture = LeaderBoardManager.FacebookFriendDataList[n].profile_pic;

                    newGameObject.transform.GetChild(4).GetComponent<UISprite>().enabled = false;
                    newGameObject.transform.GetChild(0).GetComponent<UILabel>().color = inActiveLabelColor;
                    newGameObject.transform.GetChild(1).GetComponent<UILabel>().color = inActiveLabelColor;
                    if (GameManager.instance.m_userID == LeaderBoardManager.FacebookFriendDataList[n].id)
                    {
                        newGameObject.transform.GetChild(4).GetComponent<UISprite>().enabled = true;
                        newGameObject.transform.GetChild(0).GetComponent<UILabel>().color = activeLabelColor;
                        newGameObject.transform.GetChild(1).GetComponent<UILabel>().color = activeLabelColor;
                    }
                }
                else
                {

                    if (GameManager.instance.m_userID == LeaderBoardManager.FacebookFriendDataList[n].id)
                    {
                        Debug.LogError("User is not in the list");
                        CurrentPlayerIndex = n;
                    }
                }

            }
        }
		
		ShowPlayerData(false);

        leaderboardGrid.GetComponent<UIGrid>().enabled = true;
        leaderboardGrid.SetActive(true);
    }

    public void ShowPlayerData(bool active)
    {
        _PlayerDataObject.SetActive(active);
        LeaderboardObject.SetActive(!active);
    }

	public void LeaderboardGridObjectsDummy()
	{
		GUIManager.instance.ShowLeaderboardLoading(false, true);

		bool IsCurrentPlayerNameFound = true;
		int CurrentPlayerIndex = 0;
		GameObject newGameObject = null;
		float Spacing = 100f;

		for (int n = 0; n < 2; n++)
		{
			newGameObject = NGUITools.AddChild(leaderboardGrid, Friends_gameObject);
			newGameObject.transform.localScale = transform.localScale;
			newGameObject.transform.localPosition = new Vector3(0, -n * Spacing, 0);
			newGameObject.transform.GetChild(0).GetComponent<UILabel>().text = "Dummy Name";
		    newGameObject.transform.GetChild(1).GetComponent<UILabel>().text = "1000";
		    newGameObject.transform.GetChild(2).GetComponent<UILabel>().text =
		        (n + 1).ToString();
			leaderboardGrid.GetComponent<UIGrid>().enabled = true;
		}
		
		
	}
	
	
    public void OnGreedyClick()
    {
    }
}
