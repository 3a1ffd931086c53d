/*
 * Decides whether a PC game is installed, first through a registry lookup derived from the game's
 * detection script and otherwise by running that script. UpdateGameInstallDetectInfo must run for
 * a game beforehand for the registry route to exist: it decrypts the script, checks its MD5,
 * extracts registry details and caches them under the game id plus MD5.
 * GetPCGameInstallDetectResult looks up that cache and falls back to
 * InnerCheckIsInstalledByScript, which decrypts, verifies and runs the script with a timeout
 * chosen by the calling thread. IsPCGameInstalled reduces the outcome to a boolean. The cache is a
 * static dictionary guarded by its own lock.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Zenterix.GameService.GameService.Models;
using Zenterix.GameServerProxy;
using System.Diagnostics;
using System.Windows;

namespace Zenterix.GameService.GameService.Helpers
{
    /// <summary>
    /// 游戏中心< - >桌面游戏 辅助功能集合类
    /// </summary>
    internal class PCGameHelper
    {
        /// <summary>
        /// Lazily created single instance; the class holds no instance state because the cache is
        /// static.
        /// </summary>
        public static PCGameHelper Instance => Lazy.Value;

        private static readonly Lazy<PCGameHelper> Lazy = new Lazy<PCGameHelper>(() => new PCGameHelper());

        #region 判断PC游戏是否安装
        /// <summary>
        /// Only the two installed results count; parameter errors, script timeout and kNone all
        /// give false, and the error text is discarded.
        /// </summary>
        internal bool IsPCGameInstalled(PcGameConfig pcInfo)
        {
            try
            {
                string sTempError = "";
                PCGameDetectResult lRet = GetPCGameInstallDetectResult(pcInfo, out sTempError);

                return IsGameInstalledByPCGameDetectResult(lRet);
            }
            catch (Exception e)
            {
                LogHelper.LogError("IsPCGameInstall error: " + e.Message);
            }

            return false;
        }

        /// <summary>
        /// Always returns a result instead of throwing: kNullError for a null config, kNone on any
        /// exception, and otherwise the registry or script outcome.
        /// </summary>
        internal PCGameDetectResult GetPCGameInstallDetectResult(PcGameConfig pcInfo, out string sErrorMsg)
        {
            sErrorMsg = "";
            PCGameDetectResult ret = PCGameDetectResult.kNone;

            // 获取耗时统计
            long lRegQueryTime = -1;

            try
            {

                if (pcInfo == null)
                {
                    sErrorMsg = "游戏信息为空";
                    ret = PCGameDetectResult.kNullError;
                    return ret;
                }

                // 获取游戏安装检测信息
                PCGameInstallDetectInfo detectInfo = InnerFindInstallDetectInfo(pcInfo);

                // A cache hit does not end detection: if the registry query fails, the script is
                // still run, so a registry miss costs both checks.
                if (detectInfo != null)
                {
                    Stopwatch sw = Stopwatch.StartNew();
                    bool bRegSucc = detectInfo.CheckGameInstalledByRegQuery();
                    sw.Stop();
                    // Stays -1 in the log when no cached detection info exists, which
                    // distinguishes "not queried" from a 0 ms query.
                    lRegQueryTime = sw.ElapsedMilliseconds;

                    if (bRegSucc)
                    {
                        ret = PCGameDetectResult.kInstalledByRegQuery;
                    }
                    else
                    {
                        // 尝试执行脚本检测
                        ret = InnerCheckIsInstalledByScript(pcInfo.ScriptDetectInstallEncrypt, pcInfo.ScriptDetectInstallMD5, out sErrorMsg);
                    }
                }
                else
                {
                    // 尝试执行脚本检测
                    ret = InnerCheckIsInstalledByScript(pcInfo.ScriptDetectInstallEncrypt, pcInfo.ScriptDetectInstallMD5, out sErrorMsg);
                }

                return ret;

            }
            catch (Exception e)
            {
                LogHelper.LogError("error " + e.Message);
                sErrorMsg = "接口调用异常：" + e.Message.ToString();
                return PCGameDetectResult.kNone;
            }
            finally
            {

                // The finally block logs on every path that has a config, including early returns;
                // a null config is never logged.
                if (pcInfo != null)
                {
                    LogHelper.LogInfo(string.Format("[CheckInstall] result:{0}, msg:{1} ,lRegQueryTime:{2}ms ,game id:{3}, name:{4}",
                        ret, sErrorMsg, lRegQueryTime, pcInfo.GameId, pcInfo.ShowName));

                }
            }
        }


        internal bool IsGameInstalledByPCGameDetectResult(PCGameDetectResult eResult)
        {
            return eResult == PCGameDetectResult.kInstalledByRegQuery
                || eResult == PCGameDetectResult.kInstalledByScriptQuery;
        }

        #endregion


        #region 更新游戏安装检测信息

        /// <summary>
        /// 检测数据缓存字典
        /// </summary>
        private static readonly Dictionary<String, PCGameInstallDetectInfo> dictInstallDetectInfo = new Dictionary<string, PCGameInstallDetectInfo>();

        /// <summary>
        /// Does nothing unless the game is of type kScriptExe and has both an id and a script MD5;
        /// each id/MD5 pair is analysed at most once per process.
        /// </summary>
        internal void UpdateGameInstallDetectInfo(PcGameConfig pcInfo)
        {
            if (pcInfo == null) return;

            StringBuilder sbTemp = null;

            try
            {
                // 非独立执行script脚本的游戏
                if (pcInfo.PCGameType != (int)PCGameType.kScriptExe)
                    return;

                if (string.IsNullOrWhiteSpace(pcInfo.GameId) || string.IsNullOrEmpty(pcInfo.ScriptDetectInstallMD5))
                    return;

                // Example: game id 1001 with script MD5 abc gives the key 1001_abc, so a new
                // script MD5 for the same game creates a new entry.
                string sKey = InnerGetGameInstallDetectInfoKey(pcInfo.GameId, pcInfo.ScriptDetectInstallMD5);

                lock (dictInstallDetectInfo)
                {
                    PCGameInstallDetectInfo info = null;
                    // 是否已检测过
                    if (dictInstallDetectInfo.TryGetValue(sKey, out info))
                    {
                        // An existing key returns at once, whatever the earlier analysis found.
                        return;
                    }

                    info = new PCGameInstallDetectInfo();
                    info.sGameId = pcInfo.GameId;
                    info.sGameName = pcInfo.ShowName;
                    info.sScriptEncrypt = pcInfo.ScriptDetectInstallEncrypt;
                    info.sScriptMD5 = pcInfo.ScriptDetectInstallMD5;


                    // The entry is stored before the script is validated. An empty script, an MD5
                    // mismatch or a decrypt exception therefore leaves an entry without a registry
                    // path, and later calls for this key return early without retrying.
                    dictInstallDetectInfo.Add(sKey, info);


                    if (string.IsNullOrWhiteSpace(info.sScriptEncrypt) || string.IsNullOrWhiteSpace(info.sScriptMD5))
                    {
                        LogHelper.LogError("[DetectInfo] 参数错误! game id:" + info.sGameId + ", name:" + info.sGameName);
                        return;
                    }

                    // 尝试解析
                    string sScriptContent = BatScriptHelper.AesDecrypt(info.sScriptEncrypt);

                    string contentMd5 = FileHelper.GetStringMd5(sScriptContent);

                    // The MD5 comparison ignores case, so upper- or lower-case hex in the config
                    // both match.
                    if (!contentMd5.Equals(info.sScriptMD5, StringComparison.OrdinalIgnoreCase))
                    {
                        LogHelper.LogError("[DetectInfo] Md5不匹配! game id:" + info.sGameId + ", name:" + info.sGameName);
                        return;
                    }

                    info.AnalyzeRegKeyInfo(sScriptContent);
                    // Analysis counts as successful only when a registry path was found; the
                    // result is logged, not returned.
                    bool bRet = !string.IsNullOrWhiteSpace(info.sRegPath);

                    sbTemp = new StringBuilder();
                    sbTemp.AppendLine(string.Format("RegistryHive:{0}", info.eRegTopNode));
                    sbTemp.AppendLine("Path:" + info.sRegPath);
                    sbTemp.AppendLine("Key:" + info.sRegKey);
                    sbTemp.AppendLine("Exe Name:" + info.sExeName);
                    sbTemp.Append("Original Path:" + info.sOriginalRegPath);

                    // The registry details are logged as Base64 of their UTF-8 text, after the
                    // analysis flag, game id and name.
                    string sEncryptStr = Convert.ToBase64String(Encoding.UTF8.GetBytes(sbTemp.ToString()));

                    sbTemp.Clear();
                    sbTemp.AppendLine(string.Format("[DetectInfo] 分析结果:{0}, game id:{1}, name:{2}, info:",bRet, info.sGameId, info.sGameName));
                    sbTemp.Append(sEncryptStr);

                    LogHelper.LogInfo(sbTemp.ToString());
                }

            }
            catch (Exception e)
            {
                LogHelper.LogError("error " + e.Message);
            }
        }



        /// <summary>
        /// Returns kParamError for an empty script or MD5, or when the decrypted script's MD5 does
        /// not match. A script run maps to installed, not installed or timeout, and any other
        /// script result or exception returns kNone.
        /// </summary>
        private PCGameDetectResult InnerCheckIsInstalledByScript(string encryptContent, string contentMd5, out string sErrorMsg)
        {
            sErrorMsg = "";
            try
            {
                if (string.IsNullOrEmpty(encryptContent))
                {
                    LogHelper.LogError("ScriptCheckInstall error: encryptContent is null or empty");
                    sErrorMsg = "脚本为空!";
                    return PCGameDetectResult.kParamError;
                }

                if (string.IsNullOrEmpty(contentMd5))
                {
                    LogHelper.LogError("ScriptCheckInstall error: contentMd5 is null or empty");
                    sErrorMsg = "脚本MD5为空!";
                    return PCGameDetectResult.kParamError;
                }


                string decryptScriptContent = BatScriptHelper.AesDecrypt(encryptContent);
                if (!FileHelper.GetStringMd5(decryptScriptContent).Equals(contentMd5, StringComparison.OrdinalIgnoreCase))
                {
                    sErrorMsg = "脚本MD5不匹配!";
                    LogHelper.LogError("ScriptCheckInstall error: contentMd5 does not match, maybe decrypt failed, md5:" + contentMd5 + " ,decryptScriptContent is " + decryptScriptContent + " ");
                    return PCGameDetectResult.kParamError;
                }


                // 获取配置的超时时间
                GameCenterConfigInfo config = GameCenterConfigHelper.Instance.config;
                int iRunTimeOutMs = config.iNotUICmdRunTimeOutMs;
                // The timeout depends on the calling thread: on the WPF UI thread the UI-specific
                // timeout is used, elsewhere the other one, both read from the game center config.
                // A null Application.Current throws here and ends as kNone.
                if (Application.Current.Dispatcher.CheckAccess())
                {
                    iRunTimeOutMs = config.iUICmdRunTimeOutMs;

                    LogHelper.LogInfo(
                        $"ScriptCheckInstall 检测到UI线程，调整超时时间为{iRunTimeOutMs}MS ");
                }

                // The script run fills sErrorMsg, which GetPCGameInstallDetectResult then writes
                // into its log line.
                BatScriptHelper.CheckPcGameResult checkPcGameResult = BatScriptHelper.CheckPcGame(decryptScriptContent, iRunTimeOutMs, out sErrorMsg);
                LogHelper.LogInfo($"ScriptCheckInstall result is {checkPcGameResult}");
                switch (checkPcGameResult)
                {
                    case BatScriptHelper.CheckPcGameResult.Installed:

                        return PCGameDetectResult.kInstalledByScriptQuery;
                    case BatScriptHelper.CheckPcGameResult.NotInstalled:
                        return PCGameDetectResult.kNotInstalled;
                    case BatScriptHelper.CheckPcGameResult.TimeOut:
                        return PCGameDetectResult.kCmdRunTimeOut;
                    // Any other script result falls through to kNone below.
                    default: break;
                }

            }
            catch (Exception e)
            {
                LogHelper.LogError("error " + e.Message);
            }

            return PCGameDetectResult.kNone;
        }

        /// <summary>
        /// 查找游戏检测信息
        /// </summary>
        /// <param name="pcInfo"></param>
        /// <returns></returns>
        private PCGameInstallDetectInfo InnerFindInstallDetectInfo(PcGameConfig pcInfo)
        {
            // A null config or any lookup error gives null, which sends the caller straight to the
            // script check.
            if (pcInfo == null)
            {
                return null;
            }

            PCGameInstallDetectInfo result = null;

            try
            {
                string key = InnerGetGameInstallDetectInfoKey(pcInfo.GameId, pcInfo.ScriptDetectInstallMD5);
                lock (dictInstallDetectInfo)
                {
                    dictInstallDetectInfo.TryGetValue(key, out result);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("error:" + e.Message);
            }

            return result;
        }

        /// <summary>
        /// Null parts concatenate as empty strings, so a null id with MD5 abc gives "_abc".
        /// </summary>
        private string InnerGetGameInstallDetectInfoKey(String sGameId, String sMd5)
        {
            return sGameId + "_" + sMd5;
        }
        #endregion
    }
}
