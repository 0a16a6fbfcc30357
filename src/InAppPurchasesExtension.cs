/*
 * A serializable AppProfileExtension carrying two receipt-verifier switches.
 */
using System;

[Serializable]
public sealed class InAppPurchasesExtension : AppProfileExtension
{
	public bool EnableLocalReceiptVerifier;
	public bool EnableItunesReceiptVerifier;
}
