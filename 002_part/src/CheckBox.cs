public class CheckBox : ToogleButton {
}
