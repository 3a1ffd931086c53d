/*
 * Creates and removes desktop shortcuts that relaunch a game through the client's own executable,
 * with a game-launch action in the shortcut's arguments. CreateDesktopShortcut runs in the
 * background. It checks its input and preconditions, downloads the game's icon and renders it into
 * a rounded .ico under the game-center config directory, then writes a .lnk to the desktop.
 * ShortCutExist treats a shortcut as this app's only if its arguments contain that launch action,
 * and both creation and deletion go through it. The .lnk name comes from showName and the .ico
 * name from gameUniqueId, so both calls need the same pair for one game.
 */
using BelvaTra.MsgBox;
using BelvaTra.Tools;
using BelvaTra.UI;
using System;
using System.IO;
using System.Threading.Tasks;
using BelvaTra;

namespace Zenterix.GameService.GameService.Helpers;

internal class DesktopShortcutHelper
{
    /// <summary>
    /// Returns at once and does the work on the thread pool. Every failure, including the argument
    /// checks, is thrown inside the task and only logged, so the caller never learns whether a
    /// shortcut was made. gameId is not checked and goes straight into the launch arguments.
    /// </summary>
    public static void CreateDesktopShortcut(string gameUniqueId, string showName, string iconUrl, string gameId)
    {
        _ = Task.Run(async () =>
        {
            try
            {
                //1.检查参数
                if (string.IsNullOrEmpty(gameUniqueId))
                {
                    throw new ArgumentException("gameUniqueId is null or empty");
                }
                if (string.IsNullOrEmpty(showName))
                {
                    throw new ArgumentException("showName is null or empty");
                }
                if (string.IsNullOrEmpty(iconUrl))
                {
                    throw new ArgumentException("iconUrl is null or empty");
                }
                // With the user's shortcut switch off, nothing is created.
                if (!GameServiceVM.Instance.DesktopShortcutSwitch)
                {
                    throw new Exception("DesktopShortcutSwitch is off");
                }
                //如果已存在属于本应用游戏的快捷方式，就不再创建
                if (ShortCutExist(showName))
                {
                    throw new Exception($"{showName} ShortCut Already Exist");
                }
                string installPath = FXService.GetInstallDir();
                if (string.IsNullOrEmpty(installPath))
                {
                    throw new Exception("installPath is null");
                }
                // The shortcut targets zenterix.exe in the install directory, and nothing is
                // created if that file is missing.
                string exePath = Path.Combine(installPath, "zenterix.exe");
                if (!File.Exists(exePath))
                {
                    throw new Exception("exePath is not exist");
                }

                //2.下载游戏图片
                var source = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo
                {
                    BusinessName = "CreateSimulatorDesktopShortcut",
                    Url = iconUrl
                });
                if (source == null)
                {
                    throw new Exception("download image fail");
                }
                // The icon is stored in the config directory under gameUniqueId, which is where
                // DeleteDesktopShortcut looks for it.
                string gameCenterConfigDir = GameCenterConfigHelper.GetGameCenterConfigDir();
                if (!Directory.Exists(gameCenterConfigDir))
                {
                    Directory.CreateDirectory(gameCenterConfigDir);
                }
                string savePath = Path.Combine(gameCenterConfigDir, $"{gameUniqueId}.ico");
                // An old icon from an earlier run is removed first. If that delete fails, the
                // failure is only logged and Build then writes to the same path.
                if (File.Exists(savePath))
                {
                    try
                    {
                        File.Delete(savePath);
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError($"{savePath} Delete Fail, Exception: {e.Message}");
                    }
                }
                string watermarkFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "simulator-mark.png");
                // The downloaded image is re-encoded as PNG and built into a 360x360 icon. The
                // watermark is optional and is drawn at 150x150 only if simulator-mark.png sits
                // next to the application. The corners are then rounded with 90 before Build
                // writes savePath.
                await using (Stream stream = IcoBuilder.CreatePngImageStream(source))
                {
                    var ico = new IcoBuilder(stream, 360, 360);
                    if (File.Exists(watermarkFilePath))
                    {
                        ico.WithWaterMark(watermarkFilePath, 150, 150);
                    }
                    else
                    {
                        LogHelper.LogInfo("[CreateDesktopShortcut] Warning: waterMark File not Exists");
                    }
                    ico.WithRounded(90);
                    ico.Build(savePath);
                    string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), GetDesktopShortcutName(showName));
                    // The arguments tag the launch, pass the launch-action URL with gameId and the
                    // launch source, and pass gameUniqueId. ShortCutExist later matches on that
                    // URL prefix, so changing it stops existing shortcuts from being recognised.
                    ShortcutInfo info = new ShortcutInfo
                    {
                        TargetPath = exePath,
                        Arguments = $"\"/tag=simulatorgame\" \"/huyaaction=https://launcher.example?telmeto=launchgame&gameid={gameId}&gametype=1&launchfrom=simulator_desk\" \"/gameid={gameUniqueId}\"",
                        Description = "星云模拟器游戏",
                        IconLocation = savePath
                    };
                    ShellLinkHelper.CreateShortCut(path, info);
                    LogHelper.LogInfo($"[CreateShortCut] Success, {showName}");
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError($"[CreateDesktopShortcut] Error: {e.Message}");
            }
        });
    }

    /// <summary>
    /// Lowercasing the arguments makes the match case-insensitive against the all-lowercase marker.
    /// Any error while reading the link returns false, which lets creation go ahead and makes
    /// deletion skip.
    /// </summary>
    private static bool ShortCutExist(string showName)
    {
        try
        {
            string lnkPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), GetDesktopShortcutName(showName));
            if (File.Exists(lnkPath))
            {
                if (ShellLinkHelper.GetShortcutArguments(lnkPath).ToLower().Contains("https://launcher.example?telmeto=launchgame"))
                {
                    return true;
                }
            }
            return false;
        }
        catch (Exception e)
        {
            LogHelper.LogError("[ShortCutExist] Error, " + e.Message);
            return false;
        }
    }

    /// <summary>
    /// Appends a fixed suffix and .lnk. The existence check, creation and deletion all build the
    /// path here, so they always agree.
    /// </summary>
    private static string GetDesktopShortcutName(string showName)
    {
        return $"{showName}-模拟器.lnk";
    }

    /// <summary>
    /// Fire-and-forget, like creation. The .lnk is removed only when ShortCutExist recognises it,
    /// so same-named links from elsewhere stay. The cached icon is deleted only after the link is,
    /// and an empty gameUniqueId is not rejected.
    /// </summary>
    public static void DeleteDesktopShortcut(string gameUniqueId, string showName)
    {
        Task.Run(() =>
        {
            try
            {
                if (string.IsNullOrEmpty(showName))
                {
                    throw new ArgumentException("showName is null or empty");
                }
                if (!ShortCutExist(showName))
                {
                    LogHelper.LogInfo("[DeleteDesktopShortcut] " + showName + " ShortCut not Exist");
                    return;
                }
                File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), GetDesktopShortcutName(showName)));
                LogHelper.LogInfo("[DeleteDesktopShortcut] Success " + showName);
                string gameCenterConfigDir = GameCenterConfigHelper.GetGameCenterConfigDir();
                if (!Directory.Exists(gameCenterConfigDir))
                {
                    Directory.CreateDirectory(gameCenterConfigDir);
                }
                string icoPath = Path.Combine(gameCenterConfigDir, $"{gameUniqueId}.ico");
                if (File.Exists(icoPath))
                {
                    File.Delete(icoPath);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("[DeleteDesktopShortcut] Error " + e.Message);
            }
        });
    }
}
