/*
 * Command codes for engine and game requests. GameCommandTypeEnum uses 0 for Auto and 8 for
 * AutoNoPause, while GameCommandEnum uses 0 for GetGame.
 */
namespace Zenterix.GameService.GameService.Models.Requests
{
    internal enum EngineCommandTypeEnum
    {
        UpdateEngine = 1,
    }

    internal enum GameCommandTypeEnum
    {
        Auto = 0,
        LaunchGame = 1,
        DownloadGame = 2,
        PauseDownloadingGame = 3,
        InstallGame = 4,
        UninstallGame = 5,
        DeleteDownloadedGame = 6,
        CancelDownloadingGame = 7,
        AutoNoPause = 8,
    }
}
