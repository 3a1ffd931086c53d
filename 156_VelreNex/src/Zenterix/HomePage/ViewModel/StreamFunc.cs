/*
 * Builds the CDN lines and per-line stream choices shown in the picture settings from a live-start
 * notice, and picks which line to preselect. GetStreamLine first asks SelectLine for a CDN type.
 * SelectLine returns a forced line, a priority-weighted random line or a random zero-priority
 * line. It also rewrites iPCPriorityRate on the notice's StreamInfo entries. GetStreamLine then
 * filters the notice's multi-stream entries by compatibility flags, H265 support and a bitrate
 * cap. Every kept line gets one VideoStreamItem per surviving stream, and errors are logged rather
 * than thrown.
 */
using ZENTERIX;
using Zenterix.HomePage.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Zenterix.HomePage.ViewModel
{
    internal static class StreamFunc
    {
        static Random rnd = new Random();
        /// <summary>
        /// 魔数，用于解析码率中是否HDR高清源的判断
        /// </summary>
        private const int HURECTV_HDR = 1 << 13;
        /// <summary>
        /// 魔数，用于解析码率兼容标签中的60FPS
        /// </summary>
        private const int HURECTV_60FPS = 1 << 14;
        /// <summary>
        /// 魔数，用于解析码率中是否H265判断
        /// </summary>
        private const int HURECTV_H265 = (1 << 0) | (1 << 1) | (1 << 2) | (1 << 3);

        /// <summary>
        /// BeginLiveNotice通知中解析出线路和码率选项
        /// </summary>
        /// <param name="tNotice">通知包</param>
        /// <param name="selectLine">为优先选择的线路</param>
        /// <param name="vLines">解析完成后画面设置下拉框中将展示的线路和码率列表</param>
        /// <param name="LiveBitRate">设置的最大码率</param>
        /// <param name="bSupportH265">是否支持265解码，是否优先选择265主线路的原画源</param>
        internal static void GetStreamLine(BeginLiveNotice tNotice, ref VideoLineItem selectLine, ref ObservableCollection<VideoLineItem> vLines
            , int LiveBitRate, bool bSupportH265)
        {
            try
            {
                // Only selectLine is reset; vLines is not cleared, so new lines are appended to
                // whatever the caller's collection already holds.
                selectLine = null;
                if (null == tNotice
                    || null == tNotice.vMultiStreamInfo || null == tNotice.vStreamInfo
                    || null == tNotice.vCdnList || null == tNotice.vMultiStreamInfo)
                {
                    return;
                }

                // Must run before the line loop below: SelectLine turns -999 priorities into 0 and
                // other negatives (except -1) into positives, so those lines pass the
                // iPCPriorityRate < 0 filter there.
                string SelectCdn = SelectLine(tNotice);

                #region 分析通知包 和 展示清晰度列表
                int i_HURECTV_HDR = HURECTV_HDR;
                int i_HURECTV_60FPS = HURECTV_60FPS;
                int i_HURECTV_H265 = HURECTV_H265;
                string sLog = "Line Info: \r\n";

                string sStreamInfo = "";
                List<MultiStreamInfo> MultiStreamInfos = new List<MultiStreamInfo>();

                // Stays -1 unless some stream has a codec type with any of the lowest four bits
                // set and a bitrate of 0; only then are the H265 rules below applied.
                int LiveMaxRate = -1;
                foreach (MultiStreamInfo m in tNotice.vMultiStreamInfo)
                {
                    // The first such stream sets the cap to the caller's LiveBitRate and ends the
                    // search.
                    if ((m.iCodecType & i_HURECTV_H265) > 0 && m.iBitRate == 0)
                    {
                        LiveMaxRate = LiveBitRate;

                        sStreamInfo = string.Format("H265 name:{0}, LiveBitRate:{1}, H265Support:{2}",
                            m.sDisplayName, LiveMaxRate, bSupportH265);
                        LogHelper.LogInfo(sStreamInfo);
                        break;
                    }
                }

                foreach (ZENTERIX.MultiStreamInfo m in tNotice.vMultiStreamInfo)
                {
                    bool isHDR = (m.iCompatibleFlag & i_HURECTV_HDR) > 0;
                    bool isPureHDR = (m.iCompatibleFlag & i_HURECTV_60FPS) > 0;

                    // Entries with the HDR flag but without the 60FPS flag are dropped outright.
                    if (isHDR && !isPureHDR)
                    {
                        LogHelper.LogInfo(string.Format("Ignore pure HDR name:{0}, iCompatibleFlag:{1}", m.sDisplayName, m.iCompatibleFlag));
                        continue;
                    }

                    // Without a positive cap, every remaining stream is kept; HDR streams that
                    // reached here also skip the H265 and bitrate checks.
                    if (!(LiveMaxRate > 0) || isHDR)
                    {
                        MultiStreamInfos.Add(m);
                        continue;
                    }

                    // The H265 zero-bitrate stream itself is listed only when H265 decoding is
                    // supported.
                    if ((m.iCodecType & i_HURECTV_H265) > 0 && m.iBitRate == 0)
                    {
                        if (bSupportH265)
                        {
                            MultiStreamInfos.Add(m);
                        }
                        else
                        {
                            LogHelper.LogInfo(string.Format("Ignore H265 original stream:{0}, iCompatibleFlag:{1}", m.sDisplayName, m.iCompatibleFlag));
                        }
                        continue;
                    }

                    // With H265 support, streams above the cap are dropped; for example, with
                    // LiveBitRate 4000 a stream at 8000 is skipped and one at 2000 is kept.
                    // Without H265 support no cap applies.
                    if (bSupportH265 && m.iBitRate > LiveMaxRate)
                    {
                        LogHelper.LogInfo(string.Format("Ignore more than H265 original bit rate stream:{0}, iCompatibleFlag:{1}, iBitRate:{2}"
                            , m.sDisplayName, m.iCompatibleFlag, m.iBitRate));
                        continue;
                    }

                    MultiStreamInfos.Add(m);
                }

                foreach (StreamInfo s in tNotice.vStreamInfo)
                {
                    sLog += string.Format("iLineIndex:{0} sCdnType={1},iPCPriorityRate={2}, iIsHEVCSupport={3}, ext info:{4} \r\n"
                            , s.iLineIndex, s.sCdnType, s.iPCPriorityRate, s.iIsHEVCSupport
                            , GetStreamExtInfoShowString(s.mpExtArgs));
                    // Lines of type "OLD_YY" and lines whose priority is still negative after
                    // SelectLine (that is, -1) get no entry.
                    if (s.sCdnType == "OLD_YY" || s.iPCPriorityRate < 0)
                    {
                        continue;
                    }

                    int cdnLine = s.iLineIndex;

                    VideoLineItem vLine = new VideoLineItem();
                    vLine.sCdnType = s.sCdnType;
                    vLine.LineIndex = s.iLineIndex;
                    vLine.LineName = string.Format("线路{0}：", s.iLineIndex);
                    vLine.vStreamItems = new ObservableCollection<VideoStreamItem>();

                    vLines.Add(vLine);
                    // If several lines share the selected CDN type, the last one added wins.
                    if (SelectCdn == s.sCdnType)
                    {
                        selectLine = vLine;
                    }

                    foreach (MultiStreamInfo m in MultiStreamInfos)
                    {
                        sLog += string.Format("  iCodecType={0}, sCdnType={1}, iBitRate={2}, sDisplayName={3}, LiveBiteRate={4}, iHEVCBitRate={5}, iCompatibleFlag={6} \r\n",
                            m.iCodecType, s.sCdnType, m.iBitRate, m.sDisplayName, LiveBitRate, m.iHEVCBitRate, m.iCompatibleFlag);

                        MultiStreamInfo mInfo = null;
                        // Lines without HEVC support get a copy with iHEVCBitRate set to -1, so
                        // the shared notice entry is left untouched. HEVC lines reference the
                        // notice's object directly.
                        if (s.iIsHEVCSupport != 1)
                        {
                            mInfo = new MultiStreamInfo();
                            mInfo.sDisplayName = m.sDisplayName;
                            mInfo.iBitRate = m.iBitRate;
                            mInfo.iCodecType = m.iCodecType;
                            mInfo.iCompatibleFlag = m.iCompatibleFlag;
                            mInfo.iHEVCBitRate = -1;
                        }
                        else
                        {
                            mInfo = m;
                        }

                        VideoStreamItem vItem = new VideoStreamItem();
                        // The tag combines CDN type and bitrate, so two streams of equal bitrate
                        // on one line get the same tag.
                        vItem.sCheckTag = s.sCdnType + "_" + m.iBitRate.ToString();
                        vItem.sDisplayName = m.sDisplayName;
                        vItem.LineIndex = cdnLine;
                        vItem.LiveRate = LiveBitRate;
                        vItem.MultiStreamInfo = mInfo;
                        vItem.StreamInfo = s;

                        vLine.vStreamItems.Add(vItem);
                    }
                }
                #endregion

                LogHelper.LogInfo(sLog);

                // 需要优先选择的线路不在设置中，重新选一条线
                if (null == selectLine && vLines.Count > 0)
                {
                    // Also covers SelectLine returning "" or a CDN type that was filtered out
                    // above.
                    selectLine = vLines.Last();
                }
            }
            catch (Exception ex)
            {
                // On failure, vLines keeps any lines already added and selectLine may still be
                // null.
                LogHelper.LogError(ex.Message);
            }
        }

        internal static string GetStreamExtInfoShowString(Dictionary<string, string> dictExt)
        {
            // Produces "key:value; " for each entry, or "" for a null or empty dictionary.
            string sRst = "";
            try
            {
                if (null == dictExt || dictExt.Count <= 0)
                {
                    return sRst;
                }

                foreach (KeyValuePair<string, string> kvp in dictExt)
                {
                    sRst += string.Format("{0}:{1}; ", kvp.Key, kvp.Value);
                }
            }
            catch { }
            return sRst;
        }

        internal static string SelectLine(BeginLiveNotice tNotice)
        {
            try
            {
                // Lines with a positive weight, picked with probability proportional to
                // iPCPriorityRate.
                List<StreamInfo> SelectLines = new List<StreamInfo>();

                // Lines with priority 0 (or -999) used only when no weighted line exists.
                List<StreamInfo> ForceSelectLines = new List<StreamInfo>();
                int iPCTotalRate = 0;
                string sForceCdnType = "";

                foreach (StreamInfo s in tNotice.vStreamInfo)
                {
                    // -1 excludes the line from selection entirely.
                    if (s.iPCPriorityRate == -1)
                    {
                        continue;
                    }
                    else if (s.iPCPriorityRate == 0)
                    {
                        ForceSelectLines.Add(s);
                    }
                    else if (s.iPCPriorityRate == -999)
                    {
                        s.iPCPriorityRate = 0;
                        ForceSelectLines.Add(s);
                        if (4 == s.iLineIndex)
                        {
                            sForceCdnType = s.sCdnType;
                        }
                    }
                    else
                    {
                        // Any other value, negative or positive, is weighted by its absolute value
                        // and written back to the notice.
                        s.iPCPriorityRate = Math.Abs(s.iPCPriorityRate);
                        SelectLines.Add(s);
                        iPCTotalRate += s.iPCPriorityRate;
                    }
                }

                if (!string.IsNullOrEmpty(sForceCdnType))
                {
                    return sForceCdnType;
                }

                int iSelector = 0;
                // With no weights, a zero-priority line is chosen uniformly at random, or "" if
                // there is none.
                if (0 == iPCTotalRate)
                {
                    if (ForceSelectLines.Count == 0)
                    {
                        return "";
                    }

                    int Finder = rnd.Next(ForceSelectLines.Count);
                    return ForceSelectLines[Finder].sCdnType;
                }

                // Draws from 1 to the weight total inclusive.
                iSelector = rnd.Next(1, iPCTotalRate + 1);

                int iFinder = 0;
                // Subtracts weights in list order until the draw is used up. With weights 3 and 5
                // and a draw of 6, the result is 6-3=3, then 3-5=-2, so iFinder ends at 2 and the
                // second line is returned.
                while (iSelector > 0)
                {
                    iSelector -= SelectLines[iFinder++].iPCPriorityRate;
                }

                return SelectLines[iFinder - 1].sCdnType;
            }
            catch
            {
                // Errors such as a null vStreamInfo result in "", which GetStreamLine treats as no
                // preferred line.
                return "";
            }
        }
    }
}
