/*
 * Part of the watch-room view model that handles the anchor-code refresh tick, the PK state enum,
 * user-role notices and the handshake for handing a live meeting room from one user to another. A
 * transfer starts with ToTransferLiveMeetingRoomReq, whose reply sets bIsTransRoomNow and, on
 * accept, starts _toTransRoomActionTimer. Incoming sync packs are passed on to AnchorVM under
 * lockObj. The pending transfer ends one of two ways. AcceptTransferMeetingRsp clears it when the
 * presenter answers. Otherwise Timer_Elapsed fires on _reqRspTimerOut, shows a notice, may decline
 * through TakeOverLiveMeetingRoom, and clears the same state.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using GalaSoft.MvvmLight;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Zenterix.JiaoYouRoom.ViewModel;
using Wup;
using Zenterix.Converter.Utility;
using Zenterix.MessageBus.CmdNet;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {

        #region  成员变量

        private static int kMaxRequestLivingInfoTryCount = 3;

        private static object lockNoticeObj = new object();

        /// <summary>
        /// Built once when the type is first used, so every user of this field sees the same
        /// instance.
        /// </summary>
        private static WatchVM _instance = new WatchVM();

        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens. The value is fixed for the lifetime
        /// of the process.
        /// </summary>
        public static string sDeviceGuid = Guid.NewGuid().ToString("N");

        public static ImageLoadWorker ImageLoader = new ImageLoadWorker();

        /// <summary>
        /// Static, so every WatchVM instance shares one cache keyed by string.
        /// </summary>
        private static Dictionary<string, BitmapImage> _dictSeatFrameCache = new Dictionary<string, BitmapImage>();

        public static Dictionary<string, string> startupEventArgs = new Dictionary<string, string>();
        #endregion

        #region  定时器

        /// <summary>
        /// When there is no video the timer is stopped, but the CDN URI is still fetched once more
        /// on this tick.
        /// </summary>
        private void UpdateAntiCodeTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (!bHasVideo)
            {
                stopTimeToUpdateAntiCode();
            }
            getPlayingCdnUri(false);
        }

        #endregion


        #region  UI绑定属性

        /// <summary>
        /// Aliases share underlying values: kNone and Def equal kNotPK (0) and kNormalEnd equals
        /// kKO (2). kForceEnd continues from kNormalEnd as 3 and kShowPKResult is 4, so a switch
        /// can't list two aliases of one value.
        /// </summary>
        public enum JiaoYouPKState
        {
            kNotPK,
            kPKing,
            kKO,
            // The names the PK pieces use (their state conversion): none as not in PK, the end as KO, the forced end
            // and the result shown numbered on.
            kNone = kNotPK,
            Def = kNotPK,
            kNormalEnd = kKO,
            kForceEnd,
            kShowPKResult,
        }


        #endregion

        #region  用户身份变化

        private void OnUserRoleChangeNotice(object obj)
        {
            try
            {
                // The as-cast yields null for any other message type, and that case returns just
                // like a logout notice.
                Zenterix.MessageBus.CmdRoomMgr.UserRoleChangeNotice notice = obj as Zenterix.MessageBus.CmdRoomMgr.UserRoleChangeNotice;
                if (notice == null || notice.bIsLogout)
                    return;

                HandleUserRoleChangeNotice();
            }
            catch (Exception ex)
            {
                // Failures are logged and written to the console, not rethrown, so a bad notice
                // never breaks the message-bus caller.
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(String.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }
        #endregion
        #region  转场-和 主播协商



        /// <summary>
        /// 派发转档的消息给主播
        /// </summary>
        /// <param name="pack"></param>
        private void PostTransferToAnchor(ZENTERIX.LiveMeetingSyncNotice pack)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }

                // lockObj is the same lock that Timer_Elapsed and AcceptTransferMeetingRsp take to
                // reset tTransferLive and lCurrentSessionId. Forwarding to the anchor is therefore
                // serialized with those resets.
                lock (lockObj)
                {
                    AnchorVM.Instance().TransPresenterNotice(pack);
                }
            }
            catch (Exception ex)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(String.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }



        public void ToTransferLiveMeetingRoomReq(long lUid, string sNick, bool bAccept)
        {
            try
            {
                ZENTERIX.TransferLiveMeetingRoomReq TransferLiveMeetingRoomReq = new ZENTERIX.TransferLiveMeetingRoomReq();

                TransferLiveMeetingRoomReq.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                TransferLiveMeetingRoomReq.lToUid = lUid;
                TransferLiveMeetingRoomReq.lSessionId = AnchorVM.Instance().lSessionId;
                // The server action code is 1 to confirm and 2 to cancel. The same mapping is used
                // in TakeOverLiveMeetingRoom.
                TransferLiveMeetingRoomReq.iAction = bAccept ? 1 : 2;//1-确认，2-取消

                MessageBus.CmdLog.TafLog msgboxreq1 = new MessageBus.CmdLog.TafLog(string.Format("Trans room req:lUid={0},sNick={1},bAccept={2}", lUid, sNick, bAccept), false);

                Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgboxreq1);

                TafReq TransferReq = new TafReq();

                // Addressed to the "mfui" servant's "transferLiveMeetingRoom" function. The reply
                // is decoded below as a BeginMeetingRsp.
                TransferReq.Pack = WupHelper.MakeupPacket<ZENTERIX.TransferLiveMeetingRoomReq>(TransferLiveMeetingRoomReq, "mfui", "transferLiveMeetingRoom");
                TransferReq.act = obj =>
                {
                    try
                    {
                        ZENTERIX.BeginMeetingRsp pack = WupHelper.PacketToResp<ZENTERIX.BeginMeetingRsp>(obj);
                        if (pack == null)
                        {
                            // If the reply can't be decoded, bIsTransRoomNow and the timer are
                            // left as they were.
                            return;
                        }

                        // The nick is stored only once a reply arrives, for the decline path to
                        // use later.
                        sNeedAcceptTransMeetingNick = sNick;//拒绝时用的

                        if (pack.sMessage.Length > 0)
                        {
                            // Any non-empty server message is shown for 5000 ms in its own window,
                            // whatever bAccept was.
                            MessageBus.CmdWin.MessageBoxReqTimeOut msgBoxReq = new MessageBus.CmdWin.MessageBoxReqTimeOut() { MsgText = pack.sMessage, CancelVisible = false, iTimeOut = 5000, bShowNewWnd = true };
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);
                        }

                        // Stopping first means a cancel leaves the timer stopped, while an accept
                        // starts it again from a fresh interval.
                        _toTransRoomActionTimer.Stop();

                        if (bAccept)
                        {
                            bIsTransRoomNow = true;
                            _toTransRoomActionTimer.Start();
                        }
                        else
                        {
                            bIsTransRoomNow = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(String.Format(" 异常：{0}", ex.Message), true));
                        Console.WriteLine(ex.Message);
                    }
                };

                Zenterix.MessageBus.NetImpl.Impl.NetRequest(TransferReq);


            }
            catch (Exception ex)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(String.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// 当前播放器loading转播位URL
        /// </summary>
        private void TakeOverLiveMeetingRoom(bool bAccept)
        {
            try
            {
                ZENTERIX.TakeOverLiveMeetingRoomReq TakeOverLiveMeetingRoomReq = new ZENTERIX.TakeOverLiveMeetingRoomReq();
                TakeOverLiveMeetingRoomReq.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                TafReq cdnReq = new TafReq();
                TakeOverLiveMeetingRoomReq.iAction = bAccept ? 1 : 2;
                // The session comes from lShowMsgAcceptTransRoomSessionId, not from AnchorVM's
                // session id used in ToTransferLiveMeetingRoomReq.
                TakeOverLiveMeetingRoomReq.lSessionId = lShowMsgAcceptTransRoomSessionId;

                cdnReq.Pack = WupHelper.MakeupPacket(TakeOverLiveMeetingRoomReq, "mfui", "takeoverLiveMeetingRoom");
                // The reply is only used to show the server's message. No local state changes
                // here.
                cdnReq.act = obj =>
                {
                    try
                    {
                        ZENTERIX.TakeOverLiveMeetingRoomRsp pack = WupHelper.PacketToResp<ZENTERIX.TakeOverLiveMeetingRoomRsp>(obj);
                        if (pack == null)
                        {
                            return;
                        }
                        if (pack.sMessage.Length > 0)
                        {
                            MessageBus.CmdWin.MessageBoxReqTimeOut msgBoxReq = new MessageBus.CmdWin.MessageBoxReqTimeOut() { MsgText = pack.sMessage, CancelVisible = false, iTimeOut = 5000, bShowNewWnd = true };
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);
                        }
                    }
                    catch (Exception ex)
                    {
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(String.Format(" 异常：{0}", ex.Message), true));
                        Console.WriteLine(ex.Message);

                    }
                };

                Zenterix.MessageBus.NetImpl.Impl.NetRequest(cdnReq);

            }
            catch (Exception ex)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(String.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);

            }
        }

        //定时响应超时
        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog("Channge room：Time out ,presenter module not answer. show not support!", false));
                // Stopped at once so the timeout handling runs a single time per started wait.
                _reqRspTimerOut.Stop();


                MessageBus.CmdWin.MessageBoxReqTimeOut msgBoxReq = new MessageBus.CmdWin.MessageBoxReqTimeOut();

                msgBoxReq.MsgText = "开播版本过低，无法接受转让哦。";
                msgBoxReq.CancelVisible = false;
                msgBoxReq.iTimeOut = 5000;
                msgBoxReq.bShowNewWnd = true;
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);

                //通知服务器取消了请求
                //恢复以前的直播
                if (lNeedAcceptTransMeetingUid == global::MsgBus.CenterInfo.Instance().UserId(false).lUid)
                {
                    TakeOverLiveMeetingRoom(false);
                }

                // Clearing happens under lockObj so it can't interleave with PostTransferToAnchor
                // forwarding a pack.
                lock (lockObj)
                {
                    tTransferLive = null;
                    lCurrentSessionId = 0;
                }

            }
            catch
            {

            }
        }


        /// <summary>
        /// 接受转播成功后的处理
        /// </summary>
        public void AcceptTransferMeetingRsp()
        {
            // Stopping the timeout timer means Timer_Elapsed won't later show the version notice
            // or send a decline. The state is then cleared exactly as on timeout.
            _reqRspTimerOut.Stop();

            lock (lockObj)
            {
                tTransferLive = null;
                lCurrentSessionId = 0;
            }
        }


        #endregion
    }
}
