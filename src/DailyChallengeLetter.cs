using UnityEngine;

/// <summary>
/// A daily-challenge letter on the track: the player picking it up adds the next missing letter
/// of today's word.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class DailyChallengeLetter : CollidableObject
{
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer != playerLayer)
			return;
		DailyChallengeReward.CollectLetter();
		if (DataManager.instance.getSFXState())
			AudioManager.instance.playSoundEffect(SoundEffects.Letters);
		deactivate();
	}
}
