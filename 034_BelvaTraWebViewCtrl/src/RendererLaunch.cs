using System;
using System.Diagnostics;
using Zenterix.IPC.WebView.Args;
using Zenterix.IPC.WebView.Jce;
using OffScreenLaunchArgs = EvneVik.WebView.Args.LaunchArgs;

namespace BelvaTra.WebViewCtrl
{
    /// <summary>
    /// The renderer program a proxy starts, with its one argument (a serialized LaunchArgs): a windowed
    /// view runs Zenterix.WebView.exe on the pipe "&lt;guid&gt;_pipe"; an off-screen view runs
    /// BelvaTra.WebView.exe, which names its pipe and frame memory after LaunchGuid.
    /// </summary>
    public static class RendererLaunch
    {
        public static ProcessStartInfo StartInfo(bool enableOffScreen, string guid, string url, IntPtr parentWindow, int width, int height, string useragent, string inspectorPath)
        {
            string args = enableOffScreen
                ? JceSerializer.ToString(new OffScreenLaunchArgs()
                {
                    Url = url, ParentWindow = parentWindow, Width = width, Height = height, UserAgent = useragent, InspectorPath = inspectorPath,
                    EnableOffScreen = true, LaunchGuid = guid, MainProcessId = Process.GetCurrentProcess().Id
                })
                : JceSerializer.ToString(new LaunchArgs()
                {
                    Url = url, ParentWindow = parentWindow, Width = width, Height = height, UserAgent = useragent, InspectorPath = inspectorPath,
                    PipeName = guid + "_pipe"
                });
            return new ProcessStartInfo(enableOffScreen ? "BelvaTra.WebView.exe" : "Zenterix.WebView.exe", args) { UseShellExecute = false, CreateNoWindow = true };
        }
    }
}
