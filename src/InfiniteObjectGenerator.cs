using UnityEngine;

/// <summary>
/// Moves the endless world: each frame <see cref="delta"/> is the player's forward movement
/// (on z) while the run moves, zero otherwise. World objects do position -= delta.
/// </summary>
public class InfiniteObjectGenerator : MonoBehaviour
{
	public static InfiniteObjectGenerator instance;

	public Vector3 delta;
	public float RowOffset_3 = 6f;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		if (GameManager.instance.IsRunMoving())
			delta = new Vector3(0f, 0f, PlayerController.instance.GetForwardSpeed() * Time.deltaTime);
		else
			delta = Vector3.zero;
	}
}
