/*
 * An EventArgs type in Hive.GameCenter that adds no data.
 */
namespace Hive.GameCenter
{
	using System;

	public class GameCenterEventArgs : EventArgs
	{
	}
}
