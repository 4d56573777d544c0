using UnityEngine;

/// <summary>
/// The legal-document popup of the legal screen: shows one document's heading and text.
/// </summary>
public class PopUp_Eula : MonoBehaviour
{
	public static PopUp_Eula instance;

	public UILabel heading;
	public UILabel body;

	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		instance = this;
	}

	public void PopUp_Call(string headingText, string bodyText)
	{
		heading.text = headingText;
		body.text = bodyText;
	}

	/// <summary>
	/// Closes the popup and switches off the three document containers, since opening a document
	/// only switches its own container on.
	/// </summary>
	public void PopUp_OkBtn()
	{
		gameObject.SetActive(false);
		LegalAgreementManager.instance.eulaContainer.SetActive(false);
		LegalAgreementManager.instance.privacyContainer.SetActive(false);
		LegalAgreementManager.instance.termsContainer.SetActive(false);
	}
}
