/*
 * Decides whether the update window may be shown and records each showing, keeping the counters in
 * UpdateInfo.json inside a ZenterixUpdate folder under the app base path. UpdateHelper is used
 * through its lazily created Instance and holds one UpdateInfo in memory; the check and both
 * insert methods load it from disk when they find it null. Server settings supply the per-version
 * limit and the interval, IsNeedShowUpdateWnd compares them with the stored last-show time and
 * count, and InsertUpdateInfoByUpdateShow raises the count. Both insert methods persist through
 * SaveUpdateJson, and every method catches and logs its own exceptions.
 */
using BelvaTra;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Zenterix.Update;

namespace Zenterix.Update.ViewModel
{
    /// <summary>
    /// 更新信息弹窗
    /// </summary>
    public class UpdateInfo
    {
        /// <summary>
        /// 更新弹窗最大次数[app配置下发]
        /// </summary>
        public int UpdateCount { get; set; }

        /// <summary>
        /// 上次展示的时间戳
        /// </summary>
        public long LastUpdateDateTime { get; set; }

        /// <summary>
        /// 间隔小时[app配置下发]
        /// </summary>
        public int UpdateInterval { get; set; } = 24;

        /// <summary>
        /// 根据版本号展示的次数统计
        /// </summary>
        public Dictionary<string, int> UpdateCountDic { get; set; }
    }

    public class UpdateHelper
    {

        private const string UpdateInfoFolderName = "ZenterixUpdate";
        private const string UpdateInfoFileName = "UpdateInfo.json";

        /// <summary>
        /// Null until it is read from disk or created by an insert method; while it stays null,
        /// IsNeedShowUpdateWnd answers true.
        /// </summary>
        private UpdateInfo _updateInfo;
        private static readonly Lazy<UpdateHelper> Lazy = new Lazy<UpdateHelper>(() => { return new UpdateHelper(); });

        public static UpdateHelper Instance => Lazy.Value;

        public UpdateHelper()
        {
        }

        private void ReadUpdateJson()
        {
            try
            {
                var updateInfoDir = Path.Combine(FXService.Instance.AppBasePath, UpdateInfoFolderName);
                updateInfoDir = Path.Combine(updateInfoDir, UpdateInfoFileName);
                // A missing file or a failed read leaves _updateInfo as it was, which is why
                // callers test it for null again afterwards.
                if (!File.Exists(updateInfoDir))
                {
                    LogHelper.LogInfo("UpdateInfo.json does not exist.");
                    return;
                }

                using (StreamReader sr = new StreamReader(updateInfoDir))
                {
                    var fileContent = sr.ReadToEnd();
                    _updateInfo = JsonSerializer.Deserialize<UpdateInfo>(fileContent);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

        }

        /// <summary>
        /// 存储到app的文件目录
        /// </summary>
        public void SaveUpdateJson()
        {
            try
            {
                // Nothing is written until some UpdateInfo exists, so a save before any load or
                // insert leaves the file untouched.
                if (_updateInfo == null)
                {
                    return;
                }

                var updateInfoDir = Path.Combine(FXService.Instance.AppBasePath, UpdateInfoFolderName);

                if (!Directory.Exists(updateInfoDir))
                {
                    Directory.CreateDirectory(updateInfoDir);
                }
                updateInfoDir = Path.Combine(updateInfoDir, UpdateInfoFileName);
                var strJson = JsonSerializer.Serialize(_updateInfo);
                // CreateText replaces any existing file, so the file on disk holds the whole
                // current state rather than appended records.
                using (StreamWriter sw = File.CreateText(updateInfoDir))
                {
                    sw.Write(strJson);
                    sw.Flush();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 是否需要展示弹窗
        /// </summary>
        /// <returns></returns>
        public bool IsNeedShowUpdateWnd(string sVersion)
        {
            try
            {
                if (_updateInfo == null)
                {
                    //第一次要读取本地数据
                    ReadUpdateJson();
                }
                // When no data exists or anything throws, control falls through to return true, so
                // missing or unreadable state lets the window show.
                if (_updateInfo != null)
                {
                    var curTimestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                    if (IsSameDayAndWithin24Hours(curTimestamp, _updateInfo.LastUpdateDateTime, _updateInfo.UpdateInterval))
                    {
                        return false;
                    }
                    else
                    {
                        var showCount = 0;
                        if (_updateInfo.UpdateCountDic != null && _updateInfo.UpdateCountDic.ContainsKey(sVersion))
                        {
                            showCount = _updateInfo.UpdateCountDic[sVersion];
                        }
                        // Shows are capped per version: with a limit of 2 and a stored count of 2
                        // the result is false, a version absent from the dictionary counts as 0,
                        // and a limit of 0 (a file lacking that field) blocks every show.
                        return showCount < _updateInfo.UpdateCount;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return true;
        }

        /// <summary>
        /// Suppression needs both conditions on UTC-derived dates. A show at 01:00 with the current
        /// time 10:00 and an interval of 24 is 9 hours apart on the same day, so the result is
        /// true. A show at 23:00 with the current time 01:00 the next day falls on a different
        /// date, so the result is false despite being only 2 hours apart.
        /// </summary>
        private bool IsSameDayAndWithin24Hours(long timestamp1, long timestamp2, int interval)
        {
            try
            {
                var dateTime1 = DateTimeOffset.FromUnixTimeSeconds(timestamp1).DateTime;
                var dateTime2 = DateTimeOffset.FromUnixTimeSeconds(timestamp2).DateTime;

                var isSameDay = dateTime1.Date == dateTime2.Date;

                var isWithin24Hours = false;

                // An interval of zero or less leaves isWithin24Hours false, so the gap check never
                // suppresses the window.
                if (interval > 0)
                {
                    isWithin24Hours = Math.Abs((dateTime1 - dateTime2).TotalHours) < interval;
                }
                return isSameDay && isWithin24Hours;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return false;
        }

        public void InsertUpdateInfoByAppServerSetting(int updateCount, int interval)
        {
            try
            {
                if (_updateInfo == null)
                {
                    ReadUpdateJson();
                }
                if (_updateInfo == null)
                {
                    _updateInfo = new UpdateInfo();
                }

                // A non-positive count from the server becomes 2, but the interval is stored as
                // given, including zero or negative values.
                if (updateCount <= 0)
                {
                    updateCount = 2;
                }

                // The file is rewritten only when either setting actually changes.
                if (_updateInfo.UpdateCount != updateCount || _updateInfo.UpdateInterval != interval)
                {
                    _updateInfo.UpdateCount = updateCount;
                    _updateInfo.UpdateInterval = interval;

                    SaveUpdateJson();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 记录更新窗口的展示
        /// </summary>
        /// <param name="sVersion"></param>
        public void InsertUpdateInfoByUpdateShow(string sVersion)
        {
            try
            {
                if (_updateInfo == null)
                {
                    ReadUpdateJson();
                }

                // The count of 2 matches the fallback in InsertUpdateInfoByAppServerSetting, so a
                // first recorded show still has a limit.
                if (_updateInfo == null)
                {
                    _updateInfo = new UpdateInfo();
                    _updateInfo.UpdateCount = 2;
                    _updateInfo.UpdateInterval = 24;
                }

                _updateInfo.LastUpdateDateTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                _updateInfo.UpdateCountDic ??= new Dictionary<string, int>();
                if (_updateInfo.UpdateCountDic.ContainsKey(sVersion))
                {
                    _updateInfo.UpdateCountDic[sVersion] += 1;
                }
                else
                {
                    // A version not yet counted wipes the dictionary first, so only the latest
                    // version is tracked: {"1.0":2} followed by a show for "1.1" leaves {"1.1":1}.
                    _updateInfo.UpdateCountDic.Clear();
                    _updateInfo.UpdateCountDic.Add(sVersion, 1);
                }

                SaveUpdateJson();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
