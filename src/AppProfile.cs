using System;

/// <summary>
/// The app's settings for Hive's extensions.
/// </summary>
[Serializable]
public sealed class AppProfile
{
	private static readonly AppProfile _instance = new AppProfile();

	public static AppProfile Instance {
		get {
			return _instance;
		}
	}

	public InAppPurchasesExtension InAppPurchases = new InAppPurchasesExtension();
}
