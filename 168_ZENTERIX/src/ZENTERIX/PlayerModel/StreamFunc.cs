/*
 * Builds the list of selectable CDN lines and stream qualities from a BeginLiveNotice and picks
 * the stream to play. GetStreamLine first calls SelectLine, which chooses a CDN type by a weighted
 * random draw over the lines' PC priority values and rewrites some of those values in place.
 * GetStreamLine then creates one LineItem per eligible line, with one StreamItem per multi-stream
 * entry, and marks as playing the item whose CDN and bitrate match that pick and the notice's
 * default bitrate. If nothing matches, it falls back to the first item of a line with the chosen
 * or first CDN type. Progress is logged through CommImpl messages and Trace.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

using ZENTERIX;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus;
using Zenterix.PlayerModel.VideoStream;

namespace Zenterix.PlayerModel
{
    internal static class StreamFunc
    {
        /// <summary>
        /// Results come back through the ref parameters: vLines is appended to rather than cleared,
        /// and playingStreamOut keeps its old value if the notice is incomplete or no stream can be
        /// chosen. Any exception is logged and swallowed, which can leave vLines only partly
        /// filled.
        /// </summary>
        internal static void GetStreamLine(BeginLiveNotice tNotice, ref StreamItem playingStreamOut, ref ObservableCollection<LineItem> vLines, int LiveBitRate)
        {

            string sSelectedCND = "";
                
            try
            {
                if(tNotice == null || tNotice.vMultiStreamInfo == null || tNotice.vStreamInfo == null || tNotice.vCdnList == null || tNotice.vMultiStreamInfo == null)
                {   
                    return;
                }

                //打标
                bool bMatch = false;

                // SelectLine must run before the filter below because it normalises priorities:
                // -999 becomes 0, and every other negative value except -1 becomes positive. After
                // this call only -1 lines are skipped here; for example, a line with -5 is turned
                // into 5 and kept.
                sSelectedCND = SelectLine(tNotice);
                foreach (var cndStream in tNotice.vStreamInfo)
                {
                    TafLog line = new TafLog(string.Format("ZENTERIX.BeginLiveNotice VideoStream.StreamLineHandleForP2P sCdnType={0},iPCPriorityRate={1}, iIsHEVCSupport={2}", cndStream.sCdnType, cndStream.iPCPriorityRate, cndStream.iIsHEVCSupport), false);
                    CommImpl.Impl.PostMessage(line);

                    //去掉大蓝CDN，跳过优先级小于0的线路
                    if (cndStream.sCdnType != "OLD_YY" && cndStream.iPCPriorityRate >= 0)
                    {
                        int nLineIndex = cndStream.iLineIndex;
                        LineItem line1 = new LineItem();
                        line1.sCdnType = cndStream.sCdnType;
                        line1.LineIndex = cndStream.iLineIndex;
                        line1.LineName = string.Format("线路{0}：", cndStream.iLineIndex);
                        line1.vStreamItems = new ObservableCollection<StreamItem>();
                        vLines.Add(line1);

                        foreach (var multistream in tNotice.vMultiStreamInfo)
                        {
                            TafLog line2 = new TafLog(string.Format("iCodecType={0},sCdnType={1},iBitRate={2},sDisplayName={3},LiveBiteRate={4}, iHEVCBitRate={5}", multistream.iCodecType, cndStream.sCdnType, multistream.iBitRate, multistream.sDisplayName, LiveBitRate, multistream.iHEVCBitRate), false);
                            CommImpl.Impl.PostMessage(line2);

                            if (cndStream.iIsHEVCSupport != 1)
                            {
                                // The -1 marker is written onto the MultiStreamInfo object itself,
                                // which is shared by every StreamItem built from it on any line.
                                multistream.iHEVCBitRate = -1;
                            }
                            StreamItem streamCDN = new StreamItem();
                            // Joins CDN type and bitrate, so a type "X" at bitrate 2000 gives the
                            // tag "X_2000".
                            streamCDN.sCheckTag = cndStream.sCdnType + "_" + multistream.iBitRate.ToString();
                            streamCDN.sDisplayName = multistream.sDisplayName;
                            streamCDN.LineIndex = nLineIndex;
                            streamCDN.LiveRate = LiveBitRate;
                            streamCDN.MultiStreamInfo = multistream;
                            streamCDN.StreamInfo = cndStream;
                            line1.vStreamItems.Add(streamCDN);

                            // The loop does not stop on a match, so if several items satisfy this
                            // test, the last one wins.
                            if (sSelectedCND == cndStream.sCdnType && tNotice.iPCDefaultBitRate == multistream.iBitRate)
                            {
                                playingStreamOut = streamCDN;
                                bMatch = true;
                            }
                        }
                    }
                }

                if (!bMatch && vLines.Count > 0)
                {
                    // Falls back to the first built line's CDN type when the weighted pick was
                    // empty or was filtered out above. The first line of that type that has items
                    // then supplies its first StreamItem.
                    if(sSelectedCND == "" || !vLines.Any(l => l.sCdnType == sSelectedCND))
                    {
                        sSelectedCND = vLines[0].sCdnType;
                    }

                    foreach (var line in vLines)
                    {
                        if(line.sCdnType == sSelectedCND && line.vStreamItems.Count > 0)
                        {
                            playingStreamOut = line.vStreamItems[0];
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                TafLog playMsg = new TafLog(e.Message, true);
                CommImpl.Impl.PostMessage(playMsg);
            }        
            
        }

        //获取播放线路
        internal static string SelectLine(BeginLiveNotice tNotice)
        {
            try
            {
                // Lines with priority -1 are ignored. Those with 0 or -999 go into a pool that is
                // used only when no line has a positive weight, and one of them is then picked
                // uniformly. Every other value counts as a weight by its absolute value. Returns
                // "" when no line qualifies or on any exception.
                List<StreamInfo> selectedLines = new List<StreamInfo>();
                List<StreamInfo> highest = new List<StreamInfo>();
                int totalPriority = 0;
                int selectedTotalPriority = 0;

                //遍历所有线路
                foreach (var line in tNotice.vStreamInfo)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("[tkr] streamline:{0}, cndType:{1}, iPCPriorityRate{2}", line.iLineIndex, line.sCdnType, line.iPCPriorityRate));

                    if (line.iPCPriorityRate != -1)
                    {
                        if (line.iPCPriorityRate == 0)
                        {
                            highest.Add(line);
                        }
                        else if (line.iPCPriorityRate == -999)
                        {
                            line.iPCPriorityRate = 0;
                            highest.Add(line);
                        }
                        else
                        {
                            line.iPCPriorityRate = Math.Abs(line.iPCPriorityRate);//去符号位
                            selectedLines.Add(line);
                            totalPriority += line.iPCPriorityRate;
                        }
                    }
                }

                int rndIndex = 0;
                if (totalPriority == 0)
                {
                    if (highest.Count == 0)
                    {
                        return "";
                    }

                    rndIndex = rnd.Next(highest.Count);
                    return highest[rndIndex].sCdnType;
                }

                //随机数
                rndIndex = rnd.Next(1, totalPriority + 1);
                int tempIndex = rndIndex;

                // Subtracts weights in list order until the draw is used up, and the line that
                // brings it to zero or below is picked. With weights 3 and 1 the total is 4 and
                // the draw runs from 1 to 4: a draw of 3 stops after the first line, a draw of 4
                // needs both, so the first line wins three times in four. The loop always ends
                // inside the list because the weights sum to the total.
                int index = 0;

                //选出对应的线路
                while (rndIndex > 0)
                {
                    rndIndex -= selectedLines[index++].iPCPriorityRate;
                }

                // index has already moved one past the line that ended the loop.
                var selectedLine = selectedLines[index - 1];

                System.Diagnostics.Trace.WriteLine(string.Format("[tkr] local priority:{0}, select line:{1}", tempIndex, selectedLine.iLineIndex));

                return selectedLine.sCdnType;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// A single Random instance is shared by every SelectLine call, for both the uniform and
        /// the weighted draws.
        /// </summary>
        static Random rnd = new Random();
    }
}
