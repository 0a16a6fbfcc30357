/// <summary>
/// A Button with nothing added: it raises OnPressed on a tap and is greyed while disabled.
/// </summary>
public class ClickButton : Button {
}
