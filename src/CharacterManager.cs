/*
 * Singleton that loads the character and bike definitions and restores saved unlock, token and
 * selection state from PlayerPrefs. It then answers lookups by type. Awake fills CharacterInfo
 * from the plugin file before applying prefs, because every lookup below reads that list. Unlocks
 * and token counts are saved under the type name plus a suffix. Unlocking a character also clears
 * it as a pending cap reward in the free-spin and free-coins panels. The selected character and
 * bike are cached and default to Gopal and Bike1 when nothing is saved.
 */
using UnityEngine;

public class CharacterManager : MonoBehaviour
{
	public InfiniteObjectManager infiniteObjectManager;
	public FreeSpinPanel freeSpinPanel;
    public static CharacterManager instance;
	public GameObject[] characters;
    public SerializaleEvent OnCharacterSelection;
    public SerializaleEvent OnBikeSelection;

	[HideInInspector]
	public CharacterInfoData CharacterInfo;

    private CharacterType m_CurSelCharacter = CharacterType.NONE;
    private BikeType m_CurSelBike = BikeType.NONE;
    private const string KEY_CURRENT_CHARACTER = "CUR_CHAR";
    private const string KEY_CURRENT_BIKE = "CUR_BIKE";

    /// <summary>
    /// Unlock keys are the enum name plus this suffix; for example, Bike1 is saved as
    /// "Bike1_UNLOCK". Only the key's presence is checked when reading.
    /// </summary>
    private const string KEY_CHARACTER_UNLOCK = "_UNLOCK";
    private const string KEY_CHARACTER_TOKEN_COUNT = "_TOKEN_CNT";
	

    void Awake()
    {
        // The instance must be set before ReadData, because its logging loop reads bIsUnlocked,
        // which may call back into SetCharacterUnlocked through this singleton.
        instance = this;
		ReadData();
        ReadPrefsData();
    }

    // Use this for initialization
    void Start()
    {
    }

	void ReadData()
	{
		string result = RGPlugins.PluginsManager.GetFileData("CharacterInfoData.txt");
		Debug.LogWarning("CharacterInfoData JSON :" + result);
		// read text from JSON.
		if(result != null)
		{
			CharacterInfo = ScriptableObject.CreateInstance<CharacterInfoData>();
			JsonUtility.FromJsonOverwrite( result, CharacterInfo);
		}
		Debug.LogWarning("------------ CHARACTER DATA --------------------");
		foreach(var character in CharacterInfo.CharacterInfoList)
		{
			Debug.LogWarning("Type : " + character.type);
			Debug.LogWarning("UnlockAmount : " + character.UnlockAmount);
			Debug.LogWarning("Weightage : " + character.Weightage);
			Debug.LogWarning("CharacterToken : " + character.ReqCharToken);
			Debug.LogWarning("bIsUnlocked : " + character.bIsUnlocked);
			Debug.LogWarning("UnlockByIAP : " + character.UnlockByIAP);
			Debug.LogWarning("ProductId : " + character.ProductId);
			Debug.LogWarning("LinkedPowerup : " + character.LinkedPowerup);
			Debug.LogWarning("PowerupFrequency : " + character.PowerupFrequency);
		}
	}

    void ReadPrefsData()
    {
        ReadCharacterUnlockData();
        ReadBikesUnlockData();
        ReadCharacterTokensData();
    }

    void ReadCharacterUnlockData()
    {
        // Walks the enum values 1 to MAX-1 by casting the index, skipping the value 0.
        for(int i=1; i<(int)CharacterType.MAX; ++i)
        {
            if(PlayerPrefs.HasKey(((CharacterType)i).ToString()+KEY_CHARACTER_UNLOCK))
            {
                Character c = GetCharacterData((CharacterType)i);
                c.bIsUnlocked = true;
            }
        }
    }

    void ReadBikesUnlockData()
    {
        for (int i = 1; i < (int)BikeType.MAX; ++i)
        {
            if (PlayerPrefs.HasKey(((BikeType)i).ToString() + KEY_CHARACTER_UNLOCK))
            {
                Bike b = GetBikeData((BikeType)i);
                b.bIsUnlocked = true;
            }
        }
    }

    void ReadCharacterTokensData()
    {
        for (int i = 1; i < (int)CharacterType.MAX; ++i)
        {
            CharacterType ct = (CharacterType)i;
            if (PlayerPrefs.HasKey(ct.ToString() + KEY_CHARACTER_TOKEN_COUNT))
            {
                Character c = GetCharacterData(ct);
                c.CollectedTokens = PlayerPrefs.GetInt(ct.ToString() + KEY_CHARACTER_TOKEN_COUNT);
            }
        }
    }

    /// <summary>
    /// Setting a different character saves it and destroys the current player object; setting the
    /// same value does nothing. The getter loads the saved name lazily, and Enum.Parse throws if
    /// that name is not a CharacterType member.
    /// </summary>
    [HideInInspector]
    public CharacterType CurrentSelChar
    {
        set
        {
            if (m_CurSelCharacter != value)
            {
                m_CurSelCharacter = value;
                PlayerPrefs.SetString(KEY_CURRENT_CHARACTER, value.ToString());
                Destroy(PlayerController.instance.gameObject);
            }
        }
        get
        {
            if (m_CurSelCharacter == CharacterType.NONE)
            {
                if (PlayerPrefs.HasKey(KEY_CURRENT_CHARACTER))
                {
                    string curChar = PlayerPrefs.GetString(KEY_CURRENT_CHARACTER);
                    m_CurSelCharacter = (CharacterType)System.Enum.Parse(typeof(CharacterType), curChar);
                }
                else
                {
                    // On first run the default is written back, so later reads take the saved-key
                    // path.
                    m_CurSelCharacter = CharacterType.Gopal;
                    PlayerPrefs.SetString(KEY_CURRENT_CHARACTER, m_CurSelCharacter.ToString());
                }
            }
            return m_CurSelCharacter;
        }
    }

    public BikeType CurrentSelBike
    {
       get 
        {
            if (m_CurSelBike == BikeType.NONE)
            {
                if (PlayerPrefs.HasKey(KEY_CURRENT_BIKE))
                {
                    string curBike = PlayerPrefs.GetString(KEY_CURRENT_BIKE);
                    m_CurSelBike = (BikeType)System.Enum.Parse(typeof(BikeType), curBike);
                }
                else
                {
                    m_CurSelBike = BikeType.Bike1;
                    PlayerPrefs.SetString(KEY_CURRENT_BIKE, m_CurSelBike.ToString());
                }
            }
            return m_CurSelBike;
        }
       set
        {
            // Unlike the character setter, this always writes to PlayerPrefs and touches no scene
            // objects.
            m_CurSelBike = value;
            PlayerPrefs.SetString(KEY_CURRENT_BIKE, value.ToString());
        }
    }

	/// <summary>
	/// Weighted random pick among characters that are still locked, not sold by IAP and not coming
	/// soon. It skips list index 0 and returns the list index cast to CharacterType, so the list
	/// order must match the enum. For example, eligible weights 3 and 5 give a total of 8. Random
	/// 0–2 picks the first and 3–7 the second. With no eligible weight, it falls back to Gopal.
	/// </summary>
	public CharacterType GetNextCharacterToken()
	{
		int total = 0;
		int currentRange =0;

		for(int i=1; i<CharacterInfo.CharacterInfoList.Count; ++i)
        {
            if(!CharacterInfo.CharacterInfoList[i].bIsUnlocked && !CharacterInfo.CharacterInfoList[i].UnlockByIAP && !CharacterInfo.CharacterInfoList[i].comingSoon)
			{
				total += CharacterInfo.CharacterInfoList[i].Weightage;
			}
        }
		int randomNumber = Random.Range(0,total);
		 for(int i=1; i<CharacterInfo.CharacterInfoList.Count; ++i)
		 {
		 	if(!CharacterInfo.CharacterInfoList[i].bIsUnlocked && !CharacterInfo.CharacterInfoList[i].UnlockByIAP && !CharacterInfo.CharacterInfoList[i].comingSoon)
			{
				currentRange += CharacterInfo.CharacterInfoList[i].Weightage;
			
				if(currentRange > randomNumber)
				{
					return (CharacterType)i;
				}
			}
		 }
		return CharacterType.Gopal;
	}
    
    public Character GetCharacterData(CharacterType type)
    {
		// List.Find returns null when no entry has the type.
		return CharacterInfo.CharacterInfoList.Find(x => x.type == type);
    }

    public Bike GetBikeData(BikeType type)
    {
		return CharacterInfo.BikeInfoList.Find(x => x.type == type);
    }


    public bool IsCharacterUnlocked(CharacterType type)
    {
		return CharacterInfo.CharacterInfoList.Find(x => x.type == type).bIsUnlocked;
    }

    public bool IsBikeUnlocked(BikeType type)
    {
		return CharacterInfo.BikeInfoList.Find(x => x.type ==type).bIsUnlocked;
    }

    public bool IsCharacterUnlockedByIAP(CharacterType type)
    {
        return CharacterInfo.CharacterInfoList.Find(x => x.type == type).UnlockByIAP;
    }

    public bool IsBikeUnlockedByIAP(BikeType type)
    {
        return CharacterInfo.BikeInfoList.Find(x => x.type == type).UnlockByIAP;
    }

    public void SetCharacterUnlocked(CharacterType type)
    {
        Character c = GetCharacterData(type);
        // This uses the setter, so it does not re-enter the unlock check in the getter.
        c.bIsUnlocked = true;
        PlayerPrefs.SetInt(type.ToString() + KEY_CHARACTER_UNLOCK, 1);

		if(freeSpinPanel.CapType == type)
			freeSpinPanel.CapType = CharacterType.NONE;
		if(FreeCoinsMenuManager.instance != null)
		{
			if(FreeCoinsMenuManager.instance.CurrentReward!= null &&
			FreeCoinsMenuManager.instance.CurrentReward.Reward == PowerUpDataManager.eRewardType.CAP &&
			FreeCoinsMenuManager.instance.CurrentCap == type )
				FreeCoinsMenuManager.instance.CurrentReward = null;
		}

		// Once no token-unlockable character is left, cap pickups are removed from the run and the
		// free-spin panel is rebuilt.
		if(IsAllCharacterUnlocked())
		{
			infiniteObjectManager.RemoveCapFromCollectables();
			freeSpinPanel.initialize();
		}
    }

    public void SetBikeUnlocked(BikeType type)
    {
        Bike b = GetBikeData(type);
        b.bIsUnlocked = true;
        PlayerPrefs.SetInt(type.ToString() + KEY_CHARACTER_UNLOCK, 1);
    }

    /// <summary>
    /// Adds count to the stored total rather than replacing it, then persists it. For example, with
    /// ReqCharToken 10, a total of 8 plus 2 reaches 10 and unlocks the character. The notification
    /// shows only during gameplay.
    /// </summary>
    public void SetCharCollectedTokens(CharacterType type, int count)
    {
        Character c = GetCharacterData(type);
        c.CollectedTokens += count;
        PlayerPrefs.SetInt(type.ToString() + KEY_CHARACTER_TOKEN_COUNT, c.CollectedTokens);
        if (c.CollectedTokens >= c.ReqCharToken)
        {
            SetCharacterUnlocked(type);
        }
		if(GUIManager.instance.guiState == GUIState.InGame)
		{
			 GUIManager.instance.ShowCharacterTokenNotification(type);
		}
    }

	public int GetCharacterUnlockAmount(CharacterType type)
	{
        Character c = GetCharacterData(type);
        // Collected tokens reduce the gold price. For example, UnlockAmount 500 with 3 tokens at
        // 10 gold each gives 470.
        return  c.UnlockAmount - (c.CollectedTokens * CharacterInfo.CharTokenValueInGold);
	}

	public int GetBikeUnlockAmount(BikeType type)
	{
        Bike b = GetBikeData(type);
        return  b.UnlockAmount;
	}

	public string GetProductId(CharacterType type)
	{
		return CharacterInfo.CharacterInfoList.Find(x => x.type == type).ProductId;
	}

	public string GetProductId(BikeType type)
	{
		return CharacterInfo.BikeInfoList.Find(x => x.type == type).ProductId;
	}

	public PowerUpTypes GetLinkedPowerup(CharacterType type)
	{
		return CharacterInfo.CharacterInfoList.Find(x => x.type == type).LinkedPowerup;
	}
	
	public PowerUpTypes GetLinkedPowerup(BikeType type)
	{
		return CharacterInfo.BikeInfoList.Find(x => x.type == type).LinkedPowerup;
	}

	public int GetPowerupFrequency(CharacterType type)
	{
		return CharacterInfo.CharacterInfoList.Find(x => x.type == type).PowerupFrequency;
	}

	public bool IsAllCharacterUnlocked()
	{
		// Returns true when each type from 1 to MAX-1 is unlocked, sold by IAP or marked coming
		// soon; those last two never block it.
		for(int i=1; i<(int)CharacterType.MAX; ++i)
		{
			Character c = GetCharacterData((CharacterType)i);
			if (!c.bIsUnlocked && !c.UnlockByIAP && !c.comingSoon)
				return false;
		}
		return true;
	}

    public GameObject GetSelectedCharacter()
    {
        // The characters array is indexed by the enum value, so its order must follow
        // CharacterType.
        return characters[(int)CurrentSelChar];
    }

    /// <summary>
    /// Maps each bike to its localized text key; NONE and MAX give an empty string.
    /// </summary>
    public static string GetBikeName(BikeType bikeType)
    {
        string name = string.Empty;
        switch (bikeType)
        {
			 case BikeType.NONE: break;
			        case BikeType.Bike1: name = Globals.GetText("Bike_1"); break;
					case BikeType.Bike2: name = Globals.GetText("Bike_2"); break;
					case BikeType.Bike3: name = Globals.GetText("Bike_3"); break;
					case BikeType.Bike4: name = Globals.GetText("Bike_4"); break;
					case BikeType.Bike5: name = Globals.GetText("Bike_5"); break;
					case BikeType.MAX: break;
        }
        return name;
    }

    public static string GetCharacterName(CharacterType capType)
    {
        string name = string.Empty;
        switch (capType)
        {
            case CharacterType.NONE:
                break;
            case CharacterType.Gopal:
                name = Globals.GetText("Character_1");
                break;
            case CharacterType.Madhav:
                name = Globals.GetText("Character_2");
                break;
            case CharacterType.Laxman1:
                name = Globals.GetText("Character_3");
                break;
            case CharacterType.Laxman2:
                name = Globals.GetText("Character_4");
                break;
            case CharacterType.Lucky:
                name = Globals.GetText("Character_5");
                break;
            case CharacterType.MAX:
                break;
        }
        return name;
    }
}

/// <summary>
/// A parameterless UnityEvent with a name field for labelling it in the inspector.
/// </summary>
[System.Serializable]
public class SerializaleEvent : UnityEngine.Events.UnityEvent
{
    public string name;
}
