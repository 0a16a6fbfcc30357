/*
 * Routes the game's store calls through static methods to one store component, which is created as
 * InAppPurchases_iOS under the object HiveInAppPurchases the first time Instance is read. That
 * creation needs HiveFoundation to be started. Start must succeed before the request, purchase and
 * restore calls reach the component; until then Refused hands their callback an
 * InvalidOperationException result code. RequestProductsData also records each requested product
 * in a shared static list before the platform implementation fetches the details.
 */
namespace Hive.InAppPurchases
{
	using System;
	using UnityEngine;

	/// <summary>
	/// Static facade over the platform's store component, created on first use. Calls that need
	/// the store answer InvalidOperationException at once before Start.
	/// </summary>
	public abstract class InAppPurchases : MonoBehaviourWrapper
	{
		#region Fields and Properties

		private static string UNIQUE_NAME = "HiveInAppPurchases";

		protected static InAppPurchases _instance;
		/// <summary>
		/// Set only once StartImpl returns without throwing, so after a failed Start a later call
		/// to Start tries again.
		/// </summary>
		private static bool _started;
		private static InAppProductList _products = new InAppProductList();

		private static InAppPurchases Instance
		{
			get {
				if (_instance == null)
				{
					// Throws before HiveFoundation.Start, so Supported, LogLevel and
					// CanMakePayment throw then; Start catches this.
					HiveFoundation.AssertStarted();
					_instance = FoundationBase.GetExtensionComponentInstance<InAppPurchases_iOS>(UNIQUE_NAME);
				}
				return _instance;
			}
		}

		public static bool Supported
		{
			get {
				return Instance.SupportedImpl;
			}
		}

		public static LogLevel LogLevel
		{
			get {
				return Instance.LogLevelImpl;
			}
			set {
				Instance.LogLevelImpl = value;
			}
		}

		public static bool CanMakePayment
		{
			get {
				return Instance.CanMakePaymentImpl;
			}
		}

		/// <summary>
		/// Every product whose details were requested.
		/// </summary>
		public static InAppProductList Products
		{
			get {
				return _products;
			}
		}

		protected abstract LogLevel LogLevelImpl { get; set; }

		protected abstract bool SupportedImpl { get; }

		protected abstract bool CanMakePaymentImpl { get; }
		#endregion

		#region Templates
		public static void Start()
		{
			if (_started) {
				return;
			}
			try {
				Instance.StartImpl();
				_started = true;
			} catch (Exception ex)
			{
				// A failing start is logged, not thrown, and the request, purchase and restore
				// calls are refused afterwards.
				Debug.LogException(ex);
			}
		}

		/// <summary>
		/// Updates the products' prices in place when the details arrive.
		/// </summary>
		public static void RequestProductsData(InAppProduct[] products, InAppEventHandler callback)
		{
			if (Refused(callback)) {
				return;
			}
			string[] productIds = new string[products.Length];
			for (int i = 0; i < products.Length; ++i) {
				productIds[i] = products[i].Identifier;
				// Identifiers already listed are skipped, so a repeated request keeps one entry
				// for each.
				if (_products.Find(productIds[i]) == null) {
					_products.Add(products[i]);
				}
			}
			Instance.RequestProductsDataImpl(products, productIds, callback);
		}

		public static void PurchaseProduct(InAppProduct product, InAppEventHandler callback)
		{
			if (!Refused(callback)) {
				Instance.PurchaseProductImpl(product, callback);
			}
		}

		public static void RestorePurchases(InAppEventHandler callback)
		{
			if (!Refused(callback)) {
				Instance.RestorePurchasesImpl(callback);
			}
		}
		#endregion

		#region Methods and Events
		protected abstract void StartImpl();

		protected abstract void RequestProductsDataImpl(InAppProduct[] products, string[] productIds,
			InAppEventHandler callback);

		protected abstract void PurchaseProductImpl(InAppProduct product, InAppEventHandler callback);

		protected abstract void RestorePurchasesImpl(InAppEventHandler callback);

		private static bool Refused(InAppEventHandler callback)
		{
			if (_started) {
				return false;
			}
			if (callback != null) {
				// The callback runs at once with no products; a null callback means the call is
				// dropped silently.
				callback(null, new InAppEventArgs(InAppResultCodes.InvalidOperationException, null));
			}
			return true;
		}
		#endregion
	}
}
