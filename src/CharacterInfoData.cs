/*
 * Defines the unlock, purchase and power-up settings for characters and bikes, plus a
 * ScriptableObject that holds both lists and can write itself to a JSON text file from the editor
 * context menu. The bIsUnlocked getters can unlock an entry as a side effect of being read. That
 * unlock goes through CharacterManager.instance, so they must only be read once that singleton
 * exists.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

[System.Serializable]
public class Character
{
    public CharacterType type;
    public UnlockingMethod unlockBy;
    public int UnlockAmount;
	public int Weightage;
	public int ReqCharToken;
	public bool comingSoon;

	public string ProductId;
	public PowerUpTypes LinkedPowerup;
	public int PowerupFrequency;
    private bool m_bIsUnlocked;
    public bool UnlockByIAP
    {
        get 
        {
            return (unlockBy == UnlockingMethod.IAP);
        }
    }
    public bool bIsUnlocked
    {
        get
        {
            if (!m_bIsUnlocked)
            {
				// A character with zero required tokens or zero unlock amount counts as unlocked
				// the first time it is read. Otherwise it unlocks once tokens reach the
				// requirement; for example, ReqCharToken 5 needs CollectedTokens of at least 5.
				// SetCharacterUnlocked also saves the unlock to PlayerPrefs.
				if(ReqCharToken == 0 || UnlockAmount == 0 ||  (CollectedTokens >= ReqCharToken))
				{
					CharacterManager.instance.SetCharacterUnlocked(type);
                	m_bIsUnlocked = true;
				}
            }
            return m_bIsUnlocked;
        }
        set
        {
            m_bIsUnlocked = value;
        }
    }
	/// <summary>
	/// Unity serializes fields, not auto-properties, so this count is absent from the JSON and is
	/// filled from PlayerPrefs by CharacterManager.
	/// </summary>
	public int CollectedTokens{
			get;
			set;
		}
}

[System.Serializable]
public class Bike
{
	public string displayName;
	public BikeType type;
    public UnlockingMethod unlockBy;
    public int UnlockAmount;
	public bool comingSoon;
	
    private bool m_bIsUnlocked;
    public bool UnlockByIAP
    {
        get 
        {
            return (unlockBy == UnlockingMethod.IAP);
        }
    }

	public string ProductId;
	public PowerUpTypes LinkedPowerup;
	public int PowerupFrequency;
    public bool bIsUnlocked
    {
        get
        {
            if (!m_bIsUnlocked)
            {
                // Any bike whose unlock method is TOKENS is treated as unlocked and saved on its
                // first read.
                if(unlockBy == UnlockingMethod.TOKENS)
                {
                    CharacterManager.instance.SetBikeUnlocked(type);
                    m_bIsUnlocked = true;
                }
            }
            return m_bIsUnlocked;
        }
        set
        {
            m_bIsUnlocked = value;
        }
    }
}


[CreateAssetMenu(fileName = "CharacterInfoData", menuName = "Little Singham/CharacterInfoData", order = 2)]
public class CharacterInfoData : ScriptableObject
{
	string AssetPath = "Assets/Resources/SeldeTroData/game_variable_api_files/cdn_files/";
    public int CharTokenValueInGold = 10;
	public List<Character> CharacterInfoList = new List<Character>();
	public List<Bike> BikeInfoList = new List<Bike>();

	[ContextMenu("Save to Json")]
	void SaveJson()
	{
		string path = AssetPath + "/CharacterInfoData.txt";
		
		// create json string from this instance.
		string json = JsonUtility.ToJson( this );

		// write json textfile to disk at some path.
		
		using( FileStream fs = new FileStream( path, FileMode.Create ) )
		{
			using( StreamWriter writer = new StreamWriter( fs ) )
			{
				writer.Write( json );
			}
		}
	}	
}
