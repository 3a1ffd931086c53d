/*
 * Turns a BeginLiveNotice into a set of CDN lines and picks the line to start playback on.
 * GetStreamLine first calls SelectLine, which draws one CDN name at random weighted by
 * iPCPriorityRate and rewrites those rates in place. It then filters the multi-stream list by HDR
 * flags, H.265 support and the live bit rate. Finally it builds one VideoLineItem for each usable
 * StreamInfo, each holding a VideoStreamItem for every kept stream. The line whose sCdnType
 * matches the drawn name is returned; otherwise the last line built is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTERIX;

namespace Zenterix.HomePageEx2.Model
{
    internal static class StreamFunc
    {
        /// <summary>
        /// A single generator shared by every SelectLine call, so successive draws come from one
        /// sequence.
        /// </summary>
        private static Random rnd = new Random();
        /// <summary>
        /// Returns the chosen line with all its stream options. It returns null when the notice or
        /// any of its lists is null, or when no StreamInfo qualifies. On an exception the error is
        /// logged and whatever line was picked by then is returned, which may be null or hold only
        /// part of its streams.
        /// </summary>
        internal static VideoLineItem GetStreamLine(BeginLiveNotice tNotice, int LiveBitRate, bool bSupportH265)
        {
            VideoLineItem resVideoLineItem = null;
            try
            {
                // All four lists must be non-null, vCdnList included, or no line is returned.
                if (tNotice == null || tNotice.vMultiStreamInfo == null || tNotice.vStreamInfo == null
                    || tNotice.vCdnList == null || tNotice.vMultiStreamInfo == null)
                    return resVideoLineItem;

                // Must run before the line loop below. SelectLine turns -999 rates into 0 and
                // other negatives except -1 into their absolute values, so afterwards only -1
                // lines fail the iPCPriorityRate >= 0 test.
                string selectStreamLineName = SelectLine(tNotice);
                // HDR_BIT is 1<<13 and AST3_BIT is 1<<14 within iCompatibleFlag. H265Coding masks
                // the low four bits of iCodecType, so the checks below treat any codec type with
                // one of those bits set as H.265.
                int HDR_BIT = 8192; //HDR标记
                int AST3_BIT = 16384;
                int H265Coding = 0x0f; //1<<3 | 1<<2 | 1<<1 | 1   1111
                string logInfo = "Line Info: \r\n";
                List<MultiStreamInfo> vMultiStreamInfo = new List<MultiStreamInfo>();

                //正常iLiveBitRate取不到才是0，这种情况下不管是否支持应该把原画放上去
                int H265BitRate = -1;
                // Only the first stream that matches H265Coding with iBitRate 0 sets the
                // threshold: H265BitRate becomes LiveBitRate, and it stays -1 when no stream
                // matches.
                foreach (var item in tNotice.vMultiStreamInfo)
                {
                    if ((item.iCodecType & H265Coding) > 0 && item.iBitRate == 0)
                    {
                        H265BitRate = LiveBitRate;
                        LogHelper.LogInfo($"H265 name:{item.sDisplayName}, LiveBitRate:{H265BitRate}, H265Support:{bSupportH265}");
                        break;
                    }
                }

                foreach (var item in tNotice.vMultiStreamInfo)
                {
                    bool isHdr = (item.iCompatibleFlag & HDR_BIT) > 0;
                    bool isAst3 = (item.iCompatibleFlag & AST3_BIT) > 0;

                    // A stream with the HDR bit but not the AST3 bit is dropped in every case; one
                    // with AST3, with or without HDR, is kept by the next test.
                    if (isHdr && !isAst3)
                    {
                        LogHelper.LogInfo($"Ignore pure HDR name:{item.sDisplayName}, iCompatibleFlag:{item.iCompatibleFlag}");
                        continue;
                    }

                    // With no positive threshold (no bit-rate-0 H.265 stream, or LiveBitRate 0 or
                    // below), every remaining stream is kept.
                    if (H265BitRate <= 0 || isHdr || isAst3)
                    {
                        vMultiStreamInfo.Add(item);
                    }
                    else
                    {
                        //这个分支是原画流，已经根据开关来指定了码率 视频码率 !=0 不是原画
                        if ((item.iCodecType & H265Coding) > 0 && item.iBitRate == 0)
                        {
                            // The bit-rate-0 H.265 stream is kept only when the client supports
                            // H.265.
                            if (bSupportH265)
                            {
                                vMultiStreamInfo.Add(item);
                            }
                            else
                            {
                                LogHelper.LogInfo($"Ignore H265 original stream:{item.sDisplayName}, iCompatibleFlag:{item.iCompatibleFlag}");
                            }
                        }
                        else
                        {
                            // Example with LiveBitRate 4000 and streams at H.265 0, 8000 and 2000:
                            // with bSupportH265 the 0 and 2000 streams are kept and 8000 is
                            // dropped; without it the 0 stream is dropped and 8000 and 2000 are
                            // kept.
                            if (bSupportH265 && item.iBitRate > H265BitRate)
                            {
                                LogHelper.LogInfo($"Ignore more than H265 original bit rate stream:{item.sDisplayName}, iCompatibleFlag:{item.iCompatibleFlag}, iBitRate:{item.iBitRate}");
                                continue;
                            }
                            vMultiStreamInfo.Add(item);
                        }
                    }
                }

                // One entry for each qualifying StreamInfo, in notice order; the last entry is the
                // fallback result.
                List<VideoLineItem> vVideoLineItems = new List<VideoLineItem>();
                foreach (var info in tNotice.vStreamInfo)
                {
                    // The log text covers every StreamInfo, including the ones skipped below.
                    logInfo += string.Format("iLineIndex:{0} sCdnType={1},iPCPriorityRate={2}, iIsHEVCSupport={3}, ext info:{4} \r\n",
                                             info.iLineIndex, info.sCdnType, info.iPCPriorityRate, info.iIsHEVCSupport, GetStreamExtInfoShowString(info.mpExtArgs));
                    // Lines typed OLD_YY, and lines still negative after SelectLine (only -1), get
                    // no VideoLineItem.
                    if (info.sCdnType != "OLD_YY" && info.iPCPriorityRate >= 0)
                    {
                        int lineIndex = info.iLineIndex;
                        VideoLineItem videoLineItem = new VideoLineItem();
                        videoLineItem.sCdnType = info.sCdnType;
                        videoLineItem.LineIndex = info.iLineIndex;
                        videoLineItem.LineName = string.Format("线路{0}", info.iLineIndex);
                        videoLineItem.vStreamItems = new List<VideoStreamItem>();
                        vVideoLineItems.Add(videoLineItem);
                        // If several StreamInfo entries share the drawn sCdnType, the last one
                        // becomes the result.
                        if (selectStreamLineName == info.sCdnType)
                        {
                            resVideoLineItem = videoLineItem;
                        }
                        // Every kept stream is attached to every line, so each line has as many
                        // stream items as the filtered list has entries.
                        foreach (var multiStreamInfo in vMultiStreamInfo)
                        {
                            logInfo += string.Format("  iCodecType={0}, sCdnType={1}, iBitRate={2}, sDisplayName={3}, LiveBiteRate={4}, iHEVCBitRate={5}, iCompatibleFlag={6} \r\n",
                                                     multiStreamInfo.iCodecType, info.sCdnType, multiStreamInfo.iBitRate, multiStreamInfo.sDisplayName, LiveBitRate, multiStreamInfo.iHEVCBitRate, multiStreamInfo.iCompatibleFlag);
                            //如果客户端不支持H265需要创建一个新的Stream Model，用于屏蔽掉对heve的探测
                            MultiStreamInfo stream = null;
                            // A line without iIsHEVCSupport == 1 gets a fresh MultiStreamInfo
                            // carrying five fields, with iHEVCBitRate forced to -1. Lines that do
                            // support HEVC share the filtered instance itself, so a change to it
                            // is seen on all of them.
                            if (info.iIsHEVCSupport != 1)
                            {
                                stream = new MultiStreamInfo();
                                stream.sDisplayName = multiStreamInfo.sDisplayName;
                                stream.iBitRate = multiStreamInfo.iBitRate;
                                stream.iCodecType = multiStreamInfo.iCodecType;
                                stream.iCompatibleFlag = multiStreamInfo.iCompatibleFlag;
                                stream.iHEVCBitRate = -1; //强制禁止H265 bitrate
                            }
                            else
                            {
                                stream = multiStreamInfo;
                            }

                            // vLineBitrate is not assigned here and stays null.
                            VideoStreamItem videoStreamItem = new VideoStreamItem();
                            videoStreamItem.LineIndex = lineIndex;
                            videoStreamItem.LiveRate = LiveBitRate;
                            videoStreamItem.MultiStreamInfo = stream;
                            videoStreamItem.StreamInfo = info;

                            videoLineItem.vStreamItems.Add(videoStreamItem);
                        }
                    }
                }
                LogHelper.LogInfo(logInfo);
                // Fallback when the drawn name matched no built line, for example an empty name
                // from SelectLine or a name that only an OLD_YY line carries.
                if (resVideoLineItem == null && vVideoLineItems.Count > 0)
                {
                    resVideoLineItem = vVideoLineItems.Last();
                }
            }
            catch (System.Exception e)
            {
                // Only the message is logged, and the line picked before the exception, if any, is
                // still returned.
                LogHelper.LogError(e.Message);
            }
            return resVideoLineItem;
        }

        /// <summary>
        /// Formats the extra args as key:value pairs, each followed by "; "; for example {a=1, b=2}
        /// gives "a:1; b:2; " in the dictionary's enumeration order. A null or empty dictionary
        /// gives an empty string, and an exception returns the text built so far.
        /// </summary>
        internal static string GetStreamExtInfoShowString(Dictionary<string, string> dictExt)
        {
            string extArgs = "";
            try
            {
                if (dictExt == null || dictExt.Count <= 0)
                    return extArgs;

                foreach (var item in dictExt)
                    extArgs += $"{item.Key}:{item.Value}; ";
            }
            catch
            {

            }

            return extArgs;
        }

        /// <summary>
        /// Draws one CDN name from the notice's StreamInfo list. Rates of -1 are ignored, 0 and
        /// -999 go to an unweighted pool, and any other value goes by its absolute value to a
        /// weighted pool. A -999 line with iLineIndex 4 overrides everything; otherwise the
        /// weighted pool is used when its total is above 0, then a uniform pick from the unweighted
        /// pool, then "". The rates are rewritten on the notice's own objects, so a second call no
        /// longer sees the -999 marker. Any exception, a null notice included, yields "".
        /// </summary>
        internal static string SelectLine(BeginLiveNotice tNotice)
        {
            try
            {
                List<StreamInfo> hasScoreStreamInfo = new List<StreamInfo>();
                List<StreamInfo> noScoreStreamInfo = new List<StreamInfo>();
                int totalScore = 0;
                int selectIndex = 0;
                string bak4Line = "";
                foreach (var item in tNotice.vStreamInfo)
                {
                    if (item.iPCPriorityRate != -1)
                    {
                        if (item.iPCPriorityRate == 0)
                        {
                            noScoreStreamInfo.Add(item);
                        }
                        else if (item.iPCPriorityRate == -999)//特殊处理后置线路发布平台比例
                        {
                            item.iPCPriorityRate = 0;
                            noScoreStreamInfo.Add(item);
                            // When several -999 lines have index 4, the last one in list order is
                            // returned.
                            if (item.iLineIndex == 4)
                                bak4Line = item.sCdnType;
                        }
                        else
                        {
                            item.iPCPriorityRate = System.Math.Abs(item.iPCPriorityRate);
                            hasScoreStreamInfo.Add(item);
                            totalScore += item.iPCPriorityRate;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(bak4Line))
                    return bak4Line;

                selectIndex = 0;
                if (totalScore == 0)
                {
                    if (noScoreStreamInfo.Count == 0)
                        return "";

                    // Uniform pick: each zero-rate line has a chance of 1/Count.
                    selectIndex = rnd.Next(noScoreStreamInfo.Count);
                    return noScoreStreamInfo[selectIndex].sCdnType;
                }
                else
                {
                    // Roulette draw. With rates 30 and 70 the total is 100 and the draw is 1..100.
                    // A draw of 45 subtracts 30 (15 left) and then 70 (-55 left), stopping with
                    // startIndex 2, so the second line wins. Draws of 1..30 pick the first line,
                    // so each line's chance is proportional to its rate.
                    selectIndex = rnd.Next(1, totalScore + 1);
                    int startIndex = 0;
                    while (selectIndex > 0)
                    {
                        selectIndex -= hasScoreStreamInfo[startIndex++].iPCPriorityRate;
                    }
                    // startIndex has already moved one past the line that brought the draw to 0 or
                    // below, hence the -1.
                    return hasScoreStreamInfo[startIndex - 1].sCdnType;
                }
            }
            catch
            {
                return "";
            }
        }

    }
}
