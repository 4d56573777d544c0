using UnityEngine;

/// <summary>
/// The enemy that flies ahead of the runner and throws projectiles back at it. It sits on the
/// "AI" layer, distanceAhead metres in front of the player; deflected projectiles hurt it and show
/// its hit effect (EnemyVFXManager beside it).
/// </summary>
public class EnemyAI : MonoBehaviour
{
	public EnemyAIType enemyType;
	public float distanceAhead = 30f;
	public int hitCount;

	void Awake()
	{
		gameObject.layer = LayerMask.NameToLayer("AI");
		transform.position = new Vector3(0f, 0f, distanceAhead);
	}

	public void TakeDamage()
	{
		hitCount++;
		GetComponent<EnemyVFXManager>().PlayHitEffect(true);
		Debug.Log(enemyType + " takes damage, hits: " + hitCount);
	}
}
