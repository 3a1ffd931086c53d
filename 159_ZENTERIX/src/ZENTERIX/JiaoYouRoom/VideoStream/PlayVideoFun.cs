/*
 * Chooses the line a room's video is pulled from and starts, stops or pauses playback through
 * MediaInterface. play checks both notices, resolves the local uid (the anonymous uid when not
 * logged in) and asks checkPlayLineType for a line. It then fetches the FLV URL and bitrates,
 * optionally takes a stream name from the meeting context, and calls startVideo. The static
 * _lineType is shared by every call and limits the play log to changes of line; stopVideo and
 * pauseVideo reset it. StreamFunc.getCDNTypeAndStreamLive picks one stream entry from a live
 * notice.
 */
using GalaSoft.MvvmLight.Messaging;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus;
using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.MessageBus.CmdAudio;

namespace Zenterix.JiaoYouRoom.VideoStream
{
    public class PlayVideoFun
    {
        /// <summary>
        /// This is the last line type logged by play. It is static and shared across all module
        /// types.
        /// </summary>
        public static PLAY_LINE_TYPE _lineType = PLAY_LINE_TYPE.NO_DEFINE;

        /// <summary>
        ///检查线路，为了取消定时地次出错误的提示，
        /// </summary>
        public static PLAY_LINE_TYPE checkPlayLineType(ZENTERIX.LiveMeetingSyncNotice meetNotice)
        {
            // A uid of 0 means no logged-in user. The anonymous uid then stands in, so an
            // anonymous viewer in a seat is still recognised below.
            long sUid = global::MsgBus.CenterInfo.Instance().UserId(false).lUid;

            //无人上麦情况：判断是否走CDN，无论本地是否在上麦，都走CDN地址
            if (sUid == 0)
            {
                sUid = (long)global::MsgBus.CenterInfo.Instance().lAnonymousLoginUid;
            }

            // The method starts from LINE_4 and keeps it when the context is absent or has neither
            // key.
            var i_type = PLAY_LINE_TYPE.LINE_4;
            //启动直播间行规策略 确定是否使用CDN拉流
            if (meetNotice.tStat != null && meetNotice.tStat.mpContext != null)
            {
                if (i_type != PLAY_LINE_TYPE.LINE_CDN)
                {
                    // If the value is not an integer, int.Parse throws FormatException to the
                    // caller, because nothing here catches it.
                    if (meetNotice.tStat.mpContext.ContainsKey("use_cdn_on_enter"))
                    {
                        i_type = int.Parse(meetNotice.tStat.mpContext["use_cdn_on_enter"]) == 1 ? PLAY_LINE_TYPE.LINE_CDN : PLAY_LINE_TYPE.LINE_TAF_CDN;

                     }
                }

                // A use_cdn_on_enter of "1" has already fixed LINE_CDN and is not overridden.
                // Otherwise use_cdn_all decides. For example, on_enter "0" and all "1" gives first
                // LINE_TAF_CDN, then LINE_CDN.
                if (i_type != PLAY_LINE_TYPE.LINE_CDN)//全部走CDN，就不看任何其它标志位 下列判断会覆盖之前的
                {
                    if (meetNotice.tStat.mpContext.ContainsKey("use_cdn_all"))
                    {
                        i_type = int.Parse(meetNotice.tStat.mpContext["use_cdn_all"]) == 1 ? PLAY_LINE_TYPE.LINE_CDN : PLAY_LINE_TYPE.LINE_TAF_CDN;

                     }
                }
            }

            //有用户的情况，如果是上麦用户 那么不管之前确定是cdn拉流还是flv拉流都必须走taf回源的线路
            foreach (var tempSeat in meetNotice.vSeats)
            {
                // A local user in any seat forces LINE_4 whatever the context chose. vSeats must
                // be non-null, or the loop throws.
                if (tempSeat.lUid == sUid)
                {
                    i_type = PLAY_LINE_TYPE.LINE_4;
                    break;
                }
            }

            return i_type;
        }



        //播放
        public static PLAY_LINE_TYPE play(ZENTERIX.BeginLiveNotice tNotice, int iDefaultBitRate, ZENTERIX.LiveMeetingSyncNotice meetNotice,
            MessageBus.CmdAudio.ModuleType type, string sAntiCode = "")
        {
            // Either notice being null returns NO_DEFINE with nothing started and _lineType
            // unchanged.
            if (meetNotice == null || tNotice == null)
            {
                return PLAY_LINE_TYPE.NO_DEFINE;
            }
            // The same uid resolution as in checkPlayLineType is repeated here, because the uid is
            // passed to startVideo as the viewer.
            long sUid = global::MsgBus.CenterInfo.Instance().UserId(false).lUid;

            //无人上麦情况：判断是否走CDN，无论本地是否在上麦，都走CDN地址
            if (sUid == 0)
            {
                sUid = (long)global::MsgBus.CenterInfo.Instance().lAnonymousLoginUid;
            }

            var i_type = checkPlayLineType(meetNotice);


            string sStreamName = "";
            // These are filled through the ref arguments of getFlvStreamAndParam.
            int iPcDefaultBitRate = 0, iMobileDefaultBitRate = 0;

            var flvStream = Zenterix.JiaoYou.Module.WatchRoom.StreamFunc.getFlvStreamAndParam(tNotice, iDefaultBitRate, ref sStreamName, ref iPcDefaultBitRate,
                     ref iMobileDefaultBitRate, sAntiCode);

            // CDN was chosen but there is no FLV URL, so nothing plays and _lineType keeps its old
            // value.
            if (i_type == PLAY_LINE_TYPE.LINE_CDN && flvStream.Length == 0)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog("需要使用CDN拉流的，但是流为空！！", true));

                return PLAY_LINE_TYPE.NO_PLAY_URL;
            }
            //日志限制一下
            if (_lineType != i_type)
            {
                _lineType = i_type;
                // The logged stream name is the one from getFlvStreamAndParam, before the context
                // override below.
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("播放信息：iType={0},sStreamName={1},flvStream={2}", i_type, sStreamName, flvStream), false));
            }

            // A stream_name in the meeting context replaces the name derived from the live notice.
            if (meetNotice.tStat != null && meetNotice.tStat.mpContext != null && meetNotice.tStat.mpContext.ContainsKey("stream_name"))
            {
                sStreamName = meetNotice.tStat.mpContext["stream_name"];
            }

            //新版音视频接口
            MediaInterface.startVideo(sStreamName, tNotice.lSubChannelId,
                tNotice.lChannelId, tNotice.lPresenterUid, sUid, iPcDefaultBitRate, iMobileDefaultBitRate, true, i_type == PLAY_LINE_TYPE.LINE_CDN ? 1 : 0, flvStream, type);

            // The line type is returned so the caller can react, for example to NO_PLAY_URL.
            return i_type;
        }

        /// <summary>
        /// 停止播放视频
        /// </summary>
        public static void stopVideo(MessageBus.CmdAudio.ModuleType type)
        {
            // Resetting makes the next play log its line even if the line is unchanged.
            _lineType = PLAY_LINE_TYPE.NO_DEFINE;

            MediaInterface.stopVideo(type);
        }

        /// <summary>
        /// 暂停播放视频
        /// </summary>
        public static void pauseVideo(MessageBus.CmdAudio.ModuleType type)
        {
            _lineType = PLAY_LINE_TYPE.NO_DEFINE;

            MediaInterface.pauseVideo(type);
        }
    }

    internal static class StreamFunc
    {
        /// <summary>
        /// 获取cdn类型和流名称
        /// </summary>
        /// <param name="tNotice"></param>
        /// <param name="sStreamName"></param>
        /// <param name="sCdnType"></param>
        /// <returns></returns>
        internal static bool getCDNTypeAndStreamLive(ZENTERIX.BeginLiveNotice tNotice, ref string sStreamName, ref string sCdnType)
        {
            // The method returns false when the notice or any of its three lists is null.
            if (tNotice == null || tNotice.vMultiStreamInfo == null || tNotice.vStreamInfo == null || tNotice.vCdnList == null)
            {
                return false;
            }

            if (tNotice.vMultiStreamInfo == null)
            {
                return false;
            }

            // The selected entry stays null until a qualifying entry is found.
            ZENTERIX.StreamInfo theStreamInfo = null;
            foreach (var streamInfo in tNotice.vStreamInfo)
            {
                //不要playurl 为TAF回源
                if (streamInfo.sCdnType == "OLD_YY")
                {
                    // Entries of type OLD_YY are never selected.
                    continue;
                }

                // In the test environment, entries with negative priority are skipped. A later
                // entry replaces the current one only if its priority is strictly higher or it is
                // LINE_NEW_CDN. The first LINE_NEW_CDN taken ends the loop. For example,
                // priorities 5 then 3 (NEW_CDN) select the NEW_CDN entry.
                if (Zenterix.MessageBus.NetImpl.Impl.IsTestEnviroment())
                {
                    if (streamInfo.iPCPriorityRate < 0)
                    {
                        continue;
                    }

                    if (theStreamInfo != null && theStreamInfo.iPCPriorityRate >= streamInfo.iPCPriorityRate && streamInfo.iLineIndex != ZENTERIX.E_LINE_TYPE.LINE_NEW_CDN)
                    {
                        continue;
                    }

                    theStreamInfo = streamInfo;

                    //测试环境上指定线路类型一定会有流推出，所以一定要返回，不会遍历到最后一个的
                    if (theStreamInfo.iLineIndex == ZENTERIX.E_LINE_TYPE.LINE_NEW_CDN)
                    {
                        break;
                    }
                }
                else
                {
                    //越大说明此CDN在PC终端优先级越高
                    if (streamInfo.iPCPriorityRate < 0 || streamInfo.iLineIndex == ZENTERIX.E_LINE_TYPE.LINE_TCDN)
                    {
                        continue;
                    }

                    if (theStreamInfo == null || theStreamInfo.iPCPriorityRate < streamInfo.iPCPriorityRate)
                    {
                        theStreamInfo = streamInfo;
                    }
                }
            }

            // When no entry qualifies, both ref strings keep their incoming values, but the method
            // still returns true.
            if (theStreamInfo != null)
            {
                sCdnType = theStreamInfo.sCdnType;
                sStreamName = theStreamInfo.sStreamName;
            }

            return true;
        }

        private static bool bEnableP2PFlv = false;
        private static bool bEnable265 = false;
        private static string str_flv = "";  //前一次拉流的信息地址，用于打印日志判断
    }
}
