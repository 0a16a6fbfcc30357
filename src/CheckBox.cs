/// <summary>
/// A ToogleButton with nothing added; all its behaviour comes from that base.
/// </summary>
public class CheckBox : ToogleButton {
}
