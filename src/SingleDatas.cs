/*
 * Plain serializable data with no behaviour: add-on rewards tied to a character and distance, the
 * reward kinds used by mystery boxes and character rewards, milestone add-on sets, and nested
 * probability lists. DataHandler keeps lists of these.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Add_On_Rewards
{
	public CharacterData.eCharacter m_Character;
	public eAddOns m_AddOns;
	public int m_Distance;

	public enum eAddOns
	{
		NONE,
		CROWN,
		BRACELET,
		BOTTOM_PIECE,
		BOOTS,
		BELTS,
		CHEST_PIECE,
		ANKLET
	}
}

[System.Serializable]
public class PowerUpDataManager
{
    /// <summary>
    /// Kind of reward granted, e.g. coins or a power-up.
    /// </summary>
    public enum eRewardType
    {
        NONE,
        COINS,
        SHIELD,
        SPEEDBOOST,
        HEADSTART,
        COIN_MAGNET,
        COIN_DOUBLER,
        SCORE_BOOSTER,
        MEGAHEADSTART,
        PREMIUM_CURRENCY,
        /// <summary>
        /// CharacterManager checks for CAP when a character unlocks, to clear a pending cap reward
        /// for that character.
        /// </summary>
        CAP,
        /// <summary>
        /// MAX follows the last kind, so its value equals the number of entries before it, NONE
        /// included.
        /// </summary>
        MAX
    }
}

[System.Serializable]
public class MileStoneRewards
{
      /// <summary>
      /// Keyed by LittleKrishnaManager.Character, a different enum from the
      /// CharacterData.eCharacter used by Add_On_Rewards.
      /// </summary>
      public LittleKrishnaManager.Character m_Character;
	  public List<AdonsData> m_AdonsDataList;
	  
	  
	  [Serializable]
	  public class AdonsData
	  {
		  /// <summary>
		  /// Probability of this group of add-ons, each granted in the given count.
		  /// </summary>
		  public int probability;
		  public List<UnlockAdonsData> m_UnlockAdonsDatalist;
	  }

	  [Serializable]
	  public class UnlockAdonsData
	  {
		  public Add_On_Rewards.eAddOns m_adons;
		  public int count;
	  }
}

[System.Serializable]
public class ProbabilityData
{
    public List<Probability> m_probability;

    [System.Serializable]
    public class Probability
    {
        public List<ProbabilityManager> m_probability;

        [System.Serializable]
        public class ProbabilityManager
        {
            public int probability;
        }
    }
}
