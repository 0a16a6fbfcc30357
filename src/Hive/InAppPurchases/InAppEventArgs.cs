/*
 * Carries the outcome of a store call to its InAppEventHandler: Succeeded is true only for the Ok
 * result code, and Products may be null.
 */
namespace Hive.InAppPurchases
{
	using System;

	public class InAppEventArgs : EventArgs
	{
		public InAppEventArgs(InAppResultCodes resultCode, InAppProduct[] products)
		{
			ResultCode = resultCode;
			Products = products;
		}

		public InAppResultCodes ResultCode { get; private set; }

		public bool Succeeded
		{
			get {
				return ResultCode == InAppResultCodes.Ok;
			}
		}

		public InAppProduct[] Products { get; set; }

		/// <summary>
		/// Set on a successful purchase.
		/// </summary>
		public string Receipt { get; set; }

		public InAppProduct FindProduct(string identifier)
		{
			// Returns null both when no products came and when none has that identifier.
			return Products == null ? null : Array.Find(Products, product => product.Identifier == identifier);
		}
	}
}
