namespace Hive
{
	using System.Runtime.InteropServices;

	public static class LocalNotifications
	{
		[DllImport("__Internal", EntryPoint = "hiveLocalNotifications_requestPermissions")]
		private static extern void hiveLocalNotifications_requestPermissions();

		/// <summary>
		/// Asks the device to let the game post local notifications.
		/// </summary>
		public static void RequestPermissions()
		{
			hiveLocalNotifications_requestPermissions();
		}
	}
}
