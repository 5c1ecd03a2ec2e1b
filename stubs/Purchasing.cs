// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that holds the configured products and
// answers unpaid, so a purchase ends in OnPurchaseFailed; only a test's own call sets it to paid.
// Restoring restores nothing. No billing service is reached.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum PurchaseProcessingResult { Complete }
	public enum InitializationFailureReason { PurchasingUnavailable }
	public enum PurchaseFailureReason { PaymentDeclined }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>();
	}

	public interface IAppleExtensions
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public class ProductDefinition
	{
		public string id;
		public string storeSpecificId;
	}

	public class Product
	{
		public ProductDefinition definition;
		public bool availableToPurchase = true;
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();

		public Product WithID(string id)
		{
			return all.Find(product => product.definition.id == id);
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	// Store-specific product IDs, each with the store it is for.
	public class IDs : Dictionary<string, string>
	{
	}

	public static class GooglePlay
	{
		public const string Name = "GooglePlay";
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly ProductCollection products = new ProductCollection();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			// Takes the first store-specific ID whatever store it is for, where Unity IAP uses the
			// ID for the store in use.
			var definition = new ProductDefinition { id = id, storeSpecificId = storeIDs.Keys.FirstOrDefault() ?? id };
			products.all.Add(new Product { definition = definition });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		internal static bool paid;

		/// <summary>
		/// Calls OnInitialized before returning, where Unity IAP reports initialization later and
		/// asynchronously.
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store { listener = listener, products = builder.products };
			listener.OnInitialized(store, store);
		}

		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			public IStoreListener listener;
			public ProductCollection products { get; set; }

			public void InitiatePurchase(Product product)
			{
				// Calls the listener back before returning, where Unity IAP reports the purchase
				// result later.
				if (paid)
					listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
				else
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}

			public T GetExtension<T>()
			{
				return (T)(object)this;
			}

			public void RestoreTransactions(Action<bool> callback)
			{
				callback(true);
			}
		}
	}
}
