extern alias mediamodule;
using MediaInterface = mediamodule::Zenterix.Jiaoyou.MediaModule.Interface.MediaInterface;
using System;
using ZENTERIX;
using Zenterix.JiaoYou.Module.WatchRoom.ViewModel;
using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.MsgBus;
using BelvaTra.Log;
using Zenterix.MsgBus.JiaoyouMedia;

namespace Zenterix.JiaoYou.Module.WatchRoom
{
    internal static class StreamFunc
    {
        /// <summary>
        /// Both flags start false; the P2P address and the H.265 branch are used only when they are
        /// true.
        /// </summary>
        static bool bEnableP2PFlv = false;
        static bool bEnable265 = false;
        internal static bool getCDNTypeAndStreamLive(BeginLiveNotice tNotice, ref string sStreamName, ref string sCdnType)
        {
            if (null == tNotice || tNotice.vMultiStreamInfo == null || tNotice.vStreamInfo == null || tNotice.vCdnList == null || tNotice.vMultiStreamInfo == null)
            {
                return false;
            }
            
            StreamInfo tStreamInfo = null;
            foreach (StreamInfo si in tNotice.vStreamInfo)
            {
                if (si.sCdnType != "OLD_YY" && si.iPCPriorityRate >= 0 && si.iLineIndex != 4)  // 线路4取消掉（少儿使用）
                    if (tStreamInfo == null || tStreamInfo.iPCPriorityRate < si.iPCPriorityRate)
                        tStreamInfo = si;
            }
            if (null != tStreamInfo)
            {
                sCdnType = tStreamInfo.sCdnType;
                sStreamName = tStreamInfo.sStreamName;
            }


            return true;

        }
        /// <summary>
        /// Last URL written to the log, so the same address is not logged on every call.
        /// </summary>
        static string str_flv = "";
        /// <summary>
        /// Builds the URL as address/stream.flv?anticode&amp;ratio=bitrate&amp;codec=264 (or 265),
        /// dropping the ratio part when the bitrate is 0. A non-empty sAntiCode replaces the line's
        /// own anti-code. Returns an empty string when the notice is incomplete, no line qualifies,
        /// there are no bitrate entries, no entry matches or anything throws. sStreamName and
        /// iIsHEVCSupport are set only when a URL is built.
        /// </summary>
        internal static string getFlvStreamAndParam(BeginLiveNotice tNotice, int iDefaultBitRate, ref string sStreamName, ref int iIsHEVCSupport, ref int iIsH265, string sAntiCode = "")
        {
            string sResult = "";
            try
            {
                if (null == tNotice || tNotice.vMultiStreamInfo == null || tNotice.vStreamInfo == null || tNotice.vCdnList == null || tNotice.vMultiStreamInfo == null)
                {
                    return sResult;
                }
                
                StreamInfo tStreamInfo = null;
                foreach (StreamInfo si in tNotice.vStreamInfo)
                {
                    if (si.sCdnType != "OLD_YY" && si.iPCPriorityRate >= 0 && si.iLineIndex != 4)  // 线路4取消掉（少儿使用）
                        if (tStreamInfo == null || tStreamInfo.iPCPriorityRate < si.iPCPriorityRate)
                            tStreamInfo = si;
                }
                if (null == tStreamInfo)
                {
                    Logging.Impl.Error("获取线路为空 null");
                    return sResult;
                }

                if (tNotice.vMultiStreamInfo.Count == 0)
                {
                    return sResult;
                }

                var lUid = CenterInfo.Instance.UserInfo.lCurUid;
                if (lUid == 0)
                {
                    lUid = CenterInfo.Instance.UserInfo.lAnonymousUid;
                }

                // Codec types 4, 1 and 6 count as H.265; iIsH265 is set from this even if no URL
                // is built later.
                iIsH265 = (tNotice.iCodecType == 4 || tNotice.iCodecType == 1 || tNotice.iCodecType == 6) ? 1 : 0;
                if (iIsH265 == 1 && bEnable265)
                {
                    // In the H.265 path the first entry with a non-zero bitrate is taken, without
                    // comparing it to iDefaultBitRate.
                    foreach (MultiStreamInfo msi in tNotice.vMultiStreamInfo)
                    {
                        if (msi.iBitRate != 0)
                        {
                            if (bEnableP2PFlv && tStreamInfo.iIsP2PSupport == 1)
                            {
                                string sAntiCodeTmp = sAntiCode.Length == 0 ? tStreamInfo.sP2pAntiCode : sAntiCode;
                                if (msi.iBitRate == 0)
                                {
                                    sResult = string.Format("{0}/{1}.flv?{2}&codec=265", tStreamInfo.sP2pUrl, tStreamInfo.sStreamName, sAntiCodeTmp);
                                }
                                else
                                {
                                    sResult = string.Format("{0}/{1}.flv?{2}&ratio={3}&codec=265", tStreamInfo.sP2pUrl, tStreamInfo.sStreamName, sAntiCodeTmp, msi.iBitRate);
                                }
                            }
                            else
                            {
                                string sAntiCodeTmp = sAntiCode.Length == 0 ? tStreamInfo.sFlvAntiCode : sAntiCode;
                                if (msi.iBitRate == 0)
                                {
                                    sResult = string.Format("{0}/{1}.flv?{2}&codec=265", tStreamInfo.sFlvUrl, tStreamInfo.sStreamName, sAntiCodeTmp);
                                }

                                else
                                {
                                    sResult = string.Format("{0}/{1}.flv?{2}&ratio={3}&codec=265", tStreamInfo.sFlvUrl, tStreamInfo.sStreamName, sAntiCodeTmp, msi.iBitRate);
                                }
                            }

                            iIsHEVCSupport = tStreamInfo.iIsHEVCSupport;
                            sStreamName = tStreamInfo.sStreamName;
                            break;
                        }
                    }
                }
                else
                {
                    foreach (MultiStreamInfo msi in tNotice.vMultiStreamInfo)
                    {
                        // Takes the first entry in list order whose bitrate does not exceed
                        // iDefaultBitRate, and a default of 0 accepts the first entry. With a
                        // default of 2000 and entries 4000, 1200, 2000, the 1200 entry is used
                        // because it fits first, even though 2000 also fits.
                        if (msi.iBitRate <= iDefaultBitRate || iDefaultBitRate == 0)
                        {
                            if (bEnableP2PFlv && tStreamInfo.iIsP2PSupport == 1)
                            {
                                string sAntiCodeTmp = sAntiCode.Length == 0 ? tStreamInfo.sP2pAntiCode : sAntiCode;
                                if (msi.iBitRate == 0)
                                {
                                    sResult = string.Format("{0}/{1}.flv?{2}&codec=264", tStreamInfo.sP2pUrl, tStreamInfo.sStreamName, sAntiCodeTmp);
                                }
                                else
                                {
                                    sResult = string.Format("{0}/{1}.flv?{2}&ratio={3}&codec=264", tStreamInfo.sP2pUrl, tStreamInfo.sStreamName, sAntiCodeTmp, msi.iBitRate);
                                }
                            }
                            else
                            {
                                string sAntiCodeTmp = sAntiCode.Length == 0 ? tStreamInfo.sFlvAntiCode : sAntiCode;
                                if (msi.iBitRate == 0)
                                {
                                    sResult = string.Format("{0}/{1}.flv?{2}&codec=264", tStreamInfo.sFlvUrl, tStreamInfo.sStreamName, sAntiCodeTmp);
                                }
                                else
                                {
                                    sResult = string.Format("{0}/{1}.flv?{2}&ratio={3}&codec=264", tStreamInfo.sFlvUrl, tStreamInfo.sStreamName, sAntiCodeTmp, msi.iBitRate);
                                }
                            }

                            sStreamName = tStreamInfo.sStreamName;
                            iIsHEVCSupport = tStreamInfo.iIsHEVCSupport;
                            break;
                        }
                    }
                }
            }
            catch
            {
                // nothing
            }
            // Logs only when the URL differs from the previous call's, including a change to
            // empty.
            if (str_flv != sResult)
            {
                BelvaTra.Log.Logging.Impl.Info(string.Format("播放FLV：{0}", sResult));
                str_flv = sResult;
            }
            return sResult;
        }
    }


    public class PlayVideoFun
    {
        /// <summary>
        /// Line of the last started playback; playVideo compares against it to log only on change,
        /// and stopVideo and pauseVideo reset it to NO_DEFINE.
        /// </summary>
        public static WatchVM.PLAY_LINE_TYPE _lineType;
        /// <summary>
        /// 判断播放线路
        /// </summary>
        public static WatchVM.PLAY_LINE_TYPE checkPlayLineType(LiveMeetingSyncNotice meetNotice)
        {
            var lUid = CenterInfo.Instance.UserInfo.lCurUid;
            if (lUid == 0)
            {
                lUid = CenterInfo.Instance.UserInfo.lAnonymousUid;
            }
            WatchVM.PLAY_LINE_TYPE iType = WatchVM.PLAY_LINE_TYPE.LINE_4;
            if (meetNotice.tStat != null && meetNotice.tStat.mpContext != null)
            {
                if (iType != WatchVM.PLAY_LINE_TYPE.LINE_CDN && meetNotice.tStat.mpContext.ContainsKey("use_cdn_on_enter"))
                {
                    iType = int.Parse(meetNotice.tStat.mpContext["use_cdn_on_enter"]) == 1 ? WatchVM.PLAY_LINE_TYPE.LINE_CDN : WatchVM.PLAY_LINE_TYPE.LINE_4;
                }

                if (iType != WatchVM.PLAY_LINE_TYPE.LINE_CDN && meetNotice.tStat.mpContext.ContainsKey("use_cdn_all"))
                {
                    iType = int.Parse(meetNotice.tStat.mpContext["use_cdn_all"]) == 1 ? WatchVM.PLAY_LINE_TYPE.LINE_CDN : WatchVM.PLAY_LINE_TYPE.LINE_4;
                }
            }

            
            foreach (var ms in meetNotice.vSeats)
            {
                if (ms.lUid == lUid)
                {
                    iType = WatchVM.PLAY_LINE_TYPE.LINE_4;
                    break;
                }
            }
            return iType;
        }

        /// <summary>
        /// Returns NO_DEFINE when either notice is null, and NO_PLAY_URL when the CDN line is
        /// chosen but no FLV URL could be built. Otherwise it starts video and returns the chosen
        /// line. The URL is built and passed even for LINE_4, with the CDN flag argument set to 0.
        /// </summary>
        public static WatchVM.PLAY_LINE_TYPE playVideo(BeginLiveNotice tNotice, int iDefaultBitRate, LiveMeetingSyncNotice meetNotice, ModuleType type,
            string sAntiCode)
        {
            if (meetNotice == null || tNotice == null)
                return WatchVM.PLAY_LINE_TYPE.NO_DEFINE;

            var lUid = CenterInfo.Instance.UserInfo.lCurUid;
            if (lUid == 0)
            {
                lUid = CenterInfo.Instance.UserInfo.lAnonymousUid;
            }
            WatchVM.PLAY_LINE_TYPE iType = checkPlayLineType(meetNotice);

            string sStreamName = "";
            int iIsHEVCSupport = 0, iIsH265 = 0;
            var flvStream = StreamFunc.getFlvStreamAndParam(tNotice, iDefaultBitRate, ref sStreamName, ref iIsHEVCSupport, ref iIsH265, sAntiCode);  // 获取FLV播放rul
            if (iType == WatchVM.PLAY_LINE_TYPE.LINE_CDN && flvStream.Length == 0)
            {
                Logging.Impl.Error("需要使用CDN拉流的，但是流为空！！");
                return WatchVM.PLAY_LINE_TYPE.NO_PLAY_URL;
            }

            

            // Logs once per line change; the logged stream name is the selected line's, before any
            // override below.
            if (_lineType != iType)
            {
                _lineType = iType;
                Logging.Impl.Info(String.Format("播放信息：iType={0},sStreamName={1},flvStream={2}", iType, sStreamName, flvStream));
            }


            // A stream_name in the meeting context replaces the name taken from the selected line
            // for startVideo.
            if (meetNotice.tStat != null && meetNotice.tStat.mpContext != null && meetNotice.tStat.mpContext.ContainsKey("stream_name"))
            {
                sStreamName = meetNotice.tStat.mpContext["stream_name"];
            }

            MediaInterface.startVideo(sStreamName, tNotice.lSubChannelId, tNotice.lChannelId, tNotice.lPresenterUid, lUid, iIsHEVCSupport, iIsH265, true, iType == WatchVM.PLAY_LINE_TYPE.LINE_CDN ? 1 : 0, flvStream, type);
            return iType;
        }

        public static void stopVideo(ModuleType type)
        {
            // Resetting here makes the next playVideo log its line again even if the line is
            // unchanged.
            _lineType = WatchVM.PLAY_LINE_TYPE.NO_DEFINE;
            MediaInterface.stopVideo(type);
        }

        public static void pauseVideo(ModuleType type)
        {
            _lineType = WatchVM.PLAY_LINE_TYPE.NO_DEFINE;
            MediaInterface.pauseVideo(type);
        }
    }
}
