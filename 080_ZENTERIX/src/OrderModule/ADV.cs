namespace Zenterix.OrderModule
{
    /// <summary>
    /// Names of the short-play ad log entries; a value is passed to LogHelper.AdvLogError.
    /// </summary>
    internal static class ADV
    {
        public enum EShowText
        {
            EShowNone = 0,
            EShowLinkErr = 1
        }
    }
}
