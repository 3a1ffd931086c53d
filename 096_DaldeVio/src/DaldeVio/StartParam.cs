/*
 * Turns the process's command-line arguments into one static StartParam shared by the whole
 * process, then derives a launch-source label from it. Parse must run before GetLaunchFrom or the
 * Is*Game checks, because those only read the Tag, GameId and ZenterixAction values it fills in.
 * Each argument is tested against the flag patterns in a fixed order and can match at most one of
 * them, so later arguments of the same kind overwrite earlier ones. After the loop, the tag
 * decides the follow-up: a simulator tag forces auto start, and an applet tag adds a launchfrom
 * query parameter to the action URL when it is missing.
 */
using System;
using System.Linq;
using System.Web;

namespace DaldeVio
{
    class StartParam
    {
        public bool AutoStart { get; set; }
        public bool StartServiceFromSvc { get; set; }
        public bool ShowIfExist { get; set; }
        public string? StartEvent { get; set; }
        public string? ZenterixAction { get; set; }
        public string? WebLaunch { get; set; }
        public string? Tag { get; set; }
        /// <summary>
        /// Starts as an empty string; only a /gameid= argument changes it.
        /// </summary>
        public string GameId { get; set; } = "";
    }

    class StartParamParser
    {
        public const string AppletGameTag = "appletgame";
        public const string SimulatorGameTag = "simulatorgame";
        public const string DownloadSimulatorGameTag = "downloadsimulatorgame";
        const string ZenterixActionHeader = "/ZenterixAction=";

        /// <summary>
        /// The single process-wide instance; Parse only sets its properties and never replaces it.
        /// </summary>
        public static StartParam SStartParam { get; } = new StartParam();

        public static void Parse(string[] args)
        {
            // With null or empty args, every default stays in place and the tag-based adjustments
            // after the loop are skipped too.
            if (args == null || args.Length == 0)
            {
                return;
            }

            foreach (var item in args)
            {
                // Only "/auto" must be the whole argument and ignores case; the next three checks
                // are case-sensitive substring or prefix matches.
                if (item.ToLower().Equals("/auto"))
                {
                    SStartParam.AutoStart = true;
                }
                else if (item.Contains("startservicefromsvc"))
                {
                    SStartParam.StartServiceFromSvc = true;
                }
                else if (item.StartsWith("_show_if_exist_"))
                {
                    SStartParam.ShowIfExist = true;
                }
                else if (item.StartsWith("start_event=hy_start_check_event_"))
                {
                    SStartParam.StartEvent = item;
                }
                else
                {
                    int index = item.IndexOf(ZenterixActionHeader, StringComparison.OrdinalIgnoreCase);
                    if (index != -1)
                    {
                        string strZenterixAction = item.Substring(index + ZenterixActionHeader.Length);
                        // A malformed URL is logged and skipped, so ZenterixAction is either null
                        // or an absolute URL that new Uri can parse later.
                        if (Uri.IsWellFormedUriString(strZenterixAction, UriKind.Absolute))
                        {
                            SStartParam.ZenterixAction = strZenterixAction;
                        }
                        else
                        {
                            LogHelper.LogError("StartParamParser error,zenterix action url is not well formed. " + strZenterixAction);
                        }
                    }
                    else if (item.IndexOf("openmini", StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        // Any argument containing "openmini", in any case, is stored whole.
                        SStartParam.WebLaunch = item;
                    }
                    else
                    {
                        // 标识启动tag
                        index = item.IndexOf("/tag=", StringComparison.OrdinalIgnoreCase);
                        if (index != -1)
                        {
                            // The 5 skips "/tag="; the stored value is later compared exactly and
                            // case-sensitively, so "/tag=AppletGame" matches none of the Is*Game
                            // checks.
                            SStartParam.Tag = item.Substring(index + 5);
                        }
                        else
                        {
                            index = item.IndexOf("/gameid=", StringComparison.OrdinalIgnoreCase);
                            if (index != -1)
                            {
                                // The 8 skips "/gameid=", e.g. "/GameId=123" gives "123".
                                SStartParam.GameId = item.Substring(index + 8);
                            }
                        }
                    }
                }
            }

            if (IsSimulatorGame())
            {
                // Set whether or not "/auto" was passed.
                SStartParam.AutoStart = true;
            }

            // 小游戏启动数据使用
            if (IsAppletGame())
            {
                if (!string.IsNullOrEmpty(SStartParam.ZenterixAction))
                {
                    var uri = new Uri(SStartParam.ZenterixAction);
                    // 获取参数
                    var queryObject = System.Web.HttpUtility.ParseQueryString(uri.Query);
                    string launchfrom = queryObject["launchfrom"];
                    if (string.IsNullOrEmpty(launchfrom))
                    {
                        SStartParam.ZenterixAction = SStartParam.ZenterixAction + "&launchfrom=wxgame_desk";
                    }
                }
            }
        }

        /// <summary>
        /// Tags win, in the order applet, simulator, download simulator, and both simulator tags
        /// give the same prefix. Otherwise only a telmeto value of "gamebooster" in the action URL
        /// gives a label. A missing URL, a missing value or any other value gives null, and so does
        /// any exception, which is logged.
        /// </summary>
        public static string? GetLaunchFrom()
        {
            try
            {
                if (IsAppletGame())
                {
                    return "wxgame_desk_" + SStartParam.GameId;
                }

                if (IsSimulatorGame())
                {
                    return "simulator_desk_" + SStartParam.GameId;
                }

                if (IsDownloadSimulatorGame())
                {
                    return "simulator_desk_" + SStartParam.GameId;
                }

                var telmeTo = SStartParam.ZenterixAction;
                if (string.IsNullOrWhiteSpace(telmeTo))
                {
                    return null;
                }

                var uri = new Uri(telmeTo);
                // The whole query is lowercased before parsing, so both key and value match in any
                // case, e.g. "?TelMeTo=GameBooster" gives "gamebooster".
                var telmeto = System.Web.HttpUtility.ParseQueryString(uri.Query.ToLower())["telmeto"];
                if (string.IsNullOrEmpty(telmeto))
                {
                    return null;
                }

                if (telmeto.Equals("gamebooster"))
                {
                    return "accelerator_desktop_shortcut";
                }

                return null;
            }
            catch (Exception e)
            {
                LogHelper.LogError("GetLaunchFrom Error: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// These three checks are false for a null or empty tag and compare ordinally with case.
        /// </summary>
        public static bool IsAppletGame()
        {
            return !string.IsNullOrEmpty(SStartParam.Tag) && SStartParam.Tag == AppletGameTag;
        }

        public static bool IsSimulatorGame()
        {
            return !string.IsNullOrEmpty(SStartParam.Tag) && SStartParam.Tag == SimulatorGameTag;
        }

        public static bool IsDownloadSimulatorGame()
        {
            return !string.IsNullOrEmpty(SStartParam.Tag) && SStartParam.Tag == DownloadSimulatorGameTag;
        }
    }
}
