using System;

[Serializable]
public abstract class AppProfileExtension
{
	/// <summary>
	/// False unless the extension may be switched off in the profile.
	/// </summary>
	public virtual bool CanDisable {
		get {
			return false;
		}
	}
}
