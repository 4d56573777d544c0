/*
 * Serializable table describing each mystery box type as a list of rarity tiers. Each tier has an
 * integer probability and a list of rewards. Each reward names a reward type and carries a min–max
 * range and a value. The nested types keep the whole table editable as one record.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MysteryBoxData
{
    public eMysteryBoxType m_MysteryBoxType;
    public List<MysteryBoxReward> m_MysteryBoxReward;

    public enum eMysteryBoxType
    {
        NONE,
        MYSTERY_BOX,
        SUPER_MYSTERY_BOX
    }

    [System.Serializable]
    public class MysteryBoxReward
    {
        public eRarity m_Rarity;
        public int m_Probability;
        public List<MysteryBoxRewardData> m_MysteryBoxRewardData;

        public enum eRarity
        {
            NONE,
            COMMON,
            SPECIAL,
            RARE,
        }

        [System.Serializable]
        public class MysteryBoxRewardData
        {
            public PowerUpDataManager.eRewardType m_RewardType;
            public MinMaxRange m_MinMax;
            public int m_Value;
        }
    }

    [System.Serializable]
    public class MinMaxRange
    {
        public int Min;
        public int Max;
    }
}
