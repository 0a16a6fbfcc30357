namespace Hive.GameCenter
{
	using UnityEngine;

	public class GcAchievement
	{
		public GcAchievement(string identifier)
		{
			Identifier = identifier;
		}

		public string Identifier { get; private set; }

		/// <summary>
		/// As saved locally, under "Achievement." and the identifier.
		/// </summary>
		public bool Gained
		{
			get {
				return PlayerPrefs.GetInt("Achievement." + Identifier) != 0;
			}
		}
	}
}
