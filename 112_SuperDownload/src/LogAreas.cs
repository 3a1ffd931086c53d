namespace SuperDownload
{
    /// <summary>
    /// Log areas; each area is written to its own file.
    /// </summary>
    internal static class LogAreas
    {
        public const string SuperDownload = "SuperDownload";
    }
}
