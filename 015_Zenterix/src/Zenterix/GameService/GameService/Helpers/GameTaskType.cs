/*
 * Game task steps numbered 1 to 7, from download start through install, launch and uninstall.
 */
namespace Zenterix.GameService.GameService.Helpers
{
    internal enum GameTaskType
    {
        StartDownloading = 1,
        StartInstalling = 2,
        InstallSuccess = 3,
        StartLaunching = 4,
        LaunchSuccess = 5,
        StartUninstalling = 6,
        UninstallSuccess = 7
    }
}
