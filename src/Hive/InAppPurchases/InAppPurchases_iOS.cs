/*
 * Bridges in-app purchases to native iOS functions. Each request method calls a native entry point
 * that returns a request id, then stores the caller's callback and products under that id. Later a
 * static native callback parses the JSON reply, looks the id up and removes it, translates the
 * native result code, and invokes the stored callback with InAppPurchases._instance as sender. A
 * negative id from the native side is reported at once as BadRequestException, and nothing is
 * stored.
 */
namespace Hive.InAppPurchases
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using Hive.Json;
	using AOT;

	/// <summary>
	/// Supported always returns true; log level and payment ability are read straight from native
	/// functions.
	/// </summary>
	internal sealed class InAppPurchases_iOS : InAppPurchases
	{
		/// <summary>
		/// State for a pending native call, keyed in _requests by the id the native function
		/// returned; Products stays null for restore requests.
		/// </summary>
		private class Request
		{
			public int RequestId;
			public InAppProduct[] Products;
			public InAppEventHandler callback;
		}

		private const string JSON_KEY_RESULT_CODE = "resultCode";
		private const string JSON_KEY_REQUEST_ID = "requestId";
		private const string JSON_KEY_DATA = "data";
		private const string JSON_KEY_PRODUCT_ID = "productId";
		private const string JSON_KEY_PRICE = "price";
		private const string JSON_KEY_FORMATTED_PRICE = "formattedPrice";
		private const string JSON_KEY_CURRENCY_CODE = "curCode";
		private const string JSON_KEY_CURRENCY_SYMBOL = "curSymb";
		private const string JSON_KEY_RECEIPT = "receipt";

		/// <summary>
		/// Native result numbers as they arrive in the resultCode JSON field; GetResultCode maps
		/// them to InAppResultCodes.
		/// </summary>
		private const int IapResultCode_None = 0;
		private const int IapResultCode_OK = 1;                // Product purchase succeed
		private const int IapResultCode_Cancelled = 2;         // Purchase was cancelled by user
		private const int IapResultCode_Failed = 3;            // Purchase has failed
		private const int IapResultCode_ServiceUnavailable = 4; // The device can not use the any action 
		private const int IapResultCode_ItemUnavailable = 5;   // Store doesn't support requested product
		private const int IapResultCode_ItemAlreadyOwned = 6;  // Unable to buy item, user already owns it
		private const int IapResultCode_InvalidPayment = 7;    // Failed to use the payment in the queue.
		private const int IapResultCode_InvalidClient = 8;
		private const int IapResultCode_VerificationFailed = 9; // Verification is failed
		private const int IapResultCode_UnknownException = 100; // An error which is not specified above has occurred
		private const int IapResultCode_InvalidOperationException = 101; // Invalid operation
		private const int IapResultCode_BadRequestException = 102; // An input parameter is invalid

		/// <summary>
		/// Requests awaiting a native reply. An entry is added when a native call returns a
		/// non-negative id and is removed by ParseResponse when its reply arrives, so unanswered
		/// requests remain here.
		/// </summary>
		private static Dictionary<int, Request> _requests =
			new Dictionary<int, Request>();

		/// <summary>
		/// Static readonly fields hold the delegates passed to native code, keeping them from being
		/// garbage collected while a reply is pending.
		/// </summary>
		private static readonly StringResponseHandler _productsDetailsHandler = OnProductsDetailsReceived;
		private static readonly StringResponseHandler _purchaseProductHandler = OnPurchaseProductResult;
		private static readonly StringResponseHandler _restorePurchasesHandler = OnRestorePurchasesResult;

		#region DllImports

		[DllImport("__Internal", EntryPoint = "hiveInAppPurchases_getLogLevel")]
		private static extern int hiveInAppPurchases_getLogLevel();
		[DllImport("__Internal", EntryPoint = "hiveInAppPurchases_setLogLevel")]
		private static extern void hiveInAppPurchases_setLogLevel(int level);

		[DllImport("__Internal", EntryPoint = "hiveInAppPurchases_getEnableLocalReceiptVerifier")]
		private static extern bool hiveInAppPurchases_getEnableLocalReceiptVerifier();
		[DllImport("__Internal", EntryPoint = "hiveInAppPurchases_setEnableLocalReceiptVerifier")]
		private static extern void hiveInAppPurchases_setEnableLocalReceiptVerifier(bool value);

		[DllImport("__Internal", EntryPoint = "hiveInAppPurchases_getEnableItunesReceiptVerifier")]
		private static extern bool hiveInAppPurchases_getEnableItunesReceiptVerifier();
		[DllImport("__Internal", EntryPoint = "hiveInAppPurchases_setEnableItunesReceiptVerifier")]
		private static extern void hiveInAppPurchases_setEnableItunesReceiptVerifier(bool value);

		[DllImport("__Internal", EntryPoint = "hiveInAppPurchases_canMakePayment")]
		private static extern bool hiveInAppPurchases_canMakePayment();
		[DllImport("__Internal", EntryPoint = "hiveInAppPurchases_requestProductsDataByIds")]
		private static extern int hiveInAppPurchases_requestProductsDataByIds(string[] ids,
			int count, StringResponseHandler callback);
		[DllImport("__Internal", EntryPoint = "hiveInAppPurchases_purchaseProduct")]
		private static extern int hiveInAppPurchases_purchaseProduct(
			string productId, int quantity, StringResponseHandler callback);
		[DllImport("__Internal", EntryPoint = "hiveInAppPurchases_restorePurchases")]
		private static extern int hiveInAppPurchases_restorePurchases(StringResponseHandler callback);
		#endregion

		/// <summary>
		/// Codes without a case, including 0, 100 and any unknown number, become UnknownException,
		/// and 7 and 8 both become Failed; for example, 9 gives VerificationFailed.
		/// </summary>
		private static InAppResultCodes GetResultCode(int nativeCode)
		{
			switch (nativeCode)
			{
			case IapResultCode_OK: return InAppResultCodes.Ok;
			case IapResultCode_Cancelled: return InAppResultCodes.Cancelled;
			case IapResultCode_Failed: return InAppResultCodes.Failed;
			case IapResultCode_ServiceUnavailable: return InAppResultCodes.ServiceUnavailabe;
			case IapResultCode_ItemUnavailable: return InAppResultCodes.ItemUnavailable;
			case IapResultCode_ItemAlreadyOwned: return InAppResultCodes.ItemAlreadyOwned;
			case IapResultCode_InvalidPayment: return InAppResultCodes.Failed;
			case IapResultCode_InvalidClient: return InAppResultCodes.Failed;
			case IapResultCode_VerificationFailed: return InAppResultCodes.VerificationFailed;
			case IapResultCode_InvalidOperationException: return InAppResultCodes.InvalidOperationException;
			case IapResultCode_BadRequestException: return InAppResultCodes.BadRequestException;
			}
			return InAppResultCodes.UnknownException;
		}

		private static InAppEventArgs CreateEventArgs(JsonNode json)
		{
			// A missing resultCode defaults to -1, which GetResultCode turns into
			// UnknownException.
			InAppResultCodes resultCode = GetResultCode(json.OptInt32(JSON_KEY_RESULT_CODE, -1));
			return new InAppEventArgs(resultCode, null);
		}

		/// <summary>
		/// Returns false for a null or empty message, a negative or absent requestId, or an id that
		/// is not pending. On a match it removes the entry, so each request gets at most one
		/// callback and a repeated reply is ignored.
		/// </summary>
		private static bool ParseResponse(string msg, out JsonNode json, out Request req)
		{
			req = null;
			json = null;
			if (string.IsNullOrEmpty(msg)) {
				return false;
			}
			json = JsonNode.ParseJsonString(msg);
			int requestId = json.OptInt32(JSON_KEY_REQUEST_ID, -1);
			if (requestId >= 0 &&
				_requests.TryGetValue(requestId, out req)) {
				_requests.Remove(requestId);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Dictionary.Add throws ArgumentException if the native side returns an id that is still
		/// pending.
		/// </summary>
		private Request AddRequest(int reqId, InAppEventHandler callback)
		{
			Request req = new Request();
			req.RequestId = reqId;
			req.callback = callback;
			_requests.Add(reqId, req);
			return req;
		}

		public InAppPurchases_iOS()
		{
		}

		#region Teplates

		protected override bool SupportedImpl {
			get {
				return true;
			}
		}

		protected override LogLevel LogLevelImpl {
			get {
				return (LogLevel)hiveInAppPurchases_getLogLevel();
			}
			set {
				hiveInAppPurchases_setLogLevel((int)value);
			}
		}

		protected override bool CanMakePaymentImpl {
			get {
				return hiveInAppPurchases_canMakePayment();
			}
		}

		/// <summary>
		/// Copies the two receipt verifier switches from the app profile's InAppPurchases settings
		/// to the native layer.
		/// </summary>
		protected override void StartImpl ()
		{
			InAppPurchasesExtension extension = AppProfile.Instance.InAppPurchases;
			hiveInAppPurchases_setEnableLocalReceiptVerifier(extension.EnableLocalReceiptVerifier);
			hiveInAppPurchases_setEnableItunesReceiptVerifier(extension.EnableItunesReceiptVerifier);
		}

		/// <summary>
		/// products travels with the request so the reply can update those same objects; only
		/// productIds is sent to native code.
		/// </summary>
		protected override void RequestProductsDataImpl(InAppProduct[] products, string[] productIds,
			InAppEventHandler callback)
		{
			int reqId = hiveInAppPurchases_requestProductsDataByIds(productIds,
			                                                        productIds.Length,
			                                                        _productsDetailsHandler);
			if (reqId < 0) {
				if (callback != null) {
					callback(this, new InAppEventArgs(InAppResultCodes.BadRequestException, null));
				}
			} else {
				Request req = AddRequest(reqId, callback);
				req.Products = products;
			}
		}

		/// <summary>
		/// Always requests quantity 1 and keeps the product so the reply's event args carry it.
		/// </summary>
		protected override void PurchaseProductImpl(InAppProduct product,
			InAppEventHandler callback)
		{
			int reqId = hiveInAppPurchases_purchaseProduct(product.Identifier, 1,
				_purchaseProductHandler);
			if (reqId < 0) {
				if (callback != null) {
					callback(this, new InAppEventArgs(InAppResultCodes.BadRequestException, null));
				}
			} else {
				Request req = AddRequest(reqId, callback);
				req.Products = new InAppProduct[] { product };
			}
		}

		/// <summary>
		/// No products are stored here; the reply builds its list from the returned ids.
		/// </summary>
		protected override void RestorePurchasesImpl(InAppEventHandler callback)
		{
			int reqId = hiveInAppPurchases_restorePurchases(_restorePurchasesHandler);
			if (reqId < 0) {
				if (callback != null) {
					callback(this, new InAppEventArgs(InAppResultCodes.BadRequestException, null));
				}
			} else {
				AddRequest(reqId, callback);
			}
		}
		#endregion

		#region Native Callbacks

		/// <summary>
		/// MonoPInvokeCallback marks this static method as callable from native code under AOT
		/// compilation. The reqId argument is not read; the request is matched through requestId
		/// inside msg.
		/// </summary>
		[MonoPInvokeCallback(typeof(StringResponseHandler))]
		private static void OnProductsDetailsReceived(int reqId, string msg)
		{
			JsonNode json;
			Request req;
			if (!ParseResponse(msg, out json, out req)) {
				return;
			}

			InAppEventArgs eventArgs = InAppPurchases_iOS.CreateEventArgs (json);
			eventArgs.Products = req.Products;
			// Only successful replies update prices. Each data entry is matched by productId to a
			// requested product, and entries with no match are skipped.
			if (eventArgs.Succeeded) {
				JsonArray data = json.OptArray(JSON_KEY_DATA);
				if (data != null) {
					for (int i = 0; i < data.Count; ++i) {
						json = data[i];
						InAppProduct product = eventArgs.FindProduct(json.OptString(JSON_KEY_PRODUCT_ID));
						if (product == null) {
							continue;
						}
						// Marks the product as refreshed from the store; the price is read as a
						// float.
						product.State = InAppProductState.Updated;
						product.FormattedPrice = json.OptString(JSON_KEY_FORMATTED_PRICE);
						product.CurrencyCode = json.OptString(JSON_KEY_CURRENCY_CODE);
						product.CurrencySymbol = json.OptString(JSON_KEY_CURRENCY_SYMBOL);
						product.Price = json.OptSingle(JSON_KEY_PRICE);
					}
				}
			}
			// The callback runs on failure too, carrying the result code and the requested
			// products.
			if (req.callback != null) {
				req.callback(InAppPurchases._instance, eventArgs);
			}
		}

		[MonoPInvokeCallback(typeof(StringResponseHandler))]
		private static void OnPurchaseProductResult(int reqId, string msg)
		{
			JsonNode json;
			Request req;
			if (!ParseResponse(msg, out json, out req))
			{
				return;
			}

			InAppEventArgs eventArgs = InAppPurchases_iOS.CreateEventArgs (json);
			eventArgs.Products = req.Products;
			if (eventArgs.Succeeded) {
				// On success, data is an object whose receipt string is copied to the event args.
				JsonObject data = json.OptObject(JSON_KEY_DATA);
				if (data != null) {
					eventArgs.Receipt = data.OptString(JSON_KEY_RECEIPT);
				}
			}
			if (req.callback != null) {
				req.callback(InAppPurchases._instance, eventArgs);
			}
		}

		[MonoPInvokeCallback(typeof(StringResponseHandler))]
		private static void OnRestorePurchasesResult(int reqId, string msg)
		{
			JsonNode json;
			Request req;
			if (!ParseResponse(msg, out json, out req))
			{
				return;
			}

			InAppEventArgs eventArgs = InAppPurchases_iOS.CreateEventArgs(json);
			// Data is an array of product id strings, each looked up in the global
			// InAppPurchases.Products catalog; ids not found are dropped. Products is assigned
			// only when the reply succeeded and carried data.
			if (eventArgs.Succeeded) {
				JsonArray data = json.OptArray(JSON_KEY_DATA);
				if (data != null) {
					List<InAppProduct> products =
						new List<InAppProduct>(data.Count);
					for (int i = 0; i < data.Count; ++i) {
						InAppProduct product = InAppPurchases.Products.Find(data[i].AsString);
						if (product != null) {
							products.Add(product);
						}
					}
					eventArgs.Products = products.ToArray();
				}
			}
			if (req.callback != null) {
				req.callback(InAppPurchases._instance, eventArgs);
			}
		}
		#endregion
	}
}
