/*
 * Collectible pickup that, when the player's collider enters its trigger, updates stored
 * statistics, plays a sound and applies an effect chosen by powerUpType. The outcome depends on
 * PowerUpManager's active special power-up: with none active, magnet, shield, speed, multiplier
 * and jetpack pickups start at once through GameManager.activatePowerUp; while one is active, the
 * first four are banked as counts in DataManager instead, and the jetpack ends the special
 * power-up first. Character tokens pick their character each time the object is enabled, so the
 * texture shown and the token credited agree. Afterwards the pickup deactivates itself.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(AppearanceProbability))]
[RequireComponent(typeof(BoxCollider))]
[RequireComponent(typeof(PowerUpAppearanceRules))]
[RequireComponent(typeof(Rigidbody))]
public class PowerUpObject : CollidableObject
{
    /// <summary>
    /// Selects which branch of OnTriggerEnter runs; a value not listed there still reaches the
    /// shared distance reset and deactivation.
    /// </summary>
    public PowerUpTypes powerUpType;
    /// <summary>
    /// Cached from GameManager.instance in Start and used for activatePowerUp and the collected
    /// tallies.
    /// </summary>
    private GameManager gameManager;
    /// <summary>
    /// Layer index of "Player", resolved once in Awake; NameToLayer returns -1 when the layer does
    /// not exist, and then no collider matches and nothing is collected.
    /// </summary>
    private int playerLayer;

    [Header("Moving")] public bool Move = true;
    public Vector3 MoveVector = Vector3.up;
    public float MoveRange = 1f;
    public float MoveSpeed = 5f;


    private Vector3 startPosition;

    /// <summary>
    /// Character drawn in OnEnable; the same value picks the texture and receives the token when
    /// collected.
    /// </summary>
    private CharacterType charType;

    /// <summary>
    /// Base setup runs first and objectType is set afterwards, so PowerUp is the value left in
    /// place.
    /// </summary>
    public override void init()
    {
        base.init();
        objectType = ObjectType.PowerUp;
    }

    public override void Awake()
    {
        base.Awake();
        playerLayer = LayerMask.NameToLayer("Player");
    }

    public void Start()
    {
        // gameManager is filled here rather than in Awake, so the trigger handler depends on Start
        // having run before a collision.
        gameManager = GameManager.instance;
        // Keeps the current local x but fixes y at 1.1 and z at -7.3 shifted by the generator's
        // RowOffset_3; with RowOffset_3 = 2, z becomes -5.3.
        startPosition = new Vector3(
            thisTransform.localPosition.x,
            1.1f,
            -7.3f + InfiniteObjectGenerator.instance.RowOffset_3
        );
    }

    private void OnEnable()
    {
        // OnEnable runs on every activation, so a reused pickup draws a new token character each
        // time it reappears.
        if (powerUpType == PowerUpTypes.CharacterToken)
        {
            charType = CharacterManager.instance.GetNextCharacterToken();
            // The enum value is cast to an array index, so characterTokenTextures must be ordered
            // like CharacterType; renderer.material gives this object its own material instance,
            // so other tokens keep their textures.
            gameObject.GetComponent<MeshRenderer>().material.mainTexture =
                GameManager.instance.characterTokenTextures[(int) charType];
        }
    }

    private void Enable()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        // With no special power-up running, timed pickups take effect immediately; the else branch
        // below covers the case where one is running.
        if (PowerUpManager.instance.activeSpecialPowerUp == SpecialPowerUpTypes.None)
        {
            // Only the player's layer counts; any other collider is ignored and the pickup stays.
            if (other.gameObject.layer == playerLayer)
            {
                if (powerUpType == PowerUpTypes.CoinMagnet)
                {
                    // Stats are updated by reading the stored value and writing it back plus one;
                    // there is no separate increment call.
                    DataManager.instance.SetNumOfMagnetPowerUpsCollected(
                        DataManager.instance.GetNumOfMagnetPowerUpsCollected() + 1);
                    if (DataManager.instance.getMusicState())
                        AudioManager.instance.playSoundEffect(SoundEffects.Collectable_Magnet);
                    gameManager.activatePowerUp(powerUpType);
                }
                else if (powerUpType == PowerUpTypes.Invincibility)
                {
                    // Shield pickups raise both a lifetime count and a separate mission count
                    // before the shield starts.
                    DataManager.instance.SetNumOfShieldPowerUpCollected(
                        DataManager.instance.GetNumOfShieldPowerUpsCollected() + 1);
                    DataManager.instance.SetNumOfShieldPowerUpCollectedForMission(DataManager.instance
                                                                                      .GetNumOfShieldPowerUpsCollectedForMission() +
                                                                                  1);
                    if (DataManager.instance.getMusicState())
                        AudioManager.instance.playSoundEffect(SoundEffects.Collectable_Shield);
                    gameManager.activatePowerUp(powerUpType);
                }
                else if (powerUpType == PowerUpTypes.SpeedIncrease)
                {
                    DataManager.instance.SetNumOfSpeedPowerUpsCollected(
                        DataManager.instance.GetNumOfSpeedPowerUpsCollected() + 1);
                    gameManager.activatePowerUp(powerUpType);
                    if (DataManager.instance.getMusicState())
                        AudioManager.instance.playSoundEffect(SoundEffects.SpeedBoost);
                }
                else if (powerUpType == PowerUpTypes.ScoreMultiplier)
                {
                    // The score multiplier only counts toward its mission here; no sound is played
                    // before it activates.
                    DataManager.instance.SetNumOfDoubleCoinPowerUpsCollectedForMission(DataManager.instance
                                                                                           .GetNumOfDoubleCoinPowerUpsCollectedForMission() +
                                                                                       1);
                    gameManager.activatePowerUp(powerUpType);
                }
                else if (powerUpType == PowerUpTypes.Revive)
                {
                    // Revive pickups do not call activatePowerUp; they credit currency through
                    // addToCurrency(1) and setLevelPremiumCoins(1).
                    DataManager.instance.addToCurrency(1);
                    DataManager.instance.setLevelPremiumCoins(1);
                    if (DataManager.instance.getMusicState())
                        AudioManager.instance.playSoundEffect(SoundEffects.Collectable_Token);
                }
                else if (powerUpType == PowerUpTypes.MysteryBox)
                {
                    // The mystery box is counted, reports an analytics event tagged "InGame" and
                    // plays its sound, with no power-up started.
                    DataManager.instance.SetNumOfMysteryBoxCollected(DataManager.instance
                                                                         .GetNumOfMysteryBoxCollected() + 1);
                    FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_Gift_Box_Collected("InGame");
                    if (DataManager.instance.getSFXState())
                        AudioManager.instance.playSoundEffect(SoundEffects.SafeBox);
                }
                else if (powerUpType == PowerUpTypes.MileStone)
                {
                    // A milestone only raises the public counter on DataManager directly.
                    DataManager.instance.numOfMilestonePowerUpCollected++;
                    if (DataManager.instance.getSFXState())
                    {
                    }
                }
                else if (powerUpType == PowerUpTypes.JetPack)
                {
                    // Number of sky-coin groups is the duration of upgrade entry 4 times the
                    // player's flying speed, e.g. duration 10 and flyingSpeed 3 give 30 groups;
                    // they are spawned before the jetpack activates.
                    FlyCoinsManager.instance.SetTotalCoinGroupsToSpawn(
                        UpgradeData.instance.upgradeDataItem[4].getDuration() *
                        PlayerController.instance.flyingSpeed);
                    FlyCoinsManager.instance.SpawnSkyCoins();
                    DataManager.instance.SetTotalJetpackCollectedForMission(DataManager.instance
                                                                                .GetTotalJetpackCollectedForMission() +
                                                                            1);

                    gameManager.activatePowerUp(powerUpType);
                }
                else if (powerUpType == PowerUpTypes.Matki)
                {
                    if (DataManager.instance.getSFXState())
                        AudioManager.instance.playSoundEffect(SoundEffects.Letters);

                    // Adds to GameManager's tally for this pickup; no DataManager stat changes.
                    gameManager.maktiCollected += 1;
                }
                else if (powerUpType == PowerUpTypes.Modak)
                {
                    if (DataManager.instance.getSFXState())
                        AudioManager.instance.playSoundEffect(SoundEffects.Letters);

                    gameManager.modakCollected += 1;
                }
                else if (powerUpType == PowerUpTypes.CharacterToken)
                {
                    if (DataManager.instance.getSFXState())
                        AudioManager.instance.playSoundEffect(SoundEffects.Letters);

                    // Credits one token to the character chosen in OnEnable.
                    CharacterManager.instance.SetCharCollectedTokens(charType, 1);
                }

                // Any pickup other than a milestone or mystery box resets the mission distance
                // travelled without power-ups to zero, so those two do not break that streak.
                if (powerUpType != PowerUpTypes.MileStone && powerUpType != PowerUpTypes.MysteryBox)
                {
                    DataManager.instance.SetCumulativeDistanceMovedForMission_NoPowerUps(0f);
                }

                // Runs after every stat and effect above, so the pickup is hidden only once its
                // effects have been applied.
                deactivate();
            }
        }
        else
        {
            // A special power-up is running here, so magnet, shield, speed and multiplier pickups
            // are stored through the Update...Count calls instead of starting.
            if (other.gameObject.layer == playerLayer)
            {
                if (powerUpType == PowerUpTypes.CoinMagnet)
                {
                    DataManager.instance.SetNumOfMagnetPowerUpsCollected(
                        DataManager.instance.GetNumOfMagnetPowerUpsCollected() + 1);

                    if (DataManager.instance.getMusicState())
                        AudioManager.instance.playSoundEffect(SoundEffects.Collectable_Magnet);
                    // Banks one magnet in DataManager rather than calling activatePowerUp, so it
                    // does not start during the special power-up.
                    DataManager.instance.UpdateMagnetCount(1);
                }
                else if (powerUpType == PowerUpTypes.Invincibility)
                {
                    DataManager.instance.SetNumOfShieldPowerUpCollected(
                        DataManager.instance.GetNumOfShieldPowerUpsCollected() + 1);
                    DataManager.instance.SetNumOfShieldPowerUpCollectedForMission(DataManager.instance
                                                                                      .GetNumOfShieldPowerUpsCollectedForMission() +
                                                                                  1);
                    if (DataManager.instance.getMusicState())
                        AudioManager.instance.playSoundEffect(SoundEffects.Collectable_Shield);
                    DataManager.instance.UpdateShieldCount(1);
                }
                else if (powerUpType == PowerUpTypes.SpeedIncrease)
                {
                    DataManager.instance.SetNumOfSpeedPowerUpsCollected(
                        DataManager.instance.GetNumOfSpeedPowerUpsCollected() + 1);
                    if (DataManager.instance.getMusicState())
                        AudioManager.instance.playSoundEffect(SoundEffects.SpeedBoost);
                    // Same pattern as the magnet: counted and banked, not activated.
                    DataManager.instance.UpdateSpeedBoostCount(1);
                }
                else if (powerUpType == PowerUpTypes.ScoreMultiplier)
                {
                    DataManager.instance.SetNumOfDoubleCoinPowerUpsCollectedForMission(DataManager.instance
                                                                                           .GetNumOfDoubleCoinPowerUpsCollectedForMission() +
                                                                                       1);

                    DataManager.instance.UpdateCoinDoublerCount(1);
                }
                else if (powerUpType == PowerUpTypes.Revive)
                {
                    DataManager.instance.addToCurrency(1);
                    DataManager.instance.setLevelPremiumCoins(1);
                    if (DataManager.instance.getMusicState())
                        AudioManager.instance.playSoundEffect(SoundEffects.Collectable_Token);
                }
                else if (powerUpType == PowerUpTypes.MysteryBox)
                {
                    DataManager.instance.SetNumOfMysteryBoxCollected(DataManager.instance
                                                                         .GetNumOfMysteryBoxCollected() + 1);
                    FirebaseAnalyticsManager.SharedInstance.SendAnalyticsEvent_Gift_Box_Collected("InGame");
                    if (DataManager.instance.getSFXState())
                        AudioManager.instance.playSoundEffect(SoundEffects.SafeBox);
                }
                else if (powerUpType == PowerUpTypes.MileStone)
                {
                    DataManager.instance.numOfMilestonePowerUpCollected++;
                }
                else if (powerUpType == PowerUpTypes.Matki)
                {
                    if (DataManager.instance.getSFXState())
                        AudioManager.instance.playSoundEffect(SoundEffects.Letters);

                    gameManager.maktiCollected += 1;
                }
                else if (powerUpType == PowerUpTypes.Modak)
                {
                    if (DataManager.instance.getSFXState())
                        AudioManager.instance.playSoundEffect(SoundEffects.Letters);

                    gameManager.modakCollected += 1;
                }
                else if (powerUpType == PowerUpTypes.JetPack)
                {
                    // activeSpecialPowerUp is not None in this branch, so this always ends the
                    // special power-up before the jetpack is set up and activated.
                    if (PowerUpManager.instance.activeSpecialPowerUp != SpecialPowerUpTypes.None)
                    {
                        PowerUpManager.instance.DeactivateSpecialPowerUp();
                    }

                    FlyCoinsManager.instance.SetTotalCoinGroupsToSpawn(
                        UpgradeData.instance.upgradeDataItem[4].getDuration() *
                        PlayerController.instance.flyingSpeed);
                    FlyCoinsManager.instance.SpawnSkyCoins();
                    DataManager.instance.SetTotalJetpackCollectedForMission(DataManager.instance
                                                                                .GetTotalJetpackCollectedForMission() +
                                                                            1);
                    gameManager.activatePowerUp(powerUpType);
                }
                else if (powerUpType == PowerUpTypes.CharacterToken)
                {
                    if (DataManager.instance.getSFXState())
                        AudioManager.instance.playSoundEffect(SoundEffects.Letters);

                    CharacterManager.instance.SetCharCollectedTokens(charType, 1);
                }

                if (powerUpType != PowerUpTypes.MileStone && powerUpType != PowerUpTypes.MysteryBox)
                {
                    DataManager.instance.SetCumulativeDistanceMovedForMission_NoPowerUps(0f);
                }

                // Inside the player check, as in the other branch: only the player removes the pickup.
                deactivate();
            }
        }
    }

    /// <summary>
    /// Waits four seconds, then returns DataManager.scoreMult to 1; it only runs when started with
    /// StartCoroutine, and Unity stops it if this object is deactivated first, leaving the
    /// multiplier unchanged.
    /// </summary>
    IEnumerator Disable_Score_Booster()
    {
        yield return new WaitForSeconds(4);
        DataManager.instance.scoreMult = 1;
    }
}
