public class IconButton : Button {
}
