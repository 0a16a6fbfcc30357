/*
 * Native callback signature carrying a request id and a string message, JSON in the iOS purchases
 * bridge.
 */
namespace Hive
{
	internal delegate void StringResponseHandler(int reqestId, string message);
}
