using UnityEngine;

/// <summary>
/// Reaches the one component of type T: the one that woke last (when T derives from this class),
/// else a live one in the scene, else a new object created for it.
/// </summary>
public class MBSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = Object.FindObjectOfType<T>();
			}
			if (instance == null)
			{
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}

	/// <summary>
	/// Remembered on waking, so a component whose object is built but hidden is still the one.
	/// </summary>
	protected virtual void Awake()
	{
		instance = this as T;
	}
}
