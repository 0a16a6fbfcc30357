namespace Hive
{
	using System;

	/// <summary>
	/// Hive's root component. Its extensions (ads, store) may be used only once it is started.
	/// </summary>
	public sealed class HiveFoundation : FoundationBase
	{
		private static string UNIQUE_NAME = "HiveFoundation";

		private static HiveFoundation _instance;

		/// <summary>
		/// Calling this again is harmless.
		/// </summary>
		public static void Start()
		{
			if (_instance == null) {
				_instance = GetExtensionComponentInstance<HiveFoundation>(UNIQUE_NAME);
			}
		}

		public static void AssertStarted()
		{
			if (_instance == null) {
				throw new InvalidOperationException("HiveFoundation must be started first");
			}
		}
	}
}
