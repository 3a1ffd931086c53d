/*
 * Turns a BeginLiveNotice into the list of selectable lines and picks the stream that should start
 * playing. Both handlers skip the "OLD_YY" type and build one LineItem per accepted StreamInfo.
 * Each line gets a StreamItem for every MultiStreamInfo bitrate that passes the bitrate filter,
 * and the item on the chosen sCdnType whose bitrate equals iPCDefaultBitRate becomes the playing
 * stream. StreamLineHandle rolls the sCdnType inline and moves backup-line picks to a random line
 * through GetRecommendRateIndex, while StreamLineHandleForP2P asks SelectLine for a weighted pick.
 * Both share one Random, and both log and swallow exceptions.
 */
using ZENTERIX;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.WatchFrame.VideoStream
{
    internal static class StreamFunc
    {
        /// <summary>
        /// Line index treated as the backup line: when StreamLineHandle lands on it, it draws a
        /// random line instead and steps past a line with this index.
        /// </summary>
        private const int BackupLineIndex = 3;
        /// <summary>
        /// Shared by the inline roll in StreamLineHandle and the weighted pick in SelectLine.
        /// </summary>
        private static Random rnd = new Random();
        /// <summary>
        /// Appends to vLines without clearing it, so lines already in the collection count toward
        /// the fallbacks below, and it sets playingStreamOut only when a stream is found. With
        /// IsVlc, streams with a negative iPCPriorityRate still get lines but never join the roll.
        /// Any exception is logged and ends the method with whatever was built so far.
        /// </summary>
        internal static void StreamLineHandle(BeginLiveNotice tNotice, ref StreamItem playingStreamOut, ref ObservableCollection<LineItem> vLines, int LiveBitRate, bool IsHevc, bool IsVlc)
        {
            string sCdnType = "";
            try
            {
                if (tNotice == null || tNotice.vMultiStreamInfo == null || tNotice.vStreamInfo == null
                    || tNotice.vCdnList == null || tNotice.vMultiStreamInfo == null)
                    return;                

                bool ok = false;
                // The roll is in 1..100, because rnd.Next() is non-negative and its remainder is
                // 0..99. Each stream with a non-negative rate either covers what is left of rr or
                // subtracts its rate from it. For example, rates 30, 50, 20 with rr 60 give
                // 60-30=30, and then 50 >= 30 picks the second stream. If the rates never reach
                // rr, sCdnType stays empty.
                double rr = rnd.Next() % 100 + 1;

                foreach (StreamInfo tStream in tNotice.vStreamInfo)
                {
                    TafLog log = new TafLog(string.Format("ZENTERIX.BeginLiveNotice VideoStream.StreamItem sCdnType={0},iPCPriorityRate={1}", tStream.sCdnType, tStream.iPCPriorityRate), false);
                    Impl.PostMessage(log);
                    if (tStream.sCdnType == "OLD_YY")
                        continue;
                    if (tStream.iPCPriorityRate >= 0)
                    {
                        // Once a stream wins, later streams no longer take part in the roll, so
                        // the first such stream is kept.
                        if (sCdnType == "" && tStream.iPCPriorityRate >= rr)
                            sCdnType = tStream.sCdnType;
                        else
                            rr -= tStream.iPCPriorityRate;

                    }
                    else if (!IsVlc)
                    {
                        // Without IsVlc, a negative iPCPriorityRate drops the stream entirely, so
                        // it gets no line.
                        continue;
                    }

                    int iLineIndex = tStream.iLineIndex;
                    LineItem tLine = new LineItem();
                    tLine.sCdnType = tStream.sCdnType;
                    tLine.LineIndex = tStream.iLineIndex;
                    tLine.LineName = String.Format("线路{0}：", tStream.iLineIndex);
                    tLine.vStreamItems = new ObservableCollection<StreamItem>();
                    vLines.Add(tLine);
                    // Depends only on the notice, so it is the same for every stream; codec types
                    // 1, 4 and 6 set it.
                    bool Isyuv420H265 = ((tNotice.iCodecType == 4 || tNotice.iCodecType == 1 || tNotice.iCodecType == 6) ? true : false);
                    foreach (MultiStreamInfo tMultiInfo in tNotice.vMultiStreamInfo)
                    {
                        TafLog log1 = new TafLog(string.Format("iCodecType={0},sCdnType={1},iBitRate={2},sDisplayName={3},LiveBiteRate={4}, IsHevc={5}, IsH265={6}", new object[] { tMultiInfo.iCodecType, tStream.sCdnType, tMultiInfo.iBitRate, tMultiInfo.sDisplayName, LiveBitRate, IsHevc, Isyuv420H265 }), false);
                        Impl.PostMessage(log1);
                        if (IsHevc)
                        {
                            // With IsHevc, only bitrates strictly below LiveBitRate are kept; with
                            // LiveBitRate 4000, the entries 4000 and 8000 are left out.
                            if (tMultiInfo.iBitRate >= LiveBitRate)
                                continue;
                        }
                        else
                        {
                            if (Isyuv420H265 && tMultiInfo.iBitRate == 0)//非Hevc,录播的码率为0时，什么都不播放返回
                                continue;
                        }
                        StreamItem tStreamItem = new StreamItem();
                        // The tag joins the stream's sCdnType and the bitrate, so type "X" with
                        // bitrate 2000 gives "X_2000".
                        tStreamItem.sCheckTag = tStream.sCdnType + "_" + tMultiInfo.iBitRate.ToString();
                        tStreamItem.sDisplayName = tMultiInfo.sDisplayName;
                        tStreamItem.LineIndex = iLineIndex;
                        tStreamItem.LiveRate = LiveBitRate;//直播码率
                        tStreamItem.MultiStreamInfo = tMultiInfo;
                        tStreamItem.StreamInfo = tStream;
                        tLine.vStreamItems.Add(tStreamItem);
                        // If several items match, the last one built wins, because each match
                        // overwrites playingStreamOut.
                        if (sCdnType == tStream.sCdnType && tNotice.iPCDefaultBitRate == tMultiInfo.iBitRate)
                        {

                            playingStreamOut = tStreamItem;
                            ok = true;
                        }
                    }
                }

                // Also runs when nothing matched the default. A successful pick here replaces any
                // matched stream, while a failed pick leaves playingStreamOut as it was.
                if (!ok || (playingStreamOut!=null && playingStreamOut.LineIndex == BackupLineIndex))//播放的是备用线路时，随机一个线路
                {
                    try
                    {
                        if (vLines != null && vLines.Count > 0)
                        {
                            int randLineIndex = rnd.Next(0, vLines.Count);
                            if(randLineIndex < 0 || randLineIndex >= vLines.Count || vLines[randLineIndex].LineIndex == BackupLineIndex)
                            {
                                randLineIndex = (randLineIndex + 1)% vLines.Count;
                            }
                            // Gives the line's item matching iPCDefaultBitRate, else its first
                            // item. For a line with no items it gives -1, which leaves ok false so
                            // the last fallback can run.
                            int rateIndex = GetRecommendRateIndex(vLines[randLineIndex].vStreamItems, tNotice.iPCDefaultBitRate);
                            if (rateIndex >= 0)
                            {
                                playingStreamOut = vLines[randLineIndex].vStreamItems[rateIndex];
                                ok = true;
                            }
                            TafLog log1 = new TafLog(string.Format("randLineIndex={0}, rateIndex={1}, vLineCout={2}", randLineIndex, rateIndex, vLines.Count), false);
                            Impl.PostMessage(log1);
                        }
                    }
                    catch(Exception ex)
                    {
                        TafLog log2 = new TafLog(ex.Message, true);
                        Impl.PostMessage(log2);
                    }
                }

                // As a last resort, takes the first item of the first line with the rolled
                // sCdnType, or with vLines[0]'s type when the roll picked nothing. A matching line
                // with no items is skipped, and ok is not set.
                if (!ok && vLines.Count > 0)
                {
                    if (sCdnType == "")
                    {
                        sCdnType = vLines[0].sCdnType;
                    }
                    foreach (LineItem tLine in vLines)
                    {
                        if (tLine.sCdnType == sCdnType && tLine.vStreamItems.Count > 0)
                        {
                            playingStreamOut = tLine.vStreamItems[0];
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TafLog log2 = new TafLog(ex.Message, true);
                Impl.PostMessage(log2);
            }
        }

        /// <summary>
        /// Builds lines the same way as StreamLineHandle, but the preferred sCdnType comes from
        /// SelectLine before the loop. Streams with a negative iPCPriorityRate are always left out,
        /// and there is no backup-line reroute.
        /// </summary>
        internal static void StreamLineHandleForP2P(BeginLiveNotice tNotice, ref StreamItem playingStreamOut, ref ObservableCollection<LineItem> vLines, int LiveBitRate, bool IsHevc)
        {
            string sCdnType = "";
            try
            {
                if (tNotice == null || tNotice.vMultiStreamInfo == null || tNotice.vStreamInfo == null
                    || tNotice.vCdnList == null || tNotice.vMultiStreamInfo == null)
                    return;

                bool ok = false;

                // SelectLine also weighs "OLD_YY" streams, which never get a line here, so its
                // result can name a type absent from vLines.
                sCdnType = SelectLine(tNotice);

                foreach (StreamInfo tStream in tNotice.vStreamInfo)
                {
                    TafLog log = new TafLog(string.Format("ZENTERIX.BeginLiveNotice VideoStream.StreamLineHandleForP2P sCdnType={0},iPCPriorityRate={1}", tStream.sCdnType, tStream.iPCPriorityRate), false);
                    Impl.PostMessage(log);
                    if (tStream.sCdnType == "OLD_YY")
                        continue;
                    if (tStream.iPCPriorityRate >= 0)
                    { }
                    else
                    {
                        continue;
                    }



                    int iLineIndex = tStream.iLineIndex;
                    LineItem tLine = new LineItem();
                    tLine.sCdnType = tStream.sCdnType;
                    tLine.LineIndex = tStream.iLineIndex;
                    tLine.LineName = String.Format("线路{0}：", tStream.iLineIndex);
                    tLine.vStreamItems = new ObservableCollection<StreamItem>();
                    vLines.Add(tLine);
                    bool Isyuv420H265 = ((tNotice.iCodecType == 4 || tNotice.iCodecType == 1 || tNotice.iCodecType == 6) ? true : false);
                    foreach (MultiStreamInfo tMultiInfo in tNotice.vMultiStreamInfo)
                    {
                        TafLog log1 = new TafLog(string.Format("iCodecType={0},sCdnType={1},iBitRate={2},sDisplayName={3},LiveBiteRate={4}, IsHevc={5}, IsH265={6}", new object[] { tMultiInfo.iCodecType, tStream.sCdnType, tMultiInfo.iBitRate, tMultiInfo.sDisplayName, LiveBitRate, IsHevc, Isyuv420H265 }), false);
                        Impl.PostMessage(log1);
                        if (IsHevc)
                        {
                            if (tMultiInfo.iBitRate >= LiveBitRate)
                                continue;
                        }
                        else
                        {
                            if (Isyuv420H265 && tMultiInfo.iBitRate == 0)//非Hevc,录播的码率为0时，什么都不播放返回
                                continue;
                        }
                        StreamItem tStreamItem = new StreamItem();
                        tStreamItem.sCheckTag = tStream.sCdnType + "_" + tMultiInfo.iBitRate.ToString();
                        tStreamItem.sDisplayName = tMultiInfo.sDisplayName;
                        tStreamItem.LineIndex = iLineIndex;
                        tStreamItem.LiveRate = LiveBitRate;//直播码率
                        tStreamItem.MultiStreamInfo = tMultiInfo;
                        tStreamItem.StreamInfo = tStream;
                        tLine.vStreamItems.Add(tStreamItem);
                        if (sCdnType == tStream.sCdnType && tNotice.iPCDefaultBitRate == tMultiInfo.iBitRate)
                        {

                            playingStreamOut = tStreamItem;
                            ok = true;
                        }
                    }
                }
                if (!ok && vLines.Count > 0)
                {
                    // Falls back to the first line's type both when SelectLine returned empty and
                    // when no built line carries its type, for example when it picked "OLD_YY".
                    if (sCdnType == "" || !vLines.Any(l => l.sCdnType == sCdnType))
                    {
                        sCdnType = vLines[0].sCdnType;
                    }
                    foreach (LineItem tLine in vLines)
                    {
                        if (tLine.sCdnType == sCdnType && tLine.vStreamItems.Count > 0)
                        {
                            playingStreamOut = tLine.vStreamItems[0];
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TafLog log2 = new TafLog(ex.Message, true);
                Impl.PostMessage(log2);
            }
        }

        /// <summary>
        /// Makes a weighted pick of an sCdnType among streams with a non-negative iPCPriorityRate.
        /// Positive rates act as weights, and zero-rate streams are drawn uniformly only when no
        /// positive rate exists. With neither, or on any exception such as a null vStreamInfo, the
        /// result is empty.
        /// </summary>
        internal static string SelectLine(BeginLiveNotice tNotice)
        {
            try
            {

                List<StreamInfo> vStreamInfo = new List<StreamInfo>();
                List<StreamInfo> vStreamInfoPriorityRateIsZero = new List<StreamInfo>();

                int iPriorityRateCount = 0;
                foreach (StreamInfo tStream in tNotice.vStreamInfo)
                {

                    if (tStream.iPCPriorityRate >= 0)
                    {
                        if (tStream.iPCPriorityRate == 0)
                        {
                            vStreamInfoPriorityRateIsZero.Add(tStream);
                        }
                        else
                        {
                            vStreamInfo.Add(tStream);
                            iPriorityRateCount += tStream.iPCPriorityRate;
                        }

                    }
                }

                int iRand = 0;
                if (iPriorityRateCount == 0)
                {
                    if (vStreamInfoPriorityRateIsZero.Count == 0)
                    {
                        return "";
                    }
                    iRand = rnd.Next(vStreamInfoPriorityRateIsZero.Count);

                    return vStreamInfoPriorityRateIsZero[iRand].sCdnType;
                }

                // Draws in 1..total and subtracts weights in list order until the draw is spent.
                // Weights 30, 50, 20 and a draw of 45 give 15, then -35, so index ends at 2 and
                // the step below turns it into the second stream.
                iRand = rnd.Next(1, iPriorityRateCount + 1);
                int index = 0;
                while (iRand > 0)
                {
                    iRand -= vStreamInfo[index++].iPCPriorityRate;
                }
                index = index - 1;
                return vStreamInfo[index].sCdnType;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the position of the first item whose bitrate equals defaultRate, or 0 when none
        /// does. It returns -1 for a null or empty list, or when reading an item throws.
        /// </summary>
        private static int GetRecommendRateIndex(ObservableCollection<StreamItem> items, int defaultRate)
        {
            try
            {
                if (items == null || items.Count == 0)
                    return -1;
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].MultiStreamInfo.iBitRate == defaultRate)
                        return i;
                }
                return 0;
            }
            catch (Exception)
            {

            }
            return -1;
        }
    }
}
