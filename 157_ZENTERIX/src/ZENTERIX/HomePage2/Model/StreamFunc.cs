/*
 * Builds the playable line list for a live room from a BeginLiveNotice. SelectLine first picks a
 * CDN type by a weighted random draw over the notice's stream lines. GetStreamLine then filters
 * the multi-bitrate entries and attaches the survivors to every eligible line. It returns the line
 * whose sCdnType matched the draw, or the last line built when none matched, or null on missing
 * input. SelectLine rewrites iPCPriorityRate on the notice's StreamInfo objects, and
 * GetStreamLine's later line filter depends on those rewritten values, so the call order matters.
 */
using Zenterix.MediaPlay;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenterix.HomePage2.Model
{
    internal static class StreamFunc
    {
        //生成码率
        internal static VideoLineItem GetStreamLine(ZENTERIX.BeginLiveNotice tNotice, int LiveBitRate, bool bSupportH265)
        {
            VideoLineItem selectItem = null;
            try
            {
                // Any missing collection returns null before SelectLine runs, so SelectLine never
                // sees a null vStreamInfo from here.
                if (tNotice == null || tNotice.vMultiStreamInfo == null || tNotice.vStreamInfo == null || tNotice.vCdnList == null || tNotice.vMultiStreamInfo == null)
                {
                    return selectItem;
                }

                // Must run before the line loop below. It turns -999 priorities into 0 and other
                // negative ones, except -1, into their absolute value, so those lines pass the
                // iPCPriorityRate < 0 skip; only -1 lines stay excluded.
                string strCDNType = SelectLine(tNotice);

                const int COMPATIBLE_FLAG_HDR = 8192;  //标记HDR标样，包含这个值是HDR标注，同时包含16384表示是SDR
                // Bit 14: a stream with both bits (8192 | 16384 = 24576) is kept, while one with
                // only 8192 is dropped.
                const int COMPATIBLE_FLAG_SDR = 16384;

                // Mask of the low four codec bits; any of them set counts as a match.
                int GETSTREAM_BITRATE_IGNORE = 15;

                string strStreamLog = "Line Info: \r\n";

                List<ZENTERIX.MultiStreamInfo> vTarget = new List<ZENTERIX.MultiStreamInfo>();
                // Stays -1 unless a stream with a masked codec bit and iBitRate 0 exists; it then
                // takes LiveBitRate. A LiveBitRate of 0 or below leaves both filtering branches
                // below inactive.
                int NewLiveRate = -1;
                foreach (ZENTERIX.MultiStreamInfo infoMulti in tNotice.vMultiStreamInfo)
                {
                    if ((infoMulti.iCodecType & GETSTREAM_BITRATE_IGNORE) > 0 && infoMulti.iBitRate == 0)
                    {
                        NewLiveRate = LiveBitRate;
                        LogHelper.LogInfo(string.Format("H265 name:{0}, LiveBitRate:{1}, H265Support:{2}", infoMulti.sDisplayName, NewLiveRate, bSupportH265));
                        break;
                    }
                }

                foreach (ZENTERIX.MultiStreamInfo infoMulti in tNotice.vMultiStreamInfo)
                {
                    bool bHdr = (infoMulti.iCompatibleFlag & COMPATIBLE_FLAG_HDR) > 0;
                    bool bSdr = (infoMulti.iCompatibleFlag & COMPATIBLE_FLAG_SDR) > 0;
                    if (bHdr && !bSdr)
                    {
                        LogHelper.LogInfo(string.Format("Ignore pure HDR name:{0}, iCompatibleFlag:{1}", infoMulti.sDisplayName, infoMulti.iCompatibleFlag));
                        continue;
                    }
                    // The zero-bitrate masked-codec stream is kept only when bSupportH265 is true.
                    // A zero-bitrate stream carrying both HDR and SDR bits skips this branch and
                    // the next and is always kept.
                    if (NewLiveRate > 0 && !bHdr && (infoMulti.iCodecType & GETSTREAM_BITRATE_IGNORE) > 0 && infoMulti.iBitRate == 0)
                    {
                        if (bSupportH265)
                        {
                            vTarget.Add(infoMulti);
                        }
                        else
                        {
                            LogHelper.LogInfo(string.Format("Ignore H265 original stream:{0}, iCompatibleFlag:{1}", infoMulti.sDisplayName, infoMulti.iCompatibleFlag));
                        }
                    }
                    else if (NewLiveRate > 0 && !bHdr && bSupportH265 && infoMulti.iBitRate > NewLiveRate)
                    {
                        LogHelper.LogInfo(string.Format("Ignore more than H265 original bit rate stream:{0}, iCompatibleFlag:{1}, iBitRate:{2}", infoMulti.sDisplayName, infoMulti.iCompatibleFlag, infoMulti.iBitRate));
                    }
                    else
                    {
                        vTarget.Add(infoMulti);
                    }
                }


                List<VideoLineItem> vLines = new List<VideoLineItem>();

                foreach (ZENTERIX.StreamInfo streamInfo in tNotice.vStreamInfo)
                {
                    // The log records every line, including those skipped just below.
                    strStreamLog += $"iLineIndex:{streamInfo.iLineIndex} sCdnType={streamInfo.sCdnType},iPCPriorityRate={streamInfo.iPCPriorityRate}, iIsHEVCSupport={streamInfo.iIsHEVCSupport}, ext info:{GetStreamExtInfoShowString(streamInfo.mpExtArgs)} \r\n";

                    //部分线路在PC上面不设置
                    if (streamInfo.sCdnType == "OLD_YY" || streamInfo.iPCPriorityRate < 0)
                    {
                        continue;
                    }

                    int iLineIndex = streamInfo.iLineIndex;

                    VideoLineItem line = new VideoLineItem();
                    line.sCdnType = streamInfo.sCdnType;
                    line.LineIndex = streamInfo.iLineIndex;
                    line.LineName = string.Format("线路{0}", streamInfo.iLineIndex);
                    line.vStreamItems = new List<VideoStreamItem>();
                    vLines.Add(line);

                    // If several lines share the drawn sCdnType, the last one wins because the
                    // assignment repeats.
                    if (strCDNType == streamInfo.sCdnType)
                    {
                        selectItem = line;
                    }
             
                    foreach (ZENTERIX.MultiStreamInfo multi in vTarget)
                    {

                        strStreamLog += string.Format("  iCodecType={0}, sCdnType={1}, iBitRate={2}, sDisplayName={3}, LiveBiteRate={4}, iHEVCBitRate={5}, iCompatibleFlag={6} \r\n",
                            multi.iCodecType, streamInfo.sCdnType, multi.iBitRate, multi.sDisplayName, LiveBitRate, multi.iHEVCBitRate,
                            multi.iCompatibleFlag);

                        ZENTERIX.MultiStreamInfo infoStream = null;
                        // Lines without HEVC support get a fresh copy with iHEVCBitRate -1,
                        // leaving the shared entry untouched. HEVC lines all reference the same
                        // vTarget object, so a change made through one item shows on every such
                        // line.
                        if (streamInfo.iIsHEVCSupport != 1)
                        {
                            //线路不支持HEVC
                            infoStream = new ZENTERIX.MultiStreamInfo();
                            infoStream.sDisplayName = multi.sDisplayName;
                            infoStream.iBitRate = multi.iBitRate;
                            infoStream.iCodecType = multi.iCodecType;
                            infoStream.iCompatibleFlag = multi.iCompatibleFlag;
                            infoStream.iHEVCBitRate = -1;
                        }
                        else
                        {
                            infoStream = multi;
                        }

                        VideoStreamItem item = new VideoStreamItem();
                        item.LineIndex = iLineIndex;
                        // Stores the caller's LiveBitRate, not NewLiveRate, so it holds the passed
                        // value even when no zero-bitrate stream was found.
                        item.LiveRate = LiveBitRate;
                        item.MultiStreamInfo = infoStream;
                        item.StreamInfo = streamInfo;
                        line.vStreamItems.Add(item);

                    }
                }
                LogHelper.LogInfo(strStreamLog);
                // Falls back to the last built line when the drawn type matched none, for example
                // when SelectLine returned an empty string.
                if (selectItem == null && vLines.Count > 0)
                {
                    selectItem = vLines.Last();
                }
            }
            catch (Exception ex)
            {
                // On an exception the method still returns selectItem as it stood, which may be
                // null or a line whose stream list is only partly filled.
                LogHelper.LogError(ex.Message);
            }
            return selectItem;
        }

        /// <summary>
        /// Flattens the extension map into "key:value; " pairs for logging; null or empty input
        /// gives an empty string.
        /// </summary>
        internal static string GetStreamExtInfoShowString(Dictionary<string, string> dictExt)
        {
            string str = "";
            try
            {
                if (dictExt == null || dictExt.Count <= 0)
                {
                    return str;
                }
                foreach (var infoKeyValue in dictExt)
                {
                    str += string.Format("{0}:{1}; ", infoKeyValue.Key, infoKeyValue.Value);
                }
            }
            catch
            {

            }
            return str;
        }

        /// <summary>
        /// Draws one CDN type from vStreamInfo. Lines at -1 are ignored, and lines at 0 or -999
        /// (reset to 0) go to a uniform fallback pool. All other lines are weighted by the absolute
        /// value of their priority. A -999 line with iLineIndex 4 overrides the draw entirely, and
        /// if several exist, the last one seen wins.
        /// </summary>
        internal static string SelectLine(ZENTERIX.BeginLiveNotice tNotice)
        {
            try
            {
                List<ZENTERIX.StreamInfo> statisticLines = new List<ZENTERIX.StreamInfo>();
                List<ZENTERIX.StreamInfo> iprLines = new List<ZENTERIX.StreamInfo>();
                int iPCPriorityRateTotal = 0;
                int iPriorityRateOld = 0;
                string strArgelineType = "";
                foreach (ZENTERIX.StreamInfo info in tNotice.vStreamInfo)
                {
                    if (info.iPCPriorityRate == -1)
                    {
                        continue;
                    }
                    if (info.iPCPriorityRate == 0)
                    {
                        iprLines.Add(info);
                    }
                    else if (info.iPCPriorityRate == -999)
                    {
                        info.iPCPriorityRate = 0;
                        iprLines.Add(info);
                        //当ypp server配置ali_l4线路不可用时，启动异地站点由lb轮训获得ali_l4线，pc客户端会选取到不可用线路
                        //为避免pc选取到negative的ali_l4，pc客户端启动时生成虚拟线路ali_l4_argebackup
                        //在获取直播间线路时遇到ali_l4 返回ali_l4_argebackup
                        if (info.iLineIndex == 4)
                        {
                            strArgelineType = info.sCdnType;
                        }
                    }
                    else
                    {
                        // Negative weights count by magnitude and are written back to the shared
                        // StreamInfo, so a second call sees them as positive.
                        info.iPCPriorityRate = Math.Abs(info.iPCPriorityRate);
                        statisticLines.Add(info);
                        iPCPriorityRateTotal = iPCPriorityRateTotal + info.iPCPriorityRate;
                    }
                }

                //ali_l4线把cdntype替换成ali_l4_argebackup，主要是统计需要把线路切换成主链路
                if (!string.IsNullOrEmpty(strArgelineType))
                    return strArgelineType;

                int targetPR = 0;
                // Only zero-weight lines remain: pick one uniformly, or return an empty string if
                // there are none.
                if (iPCPriorityRateTotal == 0)
                {
                    if (iprLines.Count == 0)
                    {
                        return "";
                    }
                    else
                    {
                        targetPR = rnd.Next(iprLines.Count);
                        return iprLines[targetPR].sCdnType;
                    }
                }

                // Roulette draw: with weights 3 and 1 the total is 4 and targetPR falls in 1–4. A
                // draw of 4 subtracts 3 then 1 and stops at 0 with the index past the second line,
                // so the second type is returned, while draws 1–3 return the first.
                targetPR = rnd.Next(1, iPCPriorityRateTotal + 1);
                iPriorityRateOld = 0;
                while (targetPR > 0)
                {
                    targetPR -= statisticLines[iPriorityRateOld++].iPCPriorityRate;
                }
                return statisticLines[iPriorityRateOld - 1].sCdnType;
            }
            catch
            {
                // Any exception yields an empty string, which GetStreamLine treats as no preferred
                // line.
                return "";
            }
        }

        /// <summary>
        /// One generator for every call, so repeated draws continue one sequence instead of
        /// creating new generators.
        /// </summary>
        static Random rnd = new Random();

    }
}
