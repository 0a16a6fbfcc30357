namespace Hive.GameCenter
{
	using System;
	using System.Runtime.InteropServices;

	public static class GameCenter
	{
		[DllImport("__Internal", EntryPoint = "hiveGameCenter_showAchievements")]
		private static extern void hiveGameCenter_showAchievements();

		/// <summary>
		/// The game's achievements, one for each AchievementType, in its order.
		/// </summary>
		private static readonly GcAchievement[] _achievements =
			Array.ConvertAll(Enum.GetNames(typeof(AchievementType)), name => new GcAchievement(name));

		public static GcAchievement[] Achievements
		{
			get {
				return _achievements;
			}
		}

		/// <summary>
		/// Shows the device's achievements list.
		/// </summary>
		public static void ShowAchievements()
		{
			hiveGameCenter_showAchievements();
		}
	}
}
