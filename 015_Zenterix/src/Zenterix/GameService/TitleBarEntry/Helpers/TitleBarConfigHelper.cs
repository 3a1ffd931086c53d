/*
 * Keeps one persisted record of a game that has finished downloading but is not yet installed, in
 * a JSON file under the app config folder. The record sits in a process-wide singleton. The
 * constructor builds the file path and loads the file once. Callers then read or replace
 * gameWaitInstall and must call SaveConfig to write it back. Load and save errors are only logged,
 * so callers never see an exception from this class.
 */
using BelvaTra;
using Zenterix.GameService.GameService.Models;
using System;
using System.IO;
using System.Text.Json;

namespace Zenterix.GameService.TitleBarEntry.Helpers
{
    /// <summary>
    /// Persisted fields of the waiting game. Empty strings and defaults stand for "no game
    /// waiting", and the view model checks that through an empty sGameId.
    /// </summary>
    class TitleBarGameConfig
    {
        public String sGameId { get; set; } = "";

        public String sGameName { get; set; } = "";

        public Int32 iGameType { get; set; }

        public Boolean bClickClose { get; set; }
    }

    /// <summary>
    /// Root object of the JSON file, serialized with its WaitInstallGame property as the only
    /// member.
    /// </summary>
    class TitleBarConfigInfo
    {
        public TitleBarGameConfig WaitInstallGame { get; set; } = new TitleBarGameConfig();
    }



    class TitleBarConfigHelper
    {
        /// <summary>
        /// Lazy creation means the first Instance access runs the constructor, and with it the file
        /// read, once for the whole process.
        /// </summary>
        private static readonly Lazy<TitleBarConfigHelper> Lazy
            = new Lazy<TitleBarConfigHelper>(() => new TitleBarConfigHelper());

        public static TitleBarConfigHelper Instance
            => TitleBarConfigHelper.Lazy.Value;

        private string _cfgFilePath = "";
        public TitleBarGameConfig gameWaitInstall { get; set; } = new TitleBarGameConfig();

        private TitleBarConfigInfo innerConfig = new TitleBarConfigInfo();



        public TitleBarConfigHelper()
        {
            try
            {
                // If building the path throws, LoadConfig is skipped and the defaults from the
                // field initializers stay in place.
                this._cfgFilePath = Path.Combine(FXService.Instance.AppConfigPath, "GameCenter", "TitleBarCfg.json");

                this.LoadConfig();

                LogHelper.LogInfo($"[Title] load config, id:{this.gameWaitInstall.sGameId}, name:{this.gameWaitInstall.sGameName}, bClickClose:{this.gameWaitInstall.bClickClose}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }


        public void LoadConfig()
        {
            try
            {
                // A missing file is not an error: the defaults from the field initializers are
                // kept.
                if (!File.Exists(this._cfgFilePath))
                {
                    return;
                }

                string json = File.ReadAllText(this._cfgFilePath);
                // If Deserialize throws, the assignment never happens, so the previous innerConfig
                // stays and gameWaitInstall is left unchanged.
                this.innerConfig = JsonSerializer.Deserialize<TitleBarConfigInfo>(json);

                if (this.innerConfig == null)
                {
                    this.innerConfig = new TitleBarConfigInfo();
                }


                // gameWaitInstall and innerConfig.WaitInstallGame now refer to the same object
                // until a caller assigns a new one.
                this.gameWaitInstall = this.innerConfig.WaitInstallGame;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void SaveConfig()
        {
            try
            {
                // Callers often replace gameWaitInstall with a new object, so it is copied back
                // into the root before serializing.
                this.innerConfig.WaitInstallGame = this.gameWaitInstall;

                string content = JsonSerializer.Serialize(this.innerConfig);
                // File.CreateText truncates or creates the file, so each save replaces the whole
                // content.
                using (StreamWriter sw = File.CreateText(this._cfgFilePath))
                {
                    sw.Write(content);
                    sw.Flush();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }





    }
}
