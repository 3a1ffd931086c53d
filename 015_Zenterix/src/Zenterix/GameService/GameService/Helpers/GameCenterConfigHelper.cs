/*
 * Holds the game-center settings, loaded once from a JSON file in the app's GameCenter config
 * folder by a lazily created singleton. The constructor picks the dev or normal file name, loads
 * the file over built-in defaults, and raises both command timeouts to at least
 * kMinCmdRunTimeOutMs. SaveConfig writes raw text back to the same file. GameCenterConfigInfo
 * carries the values and compares two sets of them.
 */
using Zenterix.GameServerProxy;
using BelvaTra;
using System;
using System.Text.Json;
using System.IO;
using Zenterix.GameService.GameService.Models;

namespace Zenterix.GameService.GameService.Helpers;

internal class GameCenterConfigHelper
{
    public static readonly int kMinCmdRunTimeOutMs = 1000;

    /// <summary>
    /// Field initializers run before this body, so config already holds defaults if the file is
    /// missing or fails to load.
    /// </summary>
    public GameCenterConfigHelper()
    {
        try
        {
            if (FXService.Instance.bDevEnv)
            {
                sCfgPath = Path.Combine(GetGameCenterConfigDir(), "GameCenterConfigDev.json");
            }
            else
            {
                sCfgPath = Path.Combine(GetGameCenterConfigDir(), "GameCenterConfig.json");
            }

            LoadConfig();
            // This is logged before clamping, so it shows the file's raw values; for example, 500
            // is logged and then raised to 1000.
            LogHelper.LogInfo($"[GSConfig] load config, normal timeout:{config.iNotUICmdRunTimeOutMs}ms, ui timeout:{config.iUICmdRunTimeOutMs}ms, skill id:{config.sMyPlayerSkillId}");
            if (config.iNotUICmdRunTimeOutMs < kMinCmdRunTimeOutMs)
            {
                config.iNotUICmdRunTimeOutMs = kMinCmdRunTimeOutMs;
            }
            if (config.iUICmdRunTimeOutMs < kMinCmdRunTimeOutMs)
            {
                config.iUICmdRunTimeOutMs = kMinCmdRunTimeOutMs;
            }
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    /// <summary>
    /// A missing file, a JSON null or a parse error all leave config as it was; only a successful
    /// parse replaces it.
    /// </summary>
    private void LoadConfig()
    {
        try
        {
            if (!File.Exists(sCfgPath))
            {
                return;
            }
            string sCfg = File.ReadAllText(sCfgPath);
            var tmpCfg = JsonSerializer.Deserialize<GameCenterConfigInfo>(sCfg);
            if (tmpCfg == null)
            {
                tmpCfg = new GameCenterConfigInfo();
            }
            config = tmpCfg;
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    /// <summary>
    /// Writes sCfg exactly as given and replaces the file. This does not update or clamp config in
    /// memory.
    /// </summary>
    public void SaveConfig(string sCfg)
    {
        try
        {
            using (StreamWriter sw = File.CreateText(sCfgPath))
            {
                sw.Write(sCfg);
                sw.Flush();
            }
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    private static readonly Lazy<GameCenterConfigHelper> Lazy = new Lazy<GameCenterConfigHelper>(() =>
    {
        return new GameCenterConfigHelper();
    });

    public GameCenterConfigInfo config = new GameCenterConfigInfo();
    private string sCfgPath = "";

    public static GameCenterConfigHelper Instance => Lazy.Value;

    public static string GetGameCenterConfigDir()
    {
        return Path.Combine(FXService.Instance.AppConfigPath, "GameCenter");
    }
}

/// <summary>
/// Property names double as JSON keys, so renaming one stops it loading from existing files. Absent
/// keys keep the defaults of 8000 and 3000 ms.
/// </summary>
public class GameCenterConfigInfo
{
    public int iNotUICmdRunTimeOutMs { get; set; } = 8000;
    public int iUICmdRunTimeOutMs { get; set; } = 3000;
    public string sMyPlayerSkillId { get; set; } = "";

    /// <summary>
    /// True when any of the three settings differs; cfg must not be null.
    /// </summary>
    public bool IsChange(GameCenterConfigInfo cfg)
    {
        if (cfg.iNotUICmdRunTimeOutMs != this.iNotUICmdRunTimeOutMs)
        {
            return true;
        }

        if (cfg.iUICmdRunTimeOutMs != this.iUICmdRunTimeOutMs)
        {
            return true;
        }

        if (cfg.sMyPlayerSkillId != this.sMyPlayerSkillId)
        {
            return true;
        }
        return false;
    }
}
