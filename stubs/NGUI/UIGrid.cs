// Stand-in for NGUI's UIGrid and UIScrollView: lay children out in a column, reset a scrolled list.
using UnityEngine;

/// <summary>
/// Lays its active children out in a column, cellHeight apart. Like NGUI, it repositions once at
/// Start and in the Update after it is enabled, then disables itself.
/// </summary>
public class UIGrid : MonoBehaviour
{
	public float cellHeight = 200f;

	void Start()
	{
		Reposition();
		enabled = false;
	}

	void Update()
	{
		Reposition();
		enabled = false;
	}

	public void Reposition()
	{
		int row = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (!child.gameObject.activeSelf)
				continue;
			child.localPosition = new Vector3(0f, -row * cellHeight, child.localPosition.z);
			row++;
		}
	}
}

/// <summary>A scrolled list; ResetPosition scrolls it back to where it started.</summary>
public class UIScrollView : MonoBehaviour
{
	Vector3 startPosition;

	void Awake()
	{
		startPosition = transform.localPosition;
	}

	public void ResetPosition()
	{
		transform.localPosition = startPosition;
	}
}
