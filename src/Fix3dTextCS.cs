using UnityEngine;

/// <summary>
/// Sits on a UILabel and gives it localised text: TextFixer (or setting LabelID) shows the text of
/// a key from Globals.
/// </summary>
[RequireComponent(typeof(UILabel))]
public class Fix3dTextCS : MonoBehaviour
{
	[SerializeField]
	string labelID;

	UILabel label;

	/// <summary>
	/// The localisation key of the label; setting it shows that key's text.
	/// </summary>
	public string LabelID
	{
		get { return labelID; }
		set { TextFixer(value); }
	}

	public string text
	{
		get { return Label.text; }
		set
		{
			// Text set directly is no longer the text of a key.
			labelID = null;
			Label.text = value;
		}
	}

	UILabel Label
	{
		get
		{
			// Looked up on first use, which may come while the object is still inactive.
			if (label == null)
			{
				label = GetComponent<UILabel>();
			}
			return label;
		}
	}

	void OnEnable()
	{
		if (!string.IsNullOrEmpty(labelID))
		{
			TextFixer(labelID);
		}
	}

	public void TextFixer(string key)
	{
		labelID = key;
		Label.text = Globals.GetText(key);
	}

	/// <summary>
	/// Returns the label's text for right-to-left display, unchanged.
	/// </summary>
	public static string Arabic(string text, Component label)
	{
		return text;
	}
}
