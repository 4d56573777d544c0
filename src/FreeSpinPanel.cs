using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The spin wheel. Each time the free-spin screen opens the wheel spins, lands on one of its slots, grants
/// that reward and shows it on the reward panel until OnClickSpinPanelReward closes it.
/// </summary>
public class FreeSpinPanel : MonoBehaviour
{
	/// <summary>A reward: its kind and how many.</summary>
	[Serializable]
	public class RewardData
	{
		public PowerUpDataManager.eRewardType Reward;
		public int Count;

		public RewardData(PowerUpDataManager.eRewardType reward, int count)
		{
			Reward = reward;
			Count = count;
		}

		public override string ToString()
		{
			return Reward + "_" + Count;
		}
	}

	/// <summary>Turns the wheel for a spin and tells when it has stopped.</summary>
	[Serializable]
	public class SpinWheelHandler
	{
		public float spinDuration = 3f;
		public int fullTurns = 4;
		public bool bIsSpinning;
		public int targetSlot;
		public float angle;

		float elapsed;
		float endAngle;

		public void StartSpin(int slot, int slotCount)
		{
			targetSlot = slot;
			elapsed = 0f;
			angle = 0f;
			endAngle = fullTurns * 360f + slot * 360f / slotCount;
			bIsSpinning = true;
		}

		/// <summary>Moves the wheel on by deltaTime; true on the frame it stops.</summary>
		public bool UpdateSpin(float deltaTime)
		{
			elapsed += deltaTime;
			float t = Mathf.Clamp01(elapsed / spinDuration);
			angle = endAngle * (1f - (1f - t) * (1f - t));
			if (t < 1f)
				return false;
			bIsSpinning = false;
			return true;
		}
	}

	public static FreeSpinPanel instance;

	public GameObject wheel;
	public GameObject rewardPanel;
	public UILabel rewardLabel;
	public GUIClickEventReceiver backButton;
	public GUIClickEventReceiver rewardContinueButton;

	public SpinWheelHandler m_spinWheelHandler = new SpinWheelHandler();

	/// <summary>The wheel's slots; the CAP slot gives tokens of CapType and is left out when no character is left to unlock by tokens.</summary>
	public List<RewardData> slots = new List<RewardData>
	{
		new RewardData(PowerUpDataManager.eRewardType.COINS, 100),
		new RewardData(PowerUpDataManager.eRewardType.SHIELD, 1),
		new RewardData(PowerUpDataManager.eRewardType.COINS, 250),
		new RewardData(PowerUpDataManager.eRewardType.COIN_MAGNET, 1),
		new RewardData(PowerUpDataManager.eRewardType.PREMIUM_CURRENCY, 1),
		new RewardData(PowerUpDataManager.eRewardType.SPEEDBOOST, 1),
		new RewardData(PowerUpDataManager.eRewardType.COINS, 500),
		new RewardData(PowerUpDataManager.eRewardType.CAP, 1)
	};

	/// <summary>The reward of the last spin.</summary>
	[HideInInspector]
	public RewardData CurrentReward;

	CharacterType m_CapType = CharacterType.NONE;
	List<RewardData> activeSlots = new List<RewardData>();

	/// <summary>The character whose tokens the wheel's CAP slot gives; NONE for no CAP slot.</summary>
	public CharacterType CapType
	{
		get { return m_CapType; }
		set { m_CapType = value; }
	}

	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		backButton.clickType = ClickType.BackFromFreeSpin;
		rewardContinueButton.clickType = ClickType.OnClickSpinPanelReward;
		rewardPanel.SetActive(false);
		if (GUIManager.instance.guiState != GUIState.FreeSpin)
			return;
		initialize();
		m_spinWheelHandler.StartSpin(UnityEngine.Random.Range(0, activeSlots.Count), activeSlots.Count);
	}

	void Update()
	{
		if (!m_spinWheelHandler.bIsSpinning)
			return;
		bool stopped = m_spinWheelHandler.UpdateSpin(Time.deltaTime);
		wheel.transform.rotation = Quaternion.Euler(0f, 0f, -m_spinWheelHandler.angle);
		if (stopped)
			OnSpinStopped();
	}

	/// <summary>
	/// Builds the wheel's slots again, with a CAP slot for a character still locked by tokens.
	/// </summary>
	public void initialize()
	{
		if (CharacterManager.instance.IsAllCharacterUnlocked())
			CapType = CharacterType.NONE;
		else if (CapType == CharacterType.NONE || CharacterManager.instance.IsCharacterUnlocked(CapType))
			CapType = CharacterManager.instance.GetNextCharacterToken();
		activeSlots.Clear();
		foreach (RewardData slot in slots)
		{
			if (slot.Reward != PowerUpDataManager.eRewardType.CAP || CapType != CharacterType.NONE)
				activeSlots.Add(slot);
		}
	}

	void OnSpinStopped()
	{
		CurrentReward = activeSlots[m_spinWheelHandler.targetSlot];
		MysteryBox.GrantReward(CurrentReward.Reward, CurrentReward.Count, CapType);
		rewardLabel.text = MysteryBox.GetRewardText(CurrentReward.Reward, CurrentReward.Count, CapType);
		rewardPanel.SetActive(true);
		Debug.Log("FreeSpin landed on " + rewardLabel.text);
	}

	public void DisableRewardPanel()
	{
		rewardPanel.SetActive(false);
	}
}
