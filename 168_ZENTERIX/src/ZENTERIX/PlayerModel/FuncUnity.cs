/*
 * Static helpers for the player process: a dated log folder, reflective Jce and Base64 conversion,
 * building the line and quality lists for a live notice, and wrapping notices for the pipe.
 * GetStreamLine calls SelectLine first, which rewrites the notice's iPCPriorityRate values, so the
 * skip rule in GetStreamLine sees the rewritten values. Notices travel in two layers:
 * ToPipeClientData tags a notice with an iUri and serialized bytes in a ProcessToClient,
 * ToPipeProtocolData wraps that as Base64 text in a PipeProtocol, and MakeProtocolToBytes
 * serializes the result. Failures mostly turn into empty, null or default results rather than
 * exceptions.
 */
using System;
using System.Reflection;
using Zenterix.PlayerModel.Model;
using BelvaTra.Log;
using System.Collections.Generic;
using System.Text;
using Zenterix.MsgBus;
using System.IO.Pipes;
using System.IO;
using System.Diagnostics;
using System.Collections.ObjectModel;
using QuaneRex;
using Wup;
using Wup.Jce;
using ZENTERIX;

namespace Zenterix.PlayerModel
{
    internal static class FuncUnity
    {
        /// <summary>
        /// Builds the ApplicationData folder plus AppName\log\ and today's yyyy_MM_dd, creating it
        /// if missing; returns an empty string if anything fails.
        /// </summary>
        internal static string LogPathForDecoder()
        {
            try
            {
                string pathAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                pathAppData += string.Format("\\{0}\\log", MsgBusImpl.AppName);
                string logPath = string.Format("{0}\\{1}", pathAppData, DateTime.Now.ToString("yyyy_MM_dd"));
                if (!Directory.Exists(logPath))
                {
                    Directory.CreateDirectory(logPath);
                }
                return logPath;
            }
            catch { }

            return "";
        }
        /// <summary>
        /// Serializes by calling the object's public WriteTo(JceOutputStream) through reflection,
        /// then Base64-encodes the stream's bytes. Without a WriteTo method the stream is encoded
        /// as it stands; any exception, including one from a null rsp, yields null.
        /// </summary>
        public static string ConvertToBase64<T>(T rsp)
        {
            string sBase64 = null;

            try
            {
                MethodInfo mi = rsp.GetType().GetMethod("WriteTo");
                JceOutputStream _os = new JceOutputStream();
                if (mi != null)
                {
                    mi.Invoke(rsp, new object[] { _os });
                }

                sBase64 = System.Convert.ToBase64String((byte[])_os.toByteArray());
            }
            catch (Exception)
            {
            }

            return sBase64;
        }


        /// <summary>
        /// Reverse of ConvertToBase64: T needs a public parameterless constructor and a public
        /// ReadFrom(JceInputStream). Invalid Base64, a missing method or a read error returns
        /// default(T), which is null for reference types.
        /// </summary>
        public static T ConvertToTaf<T>(string sBase64)
        {

            try
            {
                Type tRsp = typeof(T);
                byte[] src = System.Convert.FromBase64String(sBase64);
                var _is = new JceInputStream(src);
                var tData = (T)Activator.CreateInstance(tRsp, null);
                tRsp.GetMethod("ReadFrom").Invoke(tData, new object[] { _is });

                return tData;
            }
            catch (Exception)
            {
            }
            return default(T);
        }


        /// <summary>
        /// 设置线路
        /// </summary>
        /// <param name="tNotice"></param>
        /// <param name="playingStreamOut"></param>
		/// <param name="vLines"></param>
		/// <param name="LiveBitRate"></param> 
	    /// <param name="IsHevc"></param>
        internal static void GetStreamLine(BeginLiveNotice tNotice,
                        ref StreamItem playingStreamOut,
                        ref ObservableCollection<LineItem> vLines,
						int LiveBitRate,
						bool IsHevc)
        {
            // Appends one LineItem per usable vStreamInfo entry to vLines without clearing it, so
            // items already there also take part in the fallback below. Sets playingStreamOut to
            // the stream matching the selected line and iPCDefaultBitRate. A null vLines or any
            // other exception is logged and leaves partial results in place.
            string selectLine = "";

            try
            {
                if (tNotice == null || tNotice.vMultiStreamInfo == null || tNotice.vStreamInfo == null || tNotice.vCdnList == null)
                    return;

                if (tNotice.vMultiStreamInfo == null)
                    return;

                bool bStreamOut = false;

                // SelectLine must run before the loop: it turns -999 rates into 0 and other
                // negative rates except -1 into their absolute value, so only -1 lines are dropped
                // by the check below. For example, -5 becomes 5 and that line is kept.
                selectLine = FuncUnity.SelectLine(tNotice);

                foreach (var tLine in tNotice.vStreamInfo)
                {
                    String CurStreamInfo = string.Format("stream info sCdnType={0},iPCPriorityRate={1}", tLine.sCdnType, tLine.iPCPriorityRate);
                    Logging.Impl.Info(CurStreamInfo, null);

                    if (tLine.sCdnType == "OLD_YY")
                        continue;

                    if (tLine.iPCPriorityRate < 0)
                        continue;

                    int lineIndex = tLine.iLineIndex;

                    LineItem lineItem = new LineItem();
                    lineItem.sCdnType = tLine.sCdnType;
                    lineItem.LineIndex = tLine.iLineIndex;
                    lineItem.LineName = string.Format("线路{0}：", tLine.iLineIndex);
                    lineItem.vStreamItems = new ObservableCollection<StreamItem>();

                    vLines.Add(lineItem);

                    bool IsHevcStream = (tNotice.iCodecType == 4 || tNotice.iCodecType == 1 || tNotice.iCodecType == 6);
                    foreach (var tMultStream in tNotice.vMultiStreamInfo)
                    {
                        string CurStream = string.Format("iCodecType={0},sCdnType={1},iBitRate={2},sDisplayName={3},LiveBiteRate={4}, IsHevc={5}, IsH265={6}", tMultStream.iCodecType, tLine.sCdnType, tMultStream.iBitRate, tMultStream.sDisplayName, LiveBitRate, IsHevc, IsHevcStream);
                        Logging.Impl.Info(CurStream, null);

                        // With IsHevc set, only qualities below LiveBitRate are listed. Otherwise,
                        // when the notice's codec type is 4, 1 or 6, qualities with bit rate 0 are
                        // dropped. For example, LiveBitRate 4000 keeps 2000 and drops 4000 and
                        // 8000.
                        if (IsHevc)
                        {
                            if (tMultStream.iBitRate >= LiveBitRate)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (IsHevcStream && tMultStream.iBitRate == 0)
                            {
                                continue;
                            }
                        }

                        StreamItem streamItem = new StreamItem();
                        // Joins CDN type and bit rate, so sCdnType X with 2000 gives "X_2000".
                        streamItem.sCheckTag = tLine.sCdnType + "_" + tMultStream.iBitRate;
                        streamItem.sDisplayName = tMultStream.sDisplayName;
                        streamItem.LineIndex = lineIndex;
                        streamItem.LiveRate = LiveBitRate;
                        streamItem.MultiStreamInfo = tMultStream;
                        streamItem.StreamInfo = tLine;

                        lineItem.vStreamItems.Add(streamItem);

                        // If several streams match, the last one examined wins, since later
                        // matches overwrite playingStreamOut.
                        if (selectLine == tLine.sCdnType && tNotice.iPCDefaultBitRate == tMultStream.iBitRate)
                        {
                            playingStreamOut = streamItem;
                            bStreamOut = true;
                        }
                    }
                }

                // Fallback: the selected line's first quality, or the first listed line's when
                // none was selected; failing that, the first listed line that has qualities.
                if (!bStreamOut && vLines.Count > 0)
                {
                    if (selectLine == "")
                    {
                        selectLine = vLines[0].sCdnType;
                    }


                    foreach (var tLineItem in vLines)
                    {
                        if (tLineItem.sCdnType == selectLine)
                        {
                            if (tLineItem.vStreamItems.Count > 0)
                            {
                                playingStreamOut = tLineItem.vStreamItems[0];
                                bStreamOut = true;
                                break;
                            }
                        }
                    }

                    if (!bStreamOut)
                    {
                        foreach (var tLineItem in vLines)
                        {
                            if (tLineItem.vStreamItems.Count > 0)
                            {
                                playingStreamOut = tLineItem.vStreamItems[0];
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message.ToString(), null);
            }
        }


        /// <summary>
        /// Picks a CDN type at random from vStreamInfo. Rates equal to -1 are ignored. Rates of 0
        /// and -999 go to the server list, with -999 rewritten to 0 in the notice. Any other rate
        /// is stored back as its absolute value and used as a weight. The result is "" when no line
        /// qualifies or an exception occurs.
        /// </summary>
        internal static string SelectLine(BeginLiveNotice tNotice)
        {
            try
            {
                List<ZENTERIX.StreamInfo> localList = new List<ZENTERIX.StreamInfo>();
                List<ZENTERIX.StreamInfo> serverList = new List<ZENTERIX.StreamInfo>();
                int priority = 0, random = 0;

                foreach (var it in tNotice.vStreamInfo)
                {
                    Trace.WriteLine(string.Format("[dev] streamline:{0}, cndType:{1}, iPCPriorityRate:{2}", it.iLineIndex, it.sCdnType, it.iPCPriorityRate));
                    if (it.iPCPriorityRate != -1)
                    {
                        if (it.iPCPriorityRate == 0)
                            serverList.Add(it);
                        else if (it.iPCPriorityRate == -999)
                        {
                            it.iPCPriorityRate = 0;
                            serverList.Add(it);
                        }
                        else
                        {
                            it.iPCPriorityRate = Math.Abs(it.iPCPriorityRate);
                            localList.Add(it);
                            priority += it.iPCPriorityRate;
                        }
                    }
                }

                random = 0;
                // With no weights, every server-list line is equally likely.
                if (priority == 0)// 0柄全部用配置
                {
                    if (serverList.Count == 0)
                        return "";

                    random = rnd.Next(serverList.Count);

                    return serverList[random].sCdnType;
                }


                // Weighted pick: random lands in 1..priority, and weights are subtracted until it
                // is no longer positive. With weights 3 and 7, a draw of 3 stops on the first
                // line. A draw of 5 goes 5-3=2, then 2-7=-5, and stops on the second. So the lines
                // win 3 and 7 times in 10.
                random = rnd.Next(1, priority + 1);
                int select = random;
                int i = 0;
                while (random > 0)
                {
                    random -= localList[i++].iPCPriorityRate;
                }
                // i has already moved past the chosen entry, hence i - 1.
                var line = localList[i - 1];
                Trace.WriteLine(string.Format("[dev] local priority:{0}, select line:{1}",select, line.iLineIndex));
                return line.sCdnType;
            }
            catch
            {
                return "";
            }
        }


        /// <summary>
        /// Wraps a notice in a ProcessToClient whose iUri names its type (1 to 5, then 7 to 10) and
        /// whose vData holds its WupHelper bytes. Types are compared exactly, so a subclass matches
        /// nothing. An unmatched type returns a ProcessToClient with its defaults, and a null obj
        /// throws at GetType.
        /// </summary>
        internal static ProcessToClient ToPipeClientData(object obj)
        {
            var type = obj.GetType();
            var clientData = new ProcessToClient();
            if (type == typeof(WindowNotice))
            {
                var tWindowNotice = obj as WindowNotice;
                if (tWindowNotice != null)
                {
                    clientData.iUri = 1;
                    clientData.vData = new List<byte>(WupHelper.RespToBytes(tWindowNotice));
                }
            }
            else if (type == typeof(QuaneRex.StreamInfo))
            {
                // This is QuaneRex.StreamInfo, not the ZENTERIX.StreamInfo handled by SelectLine.
                var tInfo = obj as QuaneRex.StreamInfo;
                if (tInfo != null)
                {
                    clientData.iUri = 2;
                    clientData.vData = new List<byte>(WupHelper.RespToBytes(tInfo));
                }
            }
            else if (type == typeof(StopNotice))
            {
                var tStop = obj as StopNotice;
                if (tStop != null)
                {
                    clientData.iUri = 3;
                    clientData.vData = new List<byte>(WupHelper.RespToBytes(tStop));
                }
            }
            else if (type == typeof(PauseNotice))
            {
                var tPause = obj as PauseNotice;
                if (tPause != null)
                {
                    clientData.iUri = 4;
                    clientData.vData = new List<byte>(WupHelper.RespToBytes(tPause));
                }
            }
            else if (type == typeof(VolumeNotice))
            {
                var tVolume = obj as VolumeNotice;
                if (tVolume != null)
                {
                    clientData.iUri = 5;
                    clientData.vData = new List<byte>(WupHelper.RespToBytes(tVolume));
                }
            }

            else if (type == typeof(BarrageCtrlMsg))
            {
                if (obj is BarrageCtrlMsg tBarrage)
                {
                    clientData.iUri = 7;
                    clientData.vData = new List<byte>(WupHelper.RespToBytes(tBarrage));
                }
            }
            else if (type == typeof(BarrageReport))
            {
                if (obj is BarrageReport tBarrageMsg)
                {
                    clientData.iUri = 8;
                    clientData.vData = new List<byte>(WupHelper.RespToBytes(tBarrageMsg));
                }
            }
            else if (type == typeof(CleanTVBarrage))
            {
                if (obj is CleanTVBarrage tClean)
                {
                    clientData.iUri = 9;
                    clientData.vData = new List<byte>(WupHelper.RespToBytes(tClean));
                }
            }
            else if (type == typeof(QuaneRex.UserInfo))
            {
                if (obj is QuaneRex.UserInfo tUser)
                {
                    clientData.iUri = 10;
                    clientData.vData = new List<byte>(WupHelper.RespToBytes(tUser));
                }
            }

            return clientData;
        }


        /// <summary>
        /// Base64-encodes the object's WupHelper bytes and stores them as ASCII in a PipeProtocol.
        /// ProcessToClient gets iUri 0 and TafRsp gets 3, both with iFirst 1, while TafPush gets
        /// iUri 4 and iFirst 0. Any other object, or an empty encoding, returns null.
        /// </summary>
        internal static PipeProtocol ToPipeProtocolData(object obj)
        {
            string sBase64 = "";
            var iUri = 0;
            var tFirst = 0;
            if (obj is ProcessToClient tData)
            {
                iUri = 0;
                sBase64 = System.Convert.ToBase64String(WupHelper.RespToBytes(tData));
                tFirst = 1;
            }
            else if (obj is TafRsp tRsp)
            {
                iUri = 3;
                sBase64 = System.Convert.ToBase64String(WupHelper.RespToBytes(tRsp));
                tFirst = 1;
            }
            else
            {
                if (obj is TafPush tPush)
                {
                    iUri = 4;
                    sBase64 = System.Convert.ToBase64String(WupHelper.RespToBytes(tPush));
                }

            }

            if (!string.IsNullOrEmpty(sBase64))
            {
                var pipeData = new PipeProtocol()
                {
                    iUri = iUri,
                    vData = new List<byte>(Encoding.ASCII.GetBytes(sBase64)),
                    iFirst = tFirst
                };
                return pipeData;
            }

            return null;

        }

        /// <summary>
        /// Chains the two conversions, so a successful result always carries iUri 0 with the
        /// notice's own code inside the ProcessToClient. Exceptions, such as those from a null obj,
        /// return null.
        /// </summary>
        internal static PipeProtocol MakeClientToProtocolData(object obj)
        {
            try
            {
                return ToPipeProtocolData(ToPipeClientData(obj));
            }
            catch
            {

            }

            return null;
        }

        /// <summary>
        /// Serializes the whole PipeProtocol with WupHelper; returns null on failure.
        /// </summary>
        internal static byte[] MakeProtocolToBytes(PipeProtocol pipeProtocol)
        {
            try
            {
                return WupHelper.RespToBytes(pipeProtocol);
            }
            catch
            {

            }
            return null;
        }


		/// <summary>
		/// Shared by both the uniform and the weighted pick in SelectLine.
		/// </summary>
		static Random rnd = new Random();
    }
}
