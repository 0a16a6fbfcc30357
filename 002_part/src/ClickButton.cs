public class ClickButton : Button {
}
