public static class Units {
    /// <summary>
    /// Twelve a page on all level pages but the last, "soon" one.
    /// </summary>
    public const int LevelsTotal = 108;
    public const int CharactersTotal = 5;
    /// <summary>
    /// Gems for one key.
    /// </summary>
    public const int KeyPrice = 10;
    public const float ReferencePixelWidht = 640f;
    public const float ReferencePixelHeight = 960f;
}
