/*
 * ScriptableObject asset that gathers the mystery box, add-on reward, character, milestone and
 * probability tables into one place.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class DataHandler : ScriptableObject
{
    public List<MysteryBoxData> m_MysteryBoxData;
    public List<Add_On_Rewards> m_Add_on_reward;
    public List<CharacterData> m_characterDataList;
    public List<MileStoneRewards> m_MileStoneReward;
    public List<ProbabilityData> m_ProbabilityData;
}
