using System.Collections;
using UnityEngine;

/// <summary>
/// The main menu screen: offers the starter pack a moment after it opens, until the pack is bought.
/// </summary>
public class MainMenuPanel : MonoBehaviour
{
	public static MainMenuPanel instance;

	public GameObject starterPack;
	public float starterPackDelay = 2f;

	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		starterPack.SetActive(false);
		if (!DataManager.instance.StarterPackPurchased)
		{
			StartCoroutine("DisplayStarterPack");
		}
	}

	void OnDisable()
	{
		StopCoroutine("DisplayStarterPack");
	}

	IEnumerator DisplayStarterPack()
	{
		yield return new WaitForSeconds(starterPackDelay);
		starterPack.SetActive(true);
	}

	public void HideStarterPack()
	{
		starterPack.SetActive(false);
	}
}
