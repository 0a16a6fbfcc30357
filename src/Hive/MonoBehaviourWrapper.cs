namespace Hive
{
	using UnityEngine;

	/// <summary>
	/// Base of Hive's components.
	/// </summary>
	public abstract class MonoBehaviourWrapper : MonoBehaviour
	{
	}
}
