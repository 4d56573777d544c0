/*
 * A pooled projectile that runs one state machine each unpaused frame and is removed when it
 * leaves a z range. OnEnable resets it to Prepare. In Prepare it grows in, or falls in along
 * curves for Johny and Puppy, then moves to Forward, where it slides against the generator's
 * per-frame delta. A player hit either reports an obstacle collision or, for Green, builds a
 * return arc and passes through Hold into Revert, which follows that arc to the enemy's z.
 * Reaching maxZBound damages the enemy if the player controller is enabled.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
[RequireComponent(typeof(AppearanceProbability))]
[RequireComponent(typeof(CollidableAppearanceRules))]
public class EnemyProjectile : ObstacleObject
{
    [Header("Enemy Projectile Parent")]
    public EnemyAIType linkedEnemy;
    public EnemyProjectileStates state;
    [Header("Enemy projectile to child")]
    public float fallDistance;
    public float fallTime = 1f;
    public float startScale;


    public float finalScale = 1f;
    public GameObject trailObject;
    public AnimationCurve fallCurveX, fallCurveY, fallCurveZ,rotCurve;

    public float forwardSpeed = 1.2f;
    public float startPositionZ;
    public float minZBound;
    public float reverseSpeed = 2f;
    public float chargingSpeed = 1f;

    public float maxZBound = 25f;

    /// <summary>
    /// Height of the midpoint of the deflection arc built in OnTriggerEnter; the arc then ends at
    /// height 1.
    /// </summary>
    private float curveHeight = 3f;
    private float shambalaHeight = 1f;
    /// <summary>
    /// Scales the projectile's x at the arc midpoint, so an x of 2 swings out to 2.4 before the arc
    /// ends at 0.
    /// </summary>
    private float xCurveFactor = 1.2F;

    public EnemyAttackTypes projectileType;

    /// <summary>
    /// Rebuilt on each Green deflection and sampled by Revert, with revertTimer counting up from 0.
    /// </summary>
    public AnimationCurve xCurve;
    public AnimationCurve yCurve;
    public AnimationCurve zCurve;

    private float scaleTimer;
    private float revertTimer;
    private float holdTimer;
    private float tempSpeed;
    
    private float fallTimer;
    private float rotationTimer;
    bool once;
    public enum EnemyProjectileStates
    {
        Prepare,
        Forward,
        Revert,
        Hold
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// Resets every timer and the state so a reused projectile restarts in Prepare. Scale starts at
    /// zero, and startPositionZ is read from wherever the object sits now, so it must be placed
    /// before it is enabled.
    /// </summary>
    private void OnEnable()
    {
        once = false;
        transform.localScale = Vector3.zero;
        scaleTimer = startScale;
        revertTimer = 0f;
        holdTimer = 0f;
        fallTimer = 0f;
        rotationTimer = 0f;    
        tempSpeed = 0f;
        
        state = EnemyProjectileStates.Prepare;
        startPositionZ = transform.position.z;
        if(projectileType == EnemyAttackTypes.Green)
        {
            trailObject.SetActive(true);
        }
        
    }
    // Update is called once per frame
    void Update()
    {
        if(!GameManager.instance._gamePaused)
        {            
            StateUpdate();
            // Both bounds are checked after this frame's move. Passing minZBound only removes the
            // projectile; reaching maxZBound also damages the enemy.
            if(transform.position.z < minZBound)
            {
                deactivate();                                
            }
            if(transform.position.z >= maxZBound)
            {
                if (PlayerController.instance.enabled)
                {
                    GameManager.instance.enemy.TakeDamage();
                }
                
                deactivate();
            }
        }       
    }
    /// <summary>
    /// Reacts only while the player runs in an active game, and only to colliders on playerLayer.
    /// Green turns the projectile into a return shot from its current position to the enemy's z and
    /// switches to Hold.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (PlayerController.instance.enabled && GameManager.instance.shouldPlayerRun && GameManager.instance.gameActive)
        {
            if (other.gameObject.layer == playerLayer)
            {
                switch (projectileType)
                {
                    case EnemyAttackTypes.None:

                        break;
                    case EnemyAttackTypes.SmallRed:
                        GameManager.instance.obstacleCollision(this, other.transform.position);
                        break;
                    case EnemyAttackTypes.LargeRed:
                        GameManager.instance.obstacleCollision(this, other.transform.position);
                        break;
                    case EnemyAttackTypes.Green:
                        PlayerController.instance.playerAnimation.Deflect();
                        xCurve = new AnimationCurve();
                        yCurve = new AnimationCurve();
                        zCurve = new AnimationCurve();
                        yCurve.AddKey(0f, transform.position.y);
                        zCurve.AddKey(0f, transform.position.z);

                        xCurve.AddKey(0f, transform.position.x);
                        xCurve.AddKey(0.5f, transform.position.x * xCurveFactor);
                        yCurve.AddKey(0.5f, curveHeight);
                        // The midpoint z lies halfway between here and the enemy; a z of 10 and an
                        // enemy z of 30 give 20.
                        zCurve.AddKey(0.5f, (GameManager.instance.enemy.transform.position.z + transform.position.z) * 0.5f);
                        xCurve.AddKey(1f, 0);
                        yCurve.AddKey(1f, 1f);
                        zCurve.AddKey(1f, GameManager.instance.enemy.transform.position.z);
                        state = EnemyProjectileStates.Hold;
                        break;
                }
            }
        }
    }
    void StateUpdate()
    {
        // Any other enemy type leaves the projectile unmoved.
        switch (linkedEnemy)
        {
            case EnemyAIType.Shambala:
                ShambalaProjectileUpdate();
                break;
            case EnemyAIType.Johny:
            case EnemyAIType.Puppy:
                JohnyProjectileUpdate();
                break;

        }
    }
  
    void ShambalaProjectileUpdate()
    {
        switch (state)
        {
            case EnemyProjectileStates.Prepare:
                // Scale grows from startScale by chargingSpeed per second until it reaches 1. From
                // 0 at speed 2 this takes half a second; then it snaps to full size and enters
                // Forward, and once stops the growth from restarting.
                if (!once)
                {
                    scaleTimer += Time.deltaTime * chargingSpeed;
                }
                if (scaleTimer < 1f && !once)
                {
                    transform.localScale = Vector3.one * scaleTimer;
                }
                else
                {
                    once = true;
                    scaleTimer = 1f;
                    transform.localScale = Vector3.one;
                    state = EnemyProjectileStates.Forward;
                }
                break;
            case EnemyProjectileStates.Forward:
                // Moves against the generator's per-frame delta, scaled by forwardSpeed.
                transform.position -= InfiniteObjectGenerator.instance.delta * forwardSpeed;
                break;
            case EnemyProjectileStates.Revert:
                // tempSpeed starts at reverseSpeed and loses one per second down to a floor of 1,
                // so the arc runs fast at first. With reverseSpeed 2 and a 0.02 s frame,
                // revertTimer gains 0.04 and tempSpeed drops to 1.98.
                revertTimer += Time.deltaTime * tempSpeed;
                tempSpeed -= Time.deltaTime;
                if (tempSpeed < 1f)
                {
                    tempSpeed = 1f;
                }
                transform.position = new Vector3(xCurve.Evaluate(revertTimer), yCurve.Evaluate(revertTimer), zCurve.Evaluate(revertTimer));
                break;
            case EnemyProjectileStates.Hold:
                // Drifts at 5% of the delta while held.
                transform.position -= InfiniteObjectGenerator.instance.delta * 0.05f;
                holdTimer += Time.deltaTime;
                // holdTimer was just raised by the frame time, so this passes on the first Hold
                // frame whenever that time is positive, and Hold lasts one frame.
                if (holdTimer > 0)
                {
                    if(DataManager.instance.getSFXState())
                    { AudioManager.instance.playSoundEffect(SoundEffects.SinghamDeflectSfx); }
                    if (DataManager.instance.getSFXState())
                    { AudioManager.instance.playSoundEffect(SoundEffects.ProjectileSfx); }                    
                    state = EnemyProjectileStates.Revert;
                    tempSpeed = reverseSpeed;
                }
                break;
        }
    }
    void JohnyProjectileUpdate()
    {
        // Nothing moves or advances while the game is inactive.
        if (GameManager.instance.gameActive)
        {
        switch (state)
        {
            case EnemyProjectileStates.Prepare:
                if (!once)
                {
                    scaleTimer += Time.deltaTime * chargingSpeed;
                    // fallTimer is divided by fallTime, so the fall lasts fallTime seconds, and
                    // the curves are sampled from 0 up to 1 or slightly past it.
                    fallTimer += Time.deltaTime / fallTime;
                }
                if (scaleTimer < finalScale )
                {
                    transform.localScale = Vector3.one * scaleTimer;
                }
                else
                {
                    scaleTimer = 1f;
                    transform.localScale = Vector3.one * finalScale;
                }
                Vector3 targetPos = transform.position;
                targetPos.x = fallCurveX.Evaluate(fallTimer);
                targetPos.y = fallCurveY.Evaluate(fallTimer);
                // z moves linearly from the spawn z; with fallDistance 10, halfway through the
                // fall the projectile sits 5 units below startPositionZ.
                targetPos.z = startPositionZ - fallTimer * fallDistance;
                transform.position = targetPos;
                transform.rotation = Quaternion.Euler(rotCurve.Evaluate(fallTimer), 0f, 0f);
                // Green projectiles hide their trail when the fall ends and show it again in
                // Revert.
                if (fallTimer >= 1f)
                {
                    once = true;
                    state = EnemyProjectileStates.Forward;
                        if (projectileType == EnemyAttackTypes.Green)
                        {
                            trailObject.SetActive(false);
                        }
                }
                break;
            case EnemyProjectileStates.Forward:
                // Unlike the Shambala path, forward motion here uses the raw delta with no
                // forwardSpeed factor.
                transform.position -= InfiniteObjectGenerator.instance.delta;
                break;
            case EnemyProjectileStates.Revert: 
                if(projectileType == EnemyAttackTypes.Green)
                {
                    trailObject.SetActive(true);
                }
                revertTimer += Time.deltaTime * tempSpeed;
                tempSpeed -= Time.deltaTime;
                // rotCurve is reused here, sampled by revertTimer instead of fallTimer.
                transform.rotation = Quaternion.Euler(rotCurve.Evaluate(revertTimer), 0f, 0f);
                if (tempSpeed < 1f)
                {
                    tempSpeed = 1f;
                }
                transform.position = new Vector3(xCurve.Evaluate(revertTimer), yCurve.Evaluate(revertTimer), zCurve.Evaluate(revertTimer));
                break;
            case EnemyProjectileStates.Hold:
                transform.position -= InfiniteObjectGenerator.instance.delta * 0.05f;
                holdTimer += Time.deltaTime;
                if (holdTimer > 0)
                {
                    if (DataManager.instance.getSFXState())
                        { AudioManager.instance.playSoundEffect(SoundEffects.SinghamDeflectSfx); }
                    if (DataManager.instance.getSFXState())
                        { AudioManager.instance.playSoundEffect(SoundEffects.ProjectileSfx); }
                        state = EnemyProjectileStates.Revert;
                    tempSpeed = reverseSpeed;
                }
                break;
        }
        }
    }
}
