/// <summary>
/// Switched on from the options' hidden developer mode.
/// </summary>
public class DeveloperTools {
    private static readonly DeveloperTools _instance = new DeveloperTools();

    public bool activated;

    public static DeveloperTools Instanse {
        get {
            return _instance;
        }
    }
}
