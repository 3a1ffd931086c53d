namespace SynoTec.MiniProgram.Report
{
    /// <summary>
    /// The load steps of a mini program that its view model reports. The report keys the servers
    /// expect are not in the code; each step is named by itself.
    /// </summary>
    public static class QualityConst
    {
        public const string kEventKeyExtLoadStart = "ExtLoadStart";
        public const string kEventKeyExtLoadSuccess = "ExtLoadSuccess";
        public const string kEventKeyExtLoadCefProcessStart = "ExtLoadCefProcessStart";
        public const string kEventKeyExtLoadCefProcessSuccess = "ExtLoadCefProcessSuccess";
        public const string kEventKeyExtLoadCefProcessFail = "ExtLoadCefProcessFail";
        public const string kEventKeyExtLoadPageLoadSuccess = "ExtLoadPageLoadSuccess";
        public const string kEventKeyExtLoadPageLoadFail = "ExtLoadPageLoadFail";
    }
}
