/*
 * Controls an enemy's particle systems and its hit, levitation and revive effect objects. Start
 * subscribes to GameManager's pause event so the particles pause and resume with the game. A named
 * coroutine counts down unpaused time before retriggering the revive effect. ResetParticles hides
 * every effect, stops the particles and cancels that countdown.
 */
using System.Collections;
using UnityEngine;

public class EnemyVFXManager : MonoBehaviour {

    public ParticleSystem[] particleSystems;
    public GameObject hitEffect;
    public GameObject leviationEffect;
    public GameObject reviveEffect;
    public GameObject trolley;
    private float reviveEffectTimer;
	public float reviveEffectDelay = 5;
    	
    protected void Start()
    {
        GameManager.instance.onPauseGame += GamePaused;
    }
    	
    public void ResumeParticles()
    {
        for (int i = 0; i < particleSystems.Length; i++)
        {
            // Only paused systems are resumed, so stopped ones stay stopped.
            if (particleSystems[i].isPaused)
            {
                particleSystems[i].Play();
            }
        }
        // A nonzero timer means a revive countdown is pending; the running one is stopped first, as in
        // PlayReviveEffect, and the restarted one goes on from the same timer.
        if (reviveEffectTimer > 0f)
        {
            StopCoroutine("ReviveEffect");
            StartCoroutine("ReviveEffect");
        }
    }
    	
    public void PauseParticles()
    {
        for (int i = 0; i < particleSystems.Length; i++)
        {
            if (particleSystems[i].isPlaying)
            {
                particleSystems[i].Pause(true);
            }
        }
    }

    protected void GamePaused(bool paused)
    {
        if (paused)
        {
            PauseParticles();
        }
        else
        {
            ResumeParticles();
        }
    }   
    	
    public void ResetParticles()
    {
        this.hitEffect.SetActive(false);
        this.leviationEffect.SetActive(false);
        this.reviveEffect.SetActive(false);
        for (int i = 0; i < this.particleSystems.Length; i++)
        {
            this.particleSystems[i].Stop();
        }
        this.reviveEffectTimer = 0f;
        StopCoroutine("ReviveEffect");
    }
    	
    public void PlayHitEffect(bool play)
    {
        // Turning it off and back on restarts an effect that is already showing; with play false
        // it simply ends inactive.
        this.hitEffect.SetActive(!play);
        this.hitEffect.SetActive(play);
    }
    	
    public void PlayLeviationEffect(bool play)
    {
        this.leviationEffect.SetActive(!play);
        this.leviationEffect.SetActive(play);
    }
    	
    public void ShowReviveEffect()
    {
        this.reviveEffect.SetActive(false);
        this.reviveEffect.SetActive(true);
    }
    	
    public void PlayReviveEffect()
    {
        StopCoroutine("ReviveEffect");
        StartCoroutine("ReviveEffect");
    }
    	
    /// <summary>
    /// Started by name so StopCoroutine("ReviveEffect") can cancel it. The timer is a field, so a
    /// restarted countdown continues from where it stopped. For example, a 5 s delay takes about
    /// 300 unpaused frames at 60 fps.
    /// </summary>
    protected IEnumerator ReviveEffect()
    {
        this.reviveEffectTimer += Time.deltaTime;     
        while (this.reviveEffectTimer < this.reviveEffectDelay)
        {
            if (!GameManager.instance._gamePaused)
            {
                this.reviveEffectTimer += Time.deltaTime;
            }
            yield return null;
        }
        // Zeroing marks that no countdown is pending, which ResumeParticles checks.
        this.reviveEffectTimer = 0f;
        this.reviveEffect.SetActive(false);
        this.reviveEffect.SetActive(true);
        yield break;
    }
}
