// Stand-in for the store billing (IAPManager and Fortumo's mp.demo.FortumoBilling): every purchase is answered unpaid.
using System;
using System.Collections;
using System.Collections.Generic;
using RGPlugins;
using RGPlugins.Billing;
using UnityEngine;

/// <summary>
/// The in-app billing. It answers every purchase a moment later through OnPurchaseFinished, unpaid;
/// only a test that sets AnswerPaid gets paid answers.
/// </summary>
public class IAPManager
{
	static IAPManager mInstance;

	public static IAPManager Instance
	{
		get
		{
			if (mInstance == null)
				mInstance = new IAPManager();
			return mInstance;
		}
	}

	public static IAPManager instance
	{
		get { return Instance; }
	}

	/// <summary>Raised with (productId, paid) when a purchase ends.</summary>
	public static event Action<string, bool> OnPurchaseFinished;

	/// <summary>For tests only: when true, purchases are answered paid.</summary>
	public static bool AnswerPaid = false;

	static HashSet<string> ownedProducts = new HashSet<string>();

	/// <summary>Seconds that the store's purchase dialog stays up before it answers.</summary>
	public const float AnswerDelay = 1f;

	static PurchaseDialog dialog;

	class PurchaseDialog : MonoBehaviour { }

	public void PurchaseIAPItem(string productId, RGPurchaseType type, string payload = "")
	{
		Debug.Log("IAP: purchase " + productId + " asked");
		if (dialog == null)
			dialog = new GameObject("PurchaseDialog").AddComponent<PurchaseDialog>();
		dialog.StartCoroutine(Answer(productId, type));
	}

	IEnumerator Answer(string productId, RGPurchaseType type)
	{
		yield return new WaitForSeconds(AnswerDelay);
		bool paid = AnswerPaid;
		Debug.Log("IAP: purchase " + productId + " answered " + (paid ? "paid" : "unpaid"));
		if (paid && type == RGPurchaseType.InAppNonConsumable)
			ownedProducts.Add(productId);
		if (OnPurchaseFinished != null)
			OnPurchaseFinished(productId, paid);
	}

	/// <summary>Answers each product bought paid before as paid again; the others stay unanswered.</summary>
	public void RestorePurchases(string[] productIds)
	{
		foreach (string productId in productIds)
		{
			bool owned = ownedProducts.Contains(productId);
			Debug.Log("IAP: restore " + productId + (owned ? " restored" : " not owned"));
			if (owned && OnPurchaseFinished != null)
				OnPurchaseFinished(productId, true);
		}
	}

	/// <summary>The store's price text from settings.json ("price_" and the product id's last part), else "-".</summary>
	public string GetIAPPrice(string productId)
	{
		string price = PluginsManager.GetVariableValue("price_" + productId.Substring(productId.LastIndexOf('.') + 1));
		return price == string.Empty ? "-" : price;
	}

	/// <summary>For tests: forget owned products, listeners and AnswerPaid.</summary>
	public static void Reset()
	{
		ownedProducts.Clear();
		OnPurchaseFinished = null;
		AnswerPaid = false;
	}
}

namespace mp.demo
{
	/// <summary>Carrier billing; every payment request is answered unpaid.</summary>
	public class FortumoBilling : MonoBehaviour
	{
		public void MakePaymentRequest()
		{
			Debug.Log("Fortumo: payment request answered unpaid");
		}
	}
}
