/*
 * Plays a taunt sound when a collider on the "AI" layer enters this trigger and sound effects are
 * enabled. Shambala, Johny and Puppy all play the same Shambala_Taunt clip; any other enemy type
 * plays nothing.
 */
using UnityEngine;

public class TauntTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("AI"))
        {
            // The type comes from GameManager's current enemy, not from the collider that entered.
            switch (GameManager.instance.enemy.enemyType)
            {
                case EnemyAIType.Shambala:
                    if (DataManager.instance.getSFXState())
                        AudioManager.instance.playSoundEffect(SoundEffects.Shambala_Taunt);
                    break;
                case EnemyAIType.Johny:
                    if (DataManager.instance.getSFXState())
                        AudioManager.instance.playSoundEffect(SoundEffects.Shambala_Taunt);
                    break;
                case EnemyAIType.Puppy:
                    if (DataManager.instance.getSFXState())
                        AudioManager.instance.playSoundEffect(SoundEffects.Shambala_Taunt);
                    break;
            }
        }
    }
}
