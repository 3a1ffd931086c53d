/*
 * Turns a live-start notice into the selectable video lines and their stream options, and picks
 * which line starts selected. GetStreamLine first asks SelectLine for a CDN type, then appends one
 * VideoLineItem per usable stream entry to the caller's collection. Each line gets one
 * VideoStreamItem per multi-stream entry. SelectLine rewrites iPCPriorityRate on the notice's own
 * entries, and GetStreamLine's filtering runs after that rewrite, so the call order matters.
 * Failures are logged or turned into an empty result rather than thrown.
 */
using Zenterix.HomePage.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenterix.HomePage.ViewModel
{
    using Zenterix.HomePage.Util;
    using SysCol = System.Collections.ObjectModel;

    internal static class StreamFunc
    {
        /// <summary>
        /// Shared by every SelectLine call for its random draws.
        /// </summary>
        static Random rnd = new Random();

        /// <summary>
        /// Appends to vLines without clearing it; selectLine ends as the line whose sCdnType
        /// matches SelectLine's choice, else the first line, else null.
        /// </summary>
        internal static void GetStreamLine(ZENTERIX.BeginLiveNotice tNotice, ref VideoLineItem selectLine, ref SysCol.ObservableCollection<VideoLineItem> vLines,int LiveBitRate)
        {
            string sCdnType = "";
            try
            {
                // Reset first so every early return or exception leaves selectLine null unless a
                // line was chosen.
                selectLine = null;

                if (tNotice == null || tNotice.vMultiStreamInfo == null || tNotice.vStreamInfo == null ||
                    tNotice.vCdnList == null || tNotice.vMultiStreamInfo == null)
                {
                    return;
                }

                // Must run before the loop: it turns -999 priorities into 0 and other negatives
                // except -1 into positives, so the "< 0" filter below only drops -1 entries.
                sCdnType = SelectLine(tNotice);

                // Bit masks tested against each multi-stream entry's iCompatibleFlag.
                int HDRCheck = 0x2000;
                int NotSupportHDR = 0x4000;
                string logInfo = "Line Info: \r\n";
                foreach (var item in tNotice.vStreamInfo)
                {                    
                    logInfo += string.Format("iLineIndex:{0} sCdnType={1},iPCPriorityRate={2}, iIsHEVCSupport={3}, ext info:{4} \r\n",
                                                item.iLineIndex, item.sCdnType, item.iPCPriorityRate, item.iIsHEVCSupport, GetStreamExtInfoShowString(item.mpExtArgs));
                    // Entries with this CDN type never become a line.
                    if (item.sCdnType == "OLD_YY")
                    {
                        continue;
                    }
                    if (item.iPCPriorityRate < 0)
                    {
                        continue;
                    }

                    int LineIndex = item.iLineIndex;

                    VideoLineItem cLine = new VideoLineItem();
                    cLine.sCdnType = item.sCdnType;
                    cLine.LineIndex = item.iLineIndex;
                    cLine.LineName = string.Format("线路{0}：", item.iLineIndex);
                    cLine.vStreamItems = new SysCol.ObservableCollection<VideoStreamItem>();
                    vLines.Add(cLine);

                    // If several entries share the chosen CDN type, the last one wins.
                    if (sCdnType == item.sCdnType)
                    {
                        selectLine = cLine;
                    }

                    // Every kept line gets its own items built from the same multi-stream list, so
                    // lines differ only by CDN and HEVC support.
                    foreach (var subitem in tNotice.vMultiStreamInfo)
                    {
                        logInfo += string.Format("  iCodecType={0}, sCdnType={1}, iBitRate={2}, sDisplayName={3}, LiveBiteRate={4}, iHEVCBitRate={5}, iCompatibleFlag={6} \r\n",
                        subitem.iCodecType, item.sCdnType, subitem.iBitRate, subitem.sDisplayName, LiveBitRate, subitem.iHEVCBitRate,subitem.iCompatibleFlag);

                        bool bNeedHdr = (0 < (subitem.iCompatibleFlag & HDRCheck));
                        bool bNeedNotSupport = (0 < (subitem.iCompatibleFlag & NotSupportHDR));
                        // Skipped only when 0x2000 is set and 0x4000 is clear: a flag of 0x2000 is
                        // dropped, 0x6000 is kept.
                        if (bNeedHdr && (!bNeedNotSupport))
                        {
                            LogHelper.LogInfo(string.Format("HDR iLineIndex:{0}, name:{1}, iCompatibleFlag:{2}",
                                cLine.LineName, subitem.sDisplayName, subitem.iCompatibleFlag));
                            continue;
                        }

                        ZENTERIX.MultiStreamInfo curInfo = null;
                        // Lines without HEVC support get a copy with iHEVCBitRate forced to -1;
                        // HEVC lines share the notice's original object.
                        if (item.iIsHEVCSupport != 1)
                        {
                            curInfo = new ZENTERIX.MultiStreamInfo();
                            curInfo.sDisplayName = subitem.sDisplayName;
                            curInfo.iBitRate = subitem.iBitRate;
                            curInfo.iCodecType = subitem.iCodecType;
                            curInfo.iCompatibleFlag = subitem.iCompatibleFlag;
                            curInfo.iHEVCBitRate = -1;
                        }
                        else
                        {
                            curInfo = subitem;
                        }

                        VideoStreamItem cStreamItem = new VideoStreamItem();
                        // For example, CDN type "A" with bit rate 2000 gives the tag "A_2000".
                        cStreamItem.sCheckTag = item.sCdnType + "_" + subitem.iBitRate.ToString();
                        cStreamItem.sDisplayName = subitem.sDisplayName;
                        cStreamItem.LineIndex = LineIndex;
                        cStreamItem.LiveRate = LiveBitRate;
                        cStreamItem.MultiStreamInfo = curInfo;
                        cStreamItem.StreamInfo = item;
                        cLine.vStreamItems.Add(cStreamItem);
                    }
                }

                LogHelper.LogInfo(logInfo);

                // Falls back to the first built line when no line matched the chosen CDN type,
                // including when SelectLine returned "".
                if (selectLine == null && vLines.Count > 0)
                {
                    selectLine = vLines[0];
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged; vLines may already hold some lines added before the
                // failure.
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Joins every pair as "key:value; ", so {a:1, b:2} gives "a:1; b:2; "; null or empty input
        /// gives "".
        /// </summary>
        internal static string GetStreamExtInfoShowString(Dictionary<string, string> dictExt)
        {
            string showString = "";
            try
            {
                if (dictExt == null || dictExt.Count <= 0)
                {
                    return showString;
                }

                foreach (var item in dictExt)
                {
                    showString += string.Format("{0}:{1}; ", item.Key, item.Value);
                }                
            }
            catch { }

            return showString;
        }

        /// <summary>
        /// Returns the CDN type to start on, or "" when nothing is eligible or an error occurs.
        /// </summary>
        internal static string SelectLine(ZENTERIX.BeginLiveNotice tNotice)
        {
            try
            {
                List<ZENTERIX.StreamInfo> pollingList = new List<ZENTERIX.StreamInfo>();
                List<ZENTERIX.StreamInfo> normalList = new List<ZENTERIX.StreamInfo>();

                Int32 totalRate = 0;
                Int32 choose = 0;
                Int32 realIdx = 0;
                string otherCdnType = "";
                foreach (var item in tNotice.vStreamInfo)
                {
                    // Priority -1 excludes the entry from both selection lists.
                    if (item.iPCPriorityRate == -1)
                    {
                        continue;
                    }

                    if (item.iPCPriorityRate == 0)
                    {
                        normalList.Add(item);
                    }
                    else if (item.iPCPriorityRate == -999)
                    {
                        // Written back into the notice, so later readers see 0 instead of -999.
                        item.iPCPriorityRate = 0;
                        normalList.Add(item);
                        // An index-4 entry with priority -999 is returned outright; if several
                        // match, the last one is used.
                        if (item.iLineIndex == 4)
                        {
                            otherCdnType = item.sCdnType;
                        }
                    }
                    else
                    {
                        // Any other nonzero rate becomes a positive weight, e.g. -30 becomes 30,
                        // and is stored back in the notice.
                        item.iPCPriorityRate = Math.Abs(item.iPCPriorityRate);
                        pollingList.Add(item);
                        totalRate += item.iPCPriorityRate;
                    }
                }

                if (!string.IsNullOrEmpty(otherCdnType))
                {
                    return otherCdnType;
                }

                int idx = 0;
                // With no weights, one zero-priority entry is picked uniformly at random, or "" if
                // none exist.
                if (totalRate == 0)
                {
                    if (normalList.Count == 0)
                    {
                        return "";
                    }
                    idx = rnd.Next(normalList.Count);
                    return normalList[idx].sCdnType;
                }

                // Draws 1..totalRate and subtracts weights in order. With weights 30 and 70, a
                // draw of 45 leaves 15 after the first weight and -55 after the second, so the
                // second entry is returned. Each entry's chance is its weight divided by the
                // total. The loop ends because the weights sum to totalRate.
                choose = rnd.Next(1, totalRate + 1);
                realIdx = 0;
                while (true)
                {
                    choose -= pollingList[realIdx++].iPCPriorityRate;
                    if (choose <= 0)
                    {
                        break;
                    }
                }

                return pollingList[realIdx - 1].sCdnType;
            }
            catch
            {
                // An empty result makes GetStreamLine fall back to its first line.
                return "";
            }
        }
    }
}
