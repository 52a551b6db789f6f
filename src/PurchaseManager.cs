using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// The game's store front: the non-consumable packs by index, their prices and receipts.
/// </summary>
public class PurchaseManager : MonoBehaviour {
	private static readonly string[] products = { "onlyads2", "bundle2", "superbundle2" };
	private static Store store;

	/// <summary>
	/// Raised with the purchase once the store completes it.
	/// </summary>
	public static event Action<PurchaseEventArgs> OnPurchaseNonConsumable;

	void Awake () {
		store = Store.Initialize ();
	}

	public bool IsInitialized () {
		return store != null;
	}

	/// <summary>
	/// Writes the product's price into the text once the store is ready.
	/// </summary>
	public IEnumerator getPrice (string id, Text text) {
		while (!IsInitialized ())
			yield return null;
		text.text = store.GetProduct (id).price;
	}

	public void BuyNonConsumable (int index) {
		store.Purchase (store.GetProduct (products [index]), OnPurchased, OnFailed);
	}

	void OnPurchased (PurchaseEventArgs args) {
		if (OnPurchaseNonConsumable != null)
			OnPurchaseNonConsumable (args);
	}

	void OnFailed (Product product) {
		Debug.Log ("Purchase failed: " + product.definition.id);
	}

	/// <summary>
	/// True when the store reports a receipt for the product.
	/// </summary>
	public static bool CheckBuyState (string id) {
		return store != null && store.GetProduct (id).hasReceipt;
	}
}
