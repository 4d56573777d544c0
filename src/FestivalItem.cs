/*
 * Counts festival pickups: any trigger entry adds one to the Janmasthami or Ganesha tally, does
 * nothing for other festivals, and plays the Letters sound if SFX is on.
 */
using UnityEngine;

[RequireComponent(typeof(AppearanceProbability))]
[RequireComponent(typeof(AppearanceRules))]
public class FestivalItem : CollidableObject
{
    /// <summary>
    /// No layer check is made here, so any collider entering counts.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        switch (GameManager.instance.activeFestival)
        {
            case Festival.None:
                break;
            case Festival.IndependenceDay:
                break;
            case Festival.Janmasthami:
                GameManager.instance.maktiCollected += 1;
                break;
            case Festival.Ganesha:
                GameManager.instance.modakCollected += 1;
                break;
        }
        if (DataManager.instance.getSFXState())
        { AudioManager.instance.playSoundEffect(SoundEffects.Letters); }
    }
}
