using System.Collections.Generic;

/// <summary>
/// A shuffle bag over the indices of <see cref="collection"/>: every index comes out once, in
/// random order, before the bag is refilled.
/// </summary>
public class ShuffleData
{
	public int[] collection;
	private List<int> bag = new List<int>();

	public ShuffleData()
	{
	}

	public static int GetNextShuffledElement(ShuffleData data)
	{
		if (data.bag.Count == 0)
		{
			for (int i = 0; i < data.collection.Length; i++)
				data.bag.Add(i);
		}
		int pick = UnityEngine.Random.Range(0, data.bag.Count);
		int index = data.bag[pick];
		data.bag.RemoveAt(pick);
		return index;
	}
}
