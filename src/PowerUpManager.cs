using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the power-ups of a run. Normal power-ups (magnet, shield, speed, coin doubler, jetpack)
/// last their upgraded duration from UpgradeData; one special power-up at a time (head start,
/// mega head start, hoverboard) lasts its own duration. The score booster doubles the score
/// multiplier for the rest of the run. Timers run only while the run moves. The runner's bike
/// shows the boosters of the running power-ups: head-start, mega-head-start and speed boosters, and
/// its drones in a jetpack flight.
/// </summary>
public class PowerUpManager : MonoBehaviour
{
	public static PowerUpManager instance;

	public SpecialPowerUpTypes activeSpecialPowerUp = SpecialPowerUpTypes.None;
	public float specialPowerUpTimeLeft;
	public float headStartDuration = 5f;
	public float megaHeadStartDuration = 10f;

	private Dictionary<PowerUpTypes, float> activePowerUps = new Dictionary<PowerUpTypes, float>();

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		if (!GameManager.instance.IsRunMoving())
			return;

		if (activeSpecialPowerUp != SpecialPowerUpTypes.None)
		{
			specialPowerUpTimeLeft -= Time.deltaTime;
			if (specialPowerUpTimeLeft <= 0f)
				DeactivateSpecialPowerUp();
		}

		List<PowerUpTypes> running = new List<PowerUpTypes>(activePowerUps.Keys);
		foreach (PowerUpTypes type in running)
		{
			activePowerUps[type] -= Time.deltaTime;
			if (activePowerUps[type] <= 0f)
				DeactivatePowerUp(type);
		}
	}

	public void ActivateSpecialPowerUp(SpecialPowerUpTypes type)
	{
		if (type == SpecialPowerUpTypes.ScoreBooster)
		{
			DataManager.instance.scoreMult *= 2;
			Debug.Log("Score booster: score multiplier " + DataManager.instance.scoreMult);
			return;
		}

		DeactivateSpecialPowerUp();
		switch (type)
		{
			case SpecialPowerUpTypes.HeadStart:
				specialPowerUpTimeLeft = headStartDuration;
				break;
			case SpecialPowerUpTypes.MegaHeadStart:
				specialPowerUpTimeLeft = megaHeadStartDuration;
				break;
			case SpecialPowerUpTypes.HoverBoard:
				specialPowerUpTimeLeft = SpecialPowerUpManager.instance.GetHoverBoardDuration();
				PlayerController.instance.ActivateHoverBoard(true);
				// The gauge starts while no special power-up is recorded yet: it only runs from None.
				InGameRightPanel.instance.AnimateHoverBoardFill();
				break;
		}
		activeSpecialPowerUp = type;
		SwitchBikeBoosters(type, PowerUpTypes.None, true);
		Debug.Log("Special power-up started: " + type + " for " + specialPowerUpTimeLeft + " s");
	}

	public void DeactivateSpecialPowerUp()
	{
		if (activeSpecialPowerUp == SpecialPowerUpTypes.None)
			return;
		if (activeSpecialPowerUp == SpecialPowerUpTypes.HoverBoard)
			PlayerController.instance.ActivateHoverBoard(false);
		SwitchBikeBoosters(activeSpecialPowerUp, PowerUpTypes.None, false);
		Debug.Log("Special power-up ended: " + activeSpecialPowerUp);
		activeSpecialPowerUp = SpecialPowerUpTypes.None;
		specialPowerUpTimeLeft = 0f;
	}

	/// <summary>Starts (or restarts) a timed power-up; pick-ups without a duration are ignored.</summary>
	public void ActivatePowerUp(PowerUpTypes type)
	{
		int upgradeIndex = GetUpgradeIndex(type);
		if (upgradeIndex < 0)
			return;
		float duration = UpgradeData.instance.upgradeDataItem[upgradeIndex].getDuration();
		activePowerUps[Effect(type)] = duration;
		SwitchBikeBoosters(SpecialPowerUpTypes.None, Effect(type), true);
		Debug.Log("Power-up started: " + Effect(type) + " for " + duration + " s");
	}

	public void DeactivatePowerUp(PowerUpTypes type)
	{
		if (activePowerUps.Remove(Effect(type)))
		{
			SwitchBikeBoosters(SpecialPowerUpTypes.None, Effect(type), false);
			Debug.Log("Power-up ended: " + Effect(type));
		}
	}

	public bool IsPowerUpActive(PowerUpTypes type)
	{
		return activePowerUps.ContainsKey(Effect(type));
	}

	/// <summary>True while nothing can crash the runner: head starts, shield, speed boost and jetpack.</summary>
	public bool IsInvincible()
	{
		return activeSpecialPowerUp == SpecialPowerUpTypes.HeadStart
			|| activeSpecialPowerUp == SpecialPowerUpTypes.MegaHeadStart
			|| IsPowerUpActive(PowerUpTypes.Invincibility)
			|| IsPowerUpActive(PowerUpTypes.SpeedIncrease)
			|| IsPowerUpActive(PowerUpTypes.JetPack);
	}

	/// <summary>Ends every power-up (run start and end).</summary>
	public void DeactivateAll()
	{
		foreach (PowerUpTypes type in new List<PowerUpTypes>(activePowerUps.Keys))
			DeactivatePowerUp(type);
		DeactivateSpecialPowerUp();
	}

	/// <summary>Switches the boosters of a power-up on the runner's bike; other power-ups have none.</summary>
	private void SwitchBikeBoosters(SpecialPowerUpTypes special, PowerUpTypes type, bool on)
	{
		BikeDummy bike = PlayerController.instance.GetBike();
		if (special == SpecialPowerUpTypes.HeadStart)
			bike.ActivateHeadStart(on);
		else if (special == SpecialPowerUpTypes.MegaHeadStart)
			bike.ActivateMegaHeadStart(on);
		else if (type == PowerUpTypes.SpeedIncrease)
			bike.ActivateSpeedBoost(on);
		else if (type == PowerUpTypes.JetPack)
			bike.ActivateDrones(on);
	}

	/// <summary>The coin doubler is one effect, whether picked up (ScoreMultiplier) or used from the inventory (DoubleCoin).</summary>
	private PowerUpTypes Effect(PowerUpTypes type)
	{
		return type == PowerUpTypes.DoubleCoin ? PowerUpTypes.ScoreMultiplier : type;
	}

	/// <summary>Index of the power-up's row in UpgradeData.upgradeDataItem, -1 for untimed pick-ups.</summary>
	private int GetUpgradeIndex(PowerUpTypes type)
	{
		switch (Effect(type))
		{
			case PowerUpTypes.CoinMagnet: return 0;
			case PowerUpTypes.Invincibility: return 1;
			case PowerUpTypes.SpeedIncrease: return 2;
			case PowerUpTypes.ScoreMultiplier: return 3;
			case PowerUpTypes.JetPack: return 4;
		}
		return -1;
	}
}
