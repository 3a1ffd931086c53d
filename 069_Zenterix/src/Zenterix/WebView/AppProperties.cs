namespace Zenterix.WebView
{
    internal static class AppProperties
    {
        /// <summary>
        /// The client's log repository, which its other processes (DaldeVio, SolteRen) log to as well.
        /// </summary>
        public const string ApplicationName = "ZenterixPCLive";
    }
}
