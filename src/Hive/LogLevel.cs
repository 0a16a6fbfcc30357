namespace Hive
{
	/// <summary>
	/// Off is 0; the native side counts the levels from there.
	/// </summary>
	public enum LogLevel
	{
		Off,
		Error,
		Warning,
		Info,
		Debug
	}
}
