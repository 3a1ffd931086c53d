/*
 * Records one mobile-game launch. Its session id joins the monitor's session id, the launch time
 * to the second and NewGetStringMD5 of a fresh GUID. The local launch and heartbeat times are both
 * set at construction.
 */
using System;
using BelvaTra.Tools;
using Zenterix.GameService.GameService.Helpers;

namespace Zenterix.GameService.GameService.Models.Report;

internal partial class ApkLaunchReportInfo
{
    public string SessionId { get; }
    public DateTime LaunchTime { get; }
    public DateTime LastHeartBeat { get; set; }

    public ApkLaunchReportInfo()
    {
        SessionId = $"{MobileGameLifecycleMonitor.Instance.SessionId}_{DateTime.Now:yyyyMMddHHmmss}_{Guid.NewGuid().ToString().NewGetStringMD5()}";
        LaunchTime = DateTime.Now;
        LastHeartBeat = DateTime.Now;
    }
}
