/*
 * Tears down the media module, exposes two bound properties, and sends asynchronous network
 * requests for the live room's counters and CDN token. Each request fills a Jce request object and
 * packs it with WupHelper.MakeupPacket under the "liveui" servant and a function name. The packet
 * and a callback go in a TafReq that is passed to NetImpl.Impl.NetRequest, and the caller returns
 * without waiting. The callback decodes the response and writes one property, silently ignoring a
 * null decode. Exceptions during setup are logged through TafLog and the console rather than
 * rethrown, and ChangeModuleType refuses to act while a room transfer is in progress.
 */
using Zenterix.Converter;
using Zenterix.JiaoYouRoom.VideoStream;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdWin;
using CommImpl = Zenterix.MessageBus.CommImpl;
using NetImpl = Zenterix.MessageBus.NetImpl;
using Zenterix.Jiaoyou.MediaModule.Interface;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Wup;
using Wup.Jce;
using System.Xml.XPath;
using GalaSoft.MvvmLight.Messaging;
using MsgBus;
using static Zenterix.MessageBus.CommImpl;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {
        #region  关于开通ME相关业务逻辑



        /// <summary>
        ///     销毁ME房间
        /// </summary>
        public void UnInitMediaModule()
        {
			// Video is torn down first, then all VIDEO streams are stopped, then the module is
			// uninitialized. If any step throws, the later steps are skipped and _bInitMedia stays
			// true; the exception is only logged.
			try
            {
                unInitVideo();

				unInitAudio();

                MediaInterface.unInit(ModuleType.VIDEO);
                // The flag is cleared under a lock on this instance, so it is serialized with any
                // other code that locks the same object.
                lock(this)
                {
                    _bInitMedia = false;
                }
            }
            catch (Exception ex)
            {               
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message)));
                Console.WriteLine(ex.Message);
            }
        }

      
        /// <summary>
        ///     关闭所有流
        /// </summary>
        private void unInitAudio()
        {
            // Stops every stream registered under ModuleType.VIDEO through MediaInterface.
            MediaInterface.stopAllStream(ModuleType.VIDEO);
        }
        

        #endregion

        #region 主播等级信息显示
        /// <summary>
        /// 主播等级显示与否(为什么要控制？ 因为请求主播等级信息是异步的，有可能返回滞后，故开始隐藏图标)
        /// </summary>
        public bool bShowPresenterLevel
        {
            get { return _bShowPresenterLevel; }
            // MvvmLight's Set assigns and raises PropertyChanged only when the new value differs
            // from the current one.
            set { Set(() => bShowPresenterLevel, ref _bShowPresenterLevel, value); }
        }











        
        #endregion

        #region 开播Info起

        /// <summary>
        ///     主播公告
        /// </summary>
        public string sAnnouncement
        {
            get { return _sAnnouncement; }
            set { Set(() => sAnnouncement, ref _sAnnouncement, value); }
        }








        #endregion

        #region 视频播放器wnd

        /// <summary>
        /// 判断并返回主播窗口句柄是否正常
        /// </summary>
        /// <returns></returns>
        public bool IsAnchorWndHandleIsOk()
        {
            // IntPtr.Zero means no anchor window handle has been assigned yet.
            return AnchorWndHandle != IntPtr.Zero;
        }
 

        /// <summary>
        /// 获取人气 人气值的获取是单独的。只能通过接口获取，不用更新开播信息，所以必须另写方法一直更新（应该是解决这个问题吧）
        /// </summary>
        private void getWatcherViewerCount()
        {
            try
            {
                // The attendee query is keyed by channel lTid and sub-channel lSid, and is made on
                // behalf of the current user.
                ZENTERIX.LiveAttendeeByChannelReq req = new ZENTERIX.LiveAttendeeByChannelReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lChannelId = lTid;
                req.lSubChannelId = lSid;

                var taf = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "liveui", "getLiveAttendeeByChannelId"),
                    act = obj =>
                    {
                        // Runs when the response arrives. A null decode leaves iRenQiCount at its
                        // previous value.
                        ZENTERIX.LiveAttendeeByChannelRsp outPack = WupHelper.PacketToResp<ZENTERIX.LiveAttendeeByChannelRsp>(obj);

                        if (outPack == null)
                        {
                            return;
                        }
                        iRenQiCount = outPack.iAttendeeCount;
                    }
                };
                // Fire-and-forget: iRenQiCount updates later, when the callback runs.
                NetImpl.Impl.NetRequest(taf);
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message)));
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// 获取关注数量 关注数量的获取是单独的。只能通过接口获取，不用更新开播信息，所以必须另写方法一直更新（应该是解决这个问题吧）
        /// </summary>
        private void getSubscribeCount()
        {
            try
            {
                ZENTERIX.SubscribedCountReq req = new ZENTERIX.SubscribedCountReq();
                req.tId = CenterInfo.Instance().UserId(false);
                // The target is an Activity of type 2 whose key is the presenter id as decimal
                // text, so lPid 12345 gives sKey "12345".
                req.tTo = new ZENTERIX.Activity();
                req.tTo.iType = 2;
                req.tTo.sKey = lPid.ToString();

                var taf = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "liveui", "getSubscribedCount"),
                    act = obj =>
                    {
                        ZENTERIX.SubscribedCountResp outPack = WupHelper.PacketToResp<ZENTERIX.SubscribedCountResp>(obj);

                        if (outPack == null)
                        {
                            return;
                        }
                        // Assigning the property notifies bindings; a null response leaves the old
                        // count in place.
                        iAddedSubscribeCount = outPack.iCount;
                    }
                };
                NetImpl.Impl.NetRequest(taf);
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message)));
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// 获取火力
        /// </summary>
        private void getFireCount()
        {
            try
            {
                // The contribution query carries the presenter, sub-channel and channel ids
                // together with the current user.
                ZENTERIX.ContributionPresenterReq req = new ZENTERIX.ContributionPresenterReq();
                req.tUserId = CenterInfo.Instance().UserId(false);
                req.lPid = lPid;
                req.lSid = lSid;
                req.lTid = lTid;
                var taf = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "liveui", "getContributionPresenterInfo"),
                    act = obj =>
                    {
                        ZENTERIX.ContributionPresenterRsp outPack = WupHelper.PacketToResp<ZENTERIX.ContributionPresenterRsp>(obj);

                        if (outPack == null)
                        {
                            return;
                        }
                        // The response's lScore is copied into iFireCount.
                        iFireCount = outPack.lScore;
                    }
                };
                NetImpl.Impl.NetRequest(taf);
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message)));
                Console.WriteLine(ex.Message);
            }
        }

        #endregion


        #region 是否转让视频流

        public void ChangeModuleType()
        {
            try
            {
                // While a room transfer is in progress, the user sees a toast and no module change
                // is requested.
                if (Instance().bIsTransRoomNow)
                {
                    Instance().ShowMessageToast("房间转让中，请稍后...");
                    return ;
                }

                // The actual switch is delegated to AnchorVM as a CHANGE_MODULE_TYPE action with
                // empty arguments.
                AnchorVM.Instance().ReqAction(ModuleInterface.ActionType.CHANGE_MODULE_TYPE, "", "");
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message)));
                Console.WriteLine(ex.Message);
            }
        }








        /// <summary>
        ///     获取线路地址
        /// </summary>
        /// <returns></returns>
        public bool getPlayingCdnUri( bool bFourceUpdate )
        {
            string sStreamName = "";
            string sCdnType = "";
            // Fills the stream name and CDN type from the stored begin-live notice. A false result
            // means no line information, so nothing is requested and the method returns false.
            bool bValid = StreamFunc.getCDNTypeAndStreamLive(_beginLiveNotice, ref sStreamName, ref sCdnType);
            if( ! bValid )
            {
                Impl.PostMessage(new TafLog(string.Format("getPlayingCdnUri 获取线路信息返回FALSE", new object[0])));
                return false;
            }
            ZENTERIX.GetCdnTokenReq cdnTokenReq = new ZENTERIX.GetCdnTokenReq();
            // The token request names the presenter, stream and CDN type obtained just above.
            cdnTokenReq.presenter_uid =(long)lPid;
            cdnTokenReq.stream_name = sStreamName;
            cdnTokenReq.cdn_type = sCdnType;
            TafReq taf = new TafReq();
            taf.Pack = WupHelper.MakeupPacket(cdnTokenReq, "liveui", "getCdnTokenInfo");
            taf.act = delegate (Wup.UniPacket obj) {

                ZENTERIX.GetCdnTokenRsp netPack = WupHelper.PacketToResp<ZENTERIX.GetCdnTokenRsp>(obj);
                // A null decode does nothing: sStreamAntiCode keeps its previous value and no
                // restart happens.
                if (netPack == null)
                {
                }
                else
                {
                    sStreamAntiCode = netPack.anti_code;
                    // The anti-code fields are logged as "***", so only non-secret response fields
                    // appear in the log.
                    Impl.PostMessage(new TafLog(string.Format("getPlayingCdnUri,Req[lPid={0},stream_name={1},cdn_type={2}],Rst[url={3},cdn_type={4},stream_name={5},presenter_uid={6},anti_code={7},sTime={8},flv_anti_code={9},hls_anti_code={10}],bFourceUpdate={11}", new object[]
                                                                                { lPid,sStreamName,sCdnType,netPack.url, netPack.cdn_type, netPack.stream_name, netPack.presenter_uid, "***", netPack.sTime ,"***", "***", bFourceUpdate}), false)); 

                    // The audience stream is restarted only when the caller forces an update,
                    // video is present, and the current user is not the anchor. A normal refresh
                    // just stores the new anti code.
                    if (bFourceUpdate && bHasVideo && !anchorVM.bIsAnchor)
                    {
                        _startAudienceVideo();      //可能流阻塞，不重新开始流拿不道最新数据
                    }
                }
            };
            NetImpl.Impl.NetRequest(taf);
            // True means the request was sent, not that a token was received; the result arrives
            // asynchronously in the callback.
            return true;
        }

            
        #endregion
    }
}
