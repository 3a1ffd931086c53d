using System;

namespace SynoTec.MiniProgram.Report
{
    /// <summary>
    /// The mini programs' quality reports: the report type of a popup mini program, and whether
    /// the reports go to the test environment.
    /// </summary>
    public class QualityReportHelper
    {
        public const string kPopupExtType = "popup";

        private static readonly Lazy<QualityReportHelper> lazyInstance = new Lazy<QualityReportHelper>(() => new QualityReportHelper());
        public static QualityReportHelper Instance => lazyInstance.Value;

        public bool bDevEnv { get; private set; }

        public void SetDevEnvironment(bool devEnv)
        {
            bDevEnv = devEnv;
        }
    }
}
