namespace Hive.InAppPurchases
{
	using System.Collections.Generic;

	public sealed class InAppProductList : List<InAppProduct>
	{
		/// <summary>
		/// The product with that identifier, or null.
		/// </summary>
		public InAppProduct Find(string identifier)
		{
			return Find(product => product.Identifier == identifier);
		}
	}
}
