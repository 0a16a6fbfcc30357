/// <summary>
/// Subclasses Button without adding or overriding any member.
/// </summary>
public class IconButton : Button {
}
