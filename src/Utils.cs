public static class Utils {
    /// <summary>
    /// Minutes and seconds, e.g. 75 gives "1 : 15", or "1:15" unspaced.
    /// </summary>
    public static string SecondsToTime(int seconds, bool spaced) {
        return string.Format(spaced ? "{0} : {1:00}" : "{0}:{1:00}", seconds / 60, seconds % 60);
    }
}
