namespace Hive.InAppPurchases
{
	/// <summary>
	/// A store product; its price fields are filled in place when the store's details arrive.
	/// </summary>
	public class InAppProduct
	{
		public InAppProduct(string identifier)
		{
			Identifier = identifier;
		}

		public string Identifier { get; private set; }
		public InAppProductState State { get; set; }
		public float Price { get; set; }
		public string FormattedPrice { get; set; }
		public string CurrencyCode { get; set; }
		public string CurrencySymbol { get; set; }
	}
}
