// Stand-in for the in-app billing service (namespace UnityEngine.Purchasing): a plain replacement
// written from the game's callers, not the vendor's code. It answers unpaid: a purchase fails and no
// product has a receipt, unless a test marks the product paid in Store.Paid. Prices come from
// Store.Prices, the catalogue its caller fills (product id -> price text).
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing {
	public class ProductDefinition {
		public string id;
	}

	public class Product {
		public ProductDefinition definition;

		/// <summary>The catalogue's price text, "" when the catalogue has none.</summary>
		public string price {
			get { string p; return Store.Prices.TryGetValue (definition.id, out p) ? p : ""; }
		}

		public bool hasReceipt {
			get { return Store.Paid.Contains (definition.id); }
		}
	}

	public class PurchaseEventArgs {
		public Product purchasedProduct;
	}

	/// <summary>A connection to the store; Initialize connects at once.</summary>
	public class Store {
		/// <summary>Catalogue: product id -> price text. Filled by the caller (tests).</summary>
		public static readonly Dictionary<string, string> Prices = new Dictionary<string, string> ();
		/// <summary>Products the store reports as bought. Only a test adds to it.</summary>
		public static readonly HashSet<string> Paid = new HashSet<string> ();

		public static Store Initialize () {
			return new Store ();
		}

		public Product GetProduct (string id) {
			return new Product { definition = new ProductDefinition { id = id } };
		}

		/// <summary>Completes the purchase when the product is paid, otherwise fails it.</summary>
		public void Purchase (Product product, Action<PurchaseEventArgs> onPurchased, Action<Product> onFailed) {
			if (Paid.Contains (product.definition.id))
				onPurchased (new PurchaseEventArgs { purchasedProduct = product });
			else
				onFailed (product);
		}
	}
}
