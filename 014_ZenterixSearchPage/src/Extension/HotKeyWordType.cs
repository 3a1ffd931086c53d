namespace Zenterix.SearchPage.Extension
{
    /// <summary>
    /// iWordType of a hot word: what a click on it opens (the values the main client's search
    /// list acts on).
    /// </summary>
    public enum HotKeyWordType
    {
        ANCHOR = 1,
        GAME = 2
    }
}
