/*
 * Product freshness, product kind and purchase result codes, plus the handler that receives
 * purchase event args.
 */
namespace Hive.InAppPurchases
{
	/// <summary>
	/// The iOS products-details reply sets State to Updated once store details arrive for a
	/// product.
	/// </summary>
	public enum InAppProductState
	{
		OutOfDate,
		Updated
	}

	public enum InAppProductType
	{
		Undefined,
		Consumable,
		NonConsumable
	}

	public enum InAppResultCodes
	{
		None,
		Ok,
		Cancelled,
		Failed,
		NotSupported,
		ServiceUnavailabe,
		ItemUnavailable,
		ItemAlreadyOwned,
		VerificationFailed,
		CannotMakePayment,
		// exceptions
		UnknownException,
		InvalidOperationException,
		BadRequestException
	}

	public delegate void InAppEventHandler
		(object sender, InAppEventArgs args);
}
