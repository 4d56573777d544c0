using System;
using UnityEngine;

/// <summary>
/// The runner. It stays near the origin while the world moves past it at <see cref="GetForwardSpeed"/>
/// metres per second; it sits on the "Player" layer with a BoxCollider so pick-ups and
/// projectiles can detect it.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public static PlayerController instance;

	/// <summary>The character this runner was built as.</summary>
	public CharacterType characterType;
	public float forwardSpeed = 20f;
	public float flyingSpeed = 25f;
	public float headStartSpeedFactor = 3f;
	public float speedBoostFactor = 1.5f;
	public PlayerAnimation playerAnimation;
	public GameObject _HoverBoard;
	/// <summary>The runner's bikes, one per BikeType; it rides the selected one (GetBike).</summary>
	public BikeDummy[] bikes = new BikeDummy[0];
	public ParticleSystem[] particleEffects = new ParticleSystem[0];

	/// <summary>Raised with true (right) or false (left) when the player strafes during a jetpack flight.</summary>
	public event Action<bool> FlyStrafe;

	public bool IsHoverboardActive { get; private set; }

	void Awake()
	{
		instance = this;
		gameObject.layer = LayerMask.NameToLayer("Player");
		if (GetComponent<BoxCollider>() == null)
			gameObject.AddComponent<BoxCollider>();
	}

	void Start()
	{
		characterType = CharacterManager.instance.CurrentSelChar;
	}

	void OnDestroy()
	{
		// A character change destroys the player; GameManager builds the new character's runner.
		if (instance != this)
			return;
		instance = null;
		if (characterType != CharacterManager.instance.CurrentSelChar)
			GameManager.instance.SpawnPlayer();
	}

	/// <summary>Forward speed in metres per second, with the running power-ups applied.</summary>
	public float GetForwardSpeed()
	{
		PowerUpManager powerUps = PowerUpManager.instance;
		if (powerUps.activeSpecialPowerUp == SpecialPowerUpTypes.HeadStart || powerUps.activeSpecialPowerUp == SpecialPowerUpTypes.MegaHeadStart)
			return forwardSpeed * headStartSpeedFactor;
		if (powerUps.IsPowerUpActive(PowerUpTypes.JetPack))
			return flyingSpeed;
		if (powerUps.IsPowerUpActive(PowerUpTypes.SpeedIncrease))
			return forwardSpeed * speedBoostFactor;
		return forwardSpeed;
	}

	/// <summary>The bike the runner rides: CharacterManager's current bike, as the end screen's dummy shows it.</summary>
	public BikeDummy GetBike()
	{
		for (int i = 0; i < bikes.Length; i++)
		{
			if (bikes[i].bikeType == CharacterManager.instance.CurrentSelBike)
				return bikes[i];
		}
		return null;
	}

	public void ActivateHoverBoard(bool active)
	{
		IsHoverboardActive = active;
		_HoverBoard.SetActive(active);
	}

	/// <summary>Stops the runner's effects (trails, boosts) when leaving a run.</summary>
	public void ResetParticles()
	{
		for (int i = 0; i < particleEffects.Length; i++)
			particleEffects[i].Stop();
	}
}
