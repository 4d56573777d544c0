/*
 * Serializable description of one character: its identity, the add-on items and extra power-up
 * rewards tied to it, and a price. The nested types group rewards per character so the inspector
 * or a JSON serializer edits them as one record.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CharacterData
{
    public eCharacter m_character;
    public List<CharacterUnlockandRewards> m_characterUnlockandRewards;
    public int m_price;

    public enum eCharacter
    {
        NONE,
        KRISHNA,
        KRISHNA_WARRIOR,
        KRISHNA_MIGHTY,
        KRISHNA_SUPREME,
        RADHA

    }

    [System.Serializable]
    public class CharacterUnlockandRewards
    {
        public List<Add_On_Rewards.eAddOns> m_adonsType;
        public List<ExtraRewards> m_extraRewards;

        [System.Serializable]
        public class ExtraRewards
        {
            public PowerUpDataManager.eRewardType m_PowerUp;
            public int extra_time_duration;
            public int Count;
        }
    }
}
