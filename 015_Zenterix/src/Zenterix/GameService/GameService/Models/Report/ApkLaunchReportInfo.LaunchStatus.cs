namespace Zenterix.GameService.GameService.Models.Report;

internal partial class ApkLaunchReportInfo
{
    /// <summary>
    /// The lifecycle report's status: the launch passes 1, the monitor then Run (heartbeat) and Exit.
    /// </summary>
    public enum LaunchStatusEnum
    {
        Launch = 1,
        Run = 2,
        Exit = 3,
    }
}
