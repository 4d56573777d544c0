using UnityEngine;

/// <summary>Plays the runner's animations.</summary>
public class PlayerAnimation : MonoBehaviour
{
	public Animator animator;
	public int deflectCount;

	/// <summary>Plays the deflect animation when the runner bats a projectile back.</summary>
	public void Deflect()
	{
		deflectCount++;
		animator.SetTrigger("Deflect");
		Debug.Log("Player deflects the projectile");
	}
}
