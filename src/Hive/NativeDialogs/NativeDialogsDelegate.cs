/*
 * Alert button sets and results; Ok and Yes share value 1, so they compare equal.
 */
namespace Hive.NativeDialogs
{
	public enum AlertDialogButtons
	{
		Ok,
		OkCancal,
		YesNo,
		YesNoCancel
	}

	public enum AlertDialogResult
	{
		None,
		Ok = 1,
		Yes = 1,
		No = 2,
		Cancel = 3
	}

	public delegate void AlertDialogDelegate(AlertDialogResult result);
}
