using UnityEngine;

/// <summary>Base of every pooled object of the endless world.</summary>
public class InfiniteObject : MonoBehaviour
{
	public ObjectType objectType;
	protected Transform thisTransform;
	protected int playerLayer;

	public virtual void init()
	{
		objectType = ObjectType.None;
	}

	public virtual void Awake()
	{
		thisTransform = transform;
		playerLayer = LayerMask.NameToLayer("Player");
		init();
	}

	/// <summary>Returns the object to the pool.</summary>
	public virtual void deactivate()
	{
		gameObject.SetActive(false);
	}
}
