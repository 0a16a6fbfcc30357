namespace Hive
{
	using UnityEngine;

	public abstract class FoundationBase : MonoBehaviourWrapper
	{
		/// <summary>
		/// Finds or creates the named object holding T; the object is kept across scenes.
		/// </summary>
		public static T GetExtensionComponentInstance<T>(string name) where T : Component
		{
			GameObject holder = GameObject.Find(name);
			if (holder == null) {
				holder = new GameObject(name);
				DontDestroyOnLoad(holder);
			}
			T component = holder.GetComponent<T>();
			if (component == null) {
				component = holder.AddComponent<T>();
			}
			return component;
		}
	}
}
