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
        /// Created when the type is first used, before any instance code runs.
        /// </summary>
        private static WatchVM _instance = new WatchVM();

        /// <summary>
        /// One value per process run, formatted as 32 hex digits without hyphens.
        /// </summary>
        public static string sDeviceGuid = Guid.NewGuid().ToString("N");

        public static ImageLoadWorker ImageLoader = new ImageLoadWorker();

        private static Dictionary<string, BitmapImage> _dictSeatFrameCache = new Dictionary<string, BitmapImage>();

        public static Dictionary<string, string> startupEventArgs = new Dictionary<string, string>();
        #endregion

        #region  定时器

        private void UpdateAntiCodeTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Without video the timer is stopped, but the CDN URL is still requested once on this
            // tick.
            if (!bHasVideo)
            {
                stopTimeToUpdateAntiCode();
            }
            getPlayingCdnUri(false);
        }

        #endregion


        #region  UI绑定属性

        public enum JiaoYouPKState
        {
            kNotPK,
            kPKing,
            kKO,
        }


        #endregion

        #region  用户身份变化

        private void OnUserRoleChangeNotice(object obj)
        {
            try
            {
                Zenterix.MessageBus.CmdRoomMgr.UserRoleChangeNotice notice = obj as Zenterix.MessageBus.CmdRoomMgr.UserRoleChangeNotice;
                // A failed cast gives null, so other message types and logout notices are both
                // ignored.
                if (notice == null || notice.bIsLogout)
                    return;

                HandleUserRoleChangeNotice();
            }
            catch (Exception ex)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(String.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }

        #endregion

        #region  转场-和 主播协商

        /// <summary>
        /// 当前观众处理转场请求
        /// </summary>
        /// <param name="pack"></param>
        private void HandleAnchorTransfer(ZENTERIX.LiveMeetingSyncNotice pack)
        {
            int iThreadID = Thread.CurrentThread.ManagedThreadId;

            lock (lockObj2)
            {
                // Ignores a notice whose tTransferRoom equals the last one handled, as judged by
                // the type's ==. Only this check runs under lockObj2.
                if (transState != null && transState == pack.tStat.tTransferRoom)
                {
                    return;
                }
            }

            // Remembered so that a repeat of the same transfer state is dropped by the check
            // above.
            transState = pack.tStat.tTransferRoom;

            // The rest of the notice runs under lock(this), so notices for this instance are
            // handled one at a time.
            lock (this)
            {
                try
                {
                    if (pack != null && pack.tStat != null && pack.tStat.tTransferRoom != null)
                    {
                        // Stored before any branch, so the latest result and state are kept even
                        // when the handler returns early.
                        iTranRoomAcceptResult = pack.tStat.tTransferRoom.iResult;
                        iTranRoomAcceptState = pack.tStat.tTransferRoom.iState;


                        //接档结束的状态
                        if (1 != pack.tStat.tTransferRoom.iState)
                        {
                            // Any state other than 1 ends the handoff. Only a client holding a
                            // pending target clears it and shows the outcome.
                            if (0 != lNeedAcceptTransMeetingUid)
                            {
                                // Copy taken before the field is cleared at 133, so the outcome
                                // reports and messages below still name the target after the
                                // pending state is gone.
                                long lAcceptUid = lNeedAcceptTransMeetingUid;

                                if (0 != lNeedAcceptTransMeetingUid)
                                {
                                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("Channge room：To=>uid[{0}], myuid=[{1}],is to self [{2}].接档完成状态", pack.tStat.tTransferRoom.lTargetUid, MsgBus.CenterInfo.Instance().UserId(false).lUid, MsgBus.CenterInfo.Instance().UserId(false).lUid == pack.tStat.tTransferRoom.lTargetUid), false));
                                }

                                lNeedAcceptTransMeetingUid = 0;

                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("Channge room：To=>uid[{0}], myuid=[{1}],is to self [{2}].接档完成状态 2", pack.tStat.tTransferRoom.lTargetUid, MsgBus.CenterInfo.Instance().UserId(false).lUid, MsgBus.CenterInfo.Instance().UserId(false).lUid == pack.tStat.tTransferRoom.lTargetUid), false));


                                //刷新转播位
                                if (lPid == MsgBus.CenterInfo.Instance().UserId(false).lUid)//主播
                                {
                                    MsgBus.CmdJiaoYou.TransRoomUser ReqNotice = new MessageBus.CmdJiaoYou.TransRoomUser();
                                    // A uid of 0 clears the host's transfer seat, and a nonzero
                                    // uid at 232 fills it.
                                    ReqNotice.lUid = 0;
                                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(ReqNotice);

                                    // Only state 2 shows an outcome. Other end states just clear
                                    // the pending target.
                                    if (2 == pack.tStat.tTransferRoom.iState)
                                    {
                                        // Ends the host's in-progress state that
                                        // ToTransferLiveMeetingRoomReq started when the request
                                        // was sent with bAccept.
                                        _toTransRoomActionTimer.Stop();
                                        bIsTransRoomNow = false;

                                        MessageBus.CmdWin.MessageBoxReqTimeOut msgBoxReq = new MessageBus.CmdWin.MessageBoxReqTimeOut();
                                        msgBoxReq.iTimeOut = 5000;
                                        msgBoxReq.bShowNewWnd = true;

                                        //1=接受，2=超时不接受，3=主动拒绝，4=主播取消 
                                        if (1 == pack.tStat.tTransferRoom.iResult)
                                        {
                                            msgBoxReq.MsgText = String.Format("{0} 接受了你的房间转让邀请。请稍后。", sNeedAcceptTransMeetingNick);
                                        }
                                        else if (2 == pack.tStat.tTransferRoom.iResult)
                                        {
                                            // The last report argument is 0 on the host side and 1
                                            // on the target side.
                                            ReportVM.TransRoomtRepor((int)ReportVM.TransRoomState.TransRoom_ConfirmTimeout, lPid, lAcceptUid, 0);
                                            msgBoxReq.MsgText = String.Format("{0} 未接受你的房间转让邀请，请重新选择。", sNeedAcceptTransMeetingNick);
                                        }
                                        else if (3 == pack.tStat.tTransferRoom.iResult)
                                        {
                                            ReportVM.TransRoomtRepor((int)ReportVM.TransRoomState.TransRoom_Refuse, lPid, lAcceptUid, 0);
                                            msgBoxReq.MsgText = String.Format("{0} 拒绝了你的转让邀请。", sNeedAcceptTransMeetingNick);
                                        }
                                        else if (4 == pack.tStat.tTransferRoom.iResult)
                                        {
                                            ReportVM.TransRoomtRepor((int)ReportVM.TransRoomState.TransRoom_Cancel, lPid, lAcceptUid, 0);
                                            msgBoxReq.MsgText = String.Format("已取消 {0} 转让邀请。", sNeedAcceptTransMeetingNick);
                                        }

                                        msgBoxReq.CancelVisible = false;

                                        // Posted only when one of the result codes above produced
                                        // text.
                                        if (msgBoxReq.MsgText.Length > 0)
                                        {
                                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);
                                        }
                                    }
                                }
                                else if (lAcceptUid == MsgBus.CenterInfo.Instance().UserId(false).lUid)//我是接档者
                                {
                                    // On the target side only timeout (2) and host cancel (4)
                                    // produce a message.
                                    if (2 == pack.tStat.tTransferRoom.iState)
                                    {
                                        MessageBus.CmdWin.MessageBoxReqTimeOut msgBoxReq = new MessageBus.CmdWin.MessageBoxReqTimeOut();
                                        msgBoxReq.iTimeOut = 5000;
                                        msgBoxReq.bShowNewWnd = true;

                                        if (2 == pack.tStat.tTransferRoom.iResult)
                                        {
                                            ReportVM.TransRoomtRepor((int)ReportVM.TransRoomState.TransRoom_ConfirmTimeout, lPid, lAcceptUid, 1);
                                            msgBoxReq.MsgText = String.Format("接受转让超时。主播将重新进行选择");
                                        }
                                        else if (4 == pack.tStat.tTransferRoom.iResult)
                                        {
                                            ReportVM.TransRoomtRepor((int)ReportVM.TransRoomState.TransRoom_Cancel, lPid, lAcceptUid, 1);
                                            msgBoxReq.MsgText = String.Format("{0}已经取消了房间转让，现在无法接受转让哦~。", sShowMsgPresenterNick);
                                        }

                                        msgBoxReq.CancelVisible = false;

                                        if (msgBoxReq.MsgText.Length > 0)
                                        {
                                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(msgBoxReq.MsgText, false));
                                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);
                                        }
                                    }
                                }
                            }

                            // Every end state stops the response timer and returns, so the invite
                            // handling below runs only for state 1.
                            _reqRspTimerOut.Stop();
                            return;
                        }

                        //收到接档通知
                        if (pack.tStat.tTransferRoom.iState == 1 && !(lNeedAcceptTransMeetingUid == pack.tStat.tTransferRoom.lTargetUid))
                        {
                            if (!(lNeedAcceptTransMeetingUid == pack.tStat.tTransferRoom.lTargetUid))
                            {
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("Channge room：******************收到接档通知**************** To=>uid[{0}], myuid=[{1}],is to self [{2}] <=======lNeedAcceptTransMeetingUid={3},iThreadid={4}", pack.tStat.tTransferRoom.lTargetUid, MsgBus.CenterInfo.Instance().UserId(false).lUid, MsgBus.CenterInfo.Instance().UserId(false).lUid == pack.tStat.tTransferRoom.lTargetUid, lNeedAcceptTransMeetingUid, iThreadID), false));

                                //即将接档的UID
                                lNeedAcceptTransMeetingUid = pack.tStat.tTransferRoom.lTargetUid;


                                //刷新转播位
                                if (lPid == MsgBus.CenterInfo.Instance().UserId(false).lUid)//主播
                                {
                                    MsgBus.CmdJiaoYou.TransRoomUser ReqNotice = new MessageBus.CmdJiaoYou.TransRoomUser();
                                    ReqNotice.lUid = lNeedAcceptTransMeetingUid;
                                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(ReqNotice);
                                }

                                //上报哪些uid被转档
                                MessageBus.CmdLog.TafLog tm = new MessageBus.CmdLog.TafLog(string.Format("Channge room：To=>uid[{0}], myuid=[{1}],is to self [{2}],iThreadid={3}", pack.tStat.tTransferRoom.lTargetUid, MsgBus.CenterInfo.Instance().UserId(false).lUid, MsgBus.CenterInfo.Instance().UserId(false).lUid == pack.tStat.tTransferRoom.lTargetUid, iThreadID), false);

                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tm);

                                // Clients that are not the target only inform viewers, then drop
                                // any session state and return.
                                if (!(pack.tStat.tTransferRoom.lTargetUid == MsgBus.CenterInfo.Instance().UserId(false).lUid))//我不需要被转档
                                {
                                    //提示其他人
                                    try
                                    {
                                        string sName = "";
                                        // The name comes from the seat list. If the target is not
                                        // seated, sName stays empty and no toast is shown. The
                                        // host never gets the toast.
                                        List<Model.MeetingSeatInfo> listAudience = getSeatUserInfo();
                                        foreach (Model.MeetingSeatInfo audience in listAudience)
                                        {
                                            if (audience.lUid == pack.tStat.tTransferRoom.lTargetUid)
                                            {
                                                sName = audience.sName;
                                                break;
                                            }
                                        }

                                        if (sName.Length > 0 && MsgBus.CenterInfo.Instance().UserId(false).lUid != lPid)//我不是主播
                                        {
                                            ShowMessageToast(String.Format("{0} 即将把房间转让给 {1},转让成功后您将进入到 {2} 的房间", pack.tStat.sPresenterNick, sName, sName));
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(String.Format(" 异常：{0}", ex.Message), true));
                                        Console.WriteLine(ex.Message);
                                    }

                                    // Clears the timer, the stored pack and the session id, so a
                                    // later invite starts fresh.
                                    _reqRspTimerOut.Stop();
                                    tTransferLive = null;
                                    lCurrentSessionId = 0;
                                    return;
                                }

                                // The response wait uses iInviteTime from the notice. The timer
                                // stays stopped until the branch below chooses.
                                _reqRspTimerOut.Interval = pack.tStat.tTransferRoom.iInviteTime;
                                _reqRspTimerOut.Stop();
                                // With bIsYYRunning set, this client cannot take over. It shows a
                                // notice, and when the box closes it declines on the server with
                                // take-over action 2.
                                if (bIsYYRunning)
                                {
                                    lCurrentSessionId = pack.tStat.lSessionId;
                                    // TakeOverLiveMeetingRoom reads
                                    // lShowMsgAcceptTransRoomSessionId, so it must be set before
                                    // the box callback can call it.
                                    lShowMsgAcceptTransRoomSessionId = lCurrentSessionId;

                                    MessageBus.CmdWin.MessageBoxReqTimeOut msgBoxReq = new MessageBus.CmdWin.MessageBoxReqTimeOut();

                                    msgBoxReq.MsgText = string.Format("当前版本不支持房间转让，请使用示例平台PC端或app接受房间转让~");

                                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("自己 uid = {0} 收到 {1} 的接档邀请,当前版本不支持房间转让，请使用示例平台PC端或app接受房间转让~", MsgBus.CenterInfo.Instance().UserId(false).lUid, sShowMsgPresenterNick), false));
                                    msgBoxReq.iTimeOut = 5 * 1000;
                                    msgBoxReq.CancelVisible = false;
                                    msgBoxReq.act += (objCallback) =>
                                    {
                                        TakeOverLiveMeetingRoom(false);
                                    };
                                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);

                                }
                                else
                                {
                                    //开始响应超时倒计时，如果超时，表示现在的直播姐没有播放器，所以假装拒绝，让主播取消转让倒计时后并恢复其他播放器
                                    _reqRspTimerOut.Start();

                                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" bUserHasAcceptTransOp={0},lCurrentSessionId={1},pack.tStat.lSessionId={2},iThreadid={3}", lCurrentSessionId, lCurrentSessionId, pack.tStat.lSessionId, iThreadID), false));

                                    lock (lockObj2)
                                    {
                                        // A notice carrying a new session id always opens the
                                        // prompt. For the same session the prompt opens only if
                                        // the flag was set again by the user's answer at 335, so
                                        // repeated notices do not stack dialogs.
                                        if (lCurrentSessionId != pack.tStat.lSessionId)
                                        {
                                            bUserHasAcceptTransOp = true;//第一次是主播请求，不需要观众点101，需要直接弹出非模态1
                                        }

                                        lCurrentSessionId = pack.tStat.lSessionId;
                                        if (bUserHasAcceptTransOp)
                                        {
                                            // Cleared at once so that later notices for this
                                            // session fall to the return at 393 until the user
                                            // answers.
                                            bUserHasAcceptTransOp = false;//反复检查
                                            lShowMsgAcceptTransRoomSessionId = lCurrentSessionId;


                                            sShowMsgPresenterNick = pack.tStat.sPresenterNick;

                                            Zenterix.MessageBus.CmdWin.MessageBoxReqTimeOut msgBoxReq = new MessageBus.CmdWin.MessageBoxReqTimeOut();

                                            msgBoxReq.MsgText = String.Format("确认接受{0}的房间转让？", sShowMsgPresenterNick);
                                            msgBoxReq.CancelVisible = true;

                                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("自己 uid = {0} 收到 {1} 的接档邀请,iThreadid={2}", MsgBus.CenterInfo.Instance().UserId(false).lUid, sShowMsgPresenterNick, iThreadID), false));

                                            //根据tStat.tTransferRoom.iInviteExpire提示
                                            msgBoxReq.bShowNewWnd = true;

                                            // The prompt closes one second before the invite
                                            // expiry, e.g. iInviteExpire 10 gives 9 s, which is
                                            // 9000 ms. Values of 1 or less give 0.
                                            int iTime = pack.tStat.tTransferRoom.iInviteExpire - 1;
                                            iTime = iTime > 0 ? iTime : 0;

                                            msgBoxReq.iTimeOut = iTime * 1000;

                                            msgBoxReq.act += (objCallback) =>
                                            {
                                                // Any answer, including a timeout, sets the flag
                                                // again so that the next notice in this session can
                                                // prompt once more.
                                                bUserHasAcceptTransOp = true;
                                                if (objCallback == null)
                                                {
                                                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog("HandleAnchorTransfer objCallback = null!", true));
                                                }
                                                else
                                                {
                                                    // The callback value is read as a
                                                    // MessageBoxReqTimeOut.CloseState number.
                                                    int ires = Convert.ToInt32(objCallback.ToString());

                                                    //玩家拒绝
                                                    if (ires == (int)MessageBus.CmdWin.MessageBoxReqTimeOut.CloseState.kNo)
                                                    {
                                                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdReport.ReportEvent() { sEventKey = "click/jiaoyou/pc/transroom/destination/reject" });
                                                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("自己 uid = {0} 拒绝接档", MsgBus.CenterInfo.Instance().UserId(false).lUid), false));

                                                        //曝光
                                                        ReportVM.TransRoomtRepor((int)ReportVM.TransRoomState.TransRoom_Cancel, pack.tStat.lPresenterUid, MsgBus.CenterInfo.Instance().UserId(false).lUid, 1);

                                                        //通知服务器取消了请求
                                                        //恢复以前的直播
                                                        if (lNeedAcceptTransMeetingUid == MsgBus.CenterInfo.Instance().UserId(false).lUid)
                                                        {
                                                            TakeOverLiveMeetingRoom(false);
                                                        }
                                                        else
                                                        {
                                                            MessageBus.CmdWin.MessageBoxReqTimeOut msgBoxReq2 = new MessageBus.CmdWin.MessageBoxReqTimeOut();

                                                            msgBoxReq2.MsgText = sShowMsgPresenterNick + "已经取消了转让房间，现在无法接受转让哦~";
                                                            msgBoxReq2.CancelVisible = false;
                                                            msgBoxReq2.iTimeOut = 5000;
                                                            msgBoxReq2.bShowNewWnd = true;
                                                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(msgBoxReq2.MsgText, false));
                                                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq2);
                                                        }

                                                        // Same reset as the other exits, so the next invite
                                                        // is not mistaken for this session.
                                                        _reqRspTimerOut.Stop();
                                                        tTransferLive = null;
                                                        lCurrentSessionId = 0;
                                                    }
                                                    else if (ires == (int)MessageBus.CmdWin.MessageBoxReqTimeOut.CloseState.kYes)
                                                    {
                                                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdReport.ReportEvent() { sEventKey = "click/jiaoyou/pc/transroom/destination/accept" });
                                                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(msgBoxReq.MsgText + "  YES", false));
                                                        // The accepted notice is kept in tTransferLive
                                                        // before _toTranslate runs.
                                                        tTransferLive = pack;
                                                        _toTranslate();
                                                    }
                                                    else if (ires == (int)MessageBus.CmdWin.MessageBoxReqTimeOut.CloseState.kTimeOut)
                                                    {
                                                        // A timeout only logs here and sends nothing to the
                                                        // server.
                                                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(msgBoxReq.MsgText + "  超时未接受", false));
                                                    }
                                                }
                                            };

                                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);
                                        }
                                        else
                                        {
                                            return;
                                        }
                                    }
                                }


                            }
                            else
                            {
                                return;
                            }

                        }
                    }
                    else
                    {
                        // A notice without transfer data resets the accept state to 0.
                        iTranRoomAcceptState = 0;
                    }
                }
                catch (Exception ex)
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(String.Format(" 异常：{0}", ex.Message), true));
                    Console.WriteLine(ex.Message);
                }

            }

        }


        /// <summary>
        /// 派发转档的消息给主播
        /// </summary>
        /// <param name="pack"></param>
        private void PostTransferToAnchor(ZENTERIX.LiveMeetingSyncNotice pack)
        {
            try
            {
                // A null notice is ignored.
                if (pack == null)
                {
                    return;
                }

                // Passed to AnchorVM under lockObj.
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

        //发送转播请求
        public void ToTransferLiveMeetingRoom(long lUid, string sNick, bool bAccept)
        {
            try
            {
                // bAccept true starts a transfer and false cancels one. Cross-room PK blocks only
                // starting, and cancelling is always allowed.
                if (bAccept)
                {
                    if (bIsStrideAcrossRoomPkIng)
                    {
                        ShowMessageToast("正在PK中，PK结束后再试试吧~");
                        return;
                    }
                }

                MessageBus.CmdWin.MessageBoxReq msgBoxReq = new MessageBus.CmdWin.MessageBoxReq();
                msgBoxReq.CancelVisible = true;

                if (bAccept)
                {

                    // During a TV game or a team PK, a warning box comes first. The request is
                    // sent only if both that box and the confirmation box return true.
                    if (AnchorVM.Instance().iOnTvGameState != (int)AnchorVM.MeetingOnTvGameState.kNone || ePKSatae == JiaoYouPKState.kPKing)
                    {
                        if (AnchorVM.Instance().iOnTvGameState != (int)AnchorVM.MeetingOnTvGameState.kNone)
                        {
                            msgBoxReq.MsgText = String.Format("当前正在进行上电视活动，转让房间将会中断。是否继续？");
                        }
                        else if (ePKSatae == JiaoYouPKState.kPKing)
                        {
                            msgBoxReq.MsgText = String.Format("当前正在进行团战，转让房间将会中断团战。是否继续？");
                        }

                        msgBoxReq.act += (objCallback) =>
                        {
                            try
                            {
                                // A null or false callback value ends the flow without a request.
                                if (objCallback == null)
                                    return;
                                bool bRet = Convert.ToBoolean(objCallback.ToString());
                                if (!bRet)
                                    return;

                                try
                                {
                                    //显示消息接交友 二次确认
                                    MessageBus.CmdWin.MessageBoxReq msgBoxReq2 = new MessageBus.CmdWin.MessageBoxReq();
                                    msgBoxReq2.CancelVisible = true;

                                    msgBoxReq2.MsgText = String.Format("确认将房间转让给{0}？", sNick);

                                    msgBoxReq2.act += (objCallback2) =>
                                    {
                                        if (objCallback2 == null)
                                            return;
                                        bool bRet2 = Convert.ToBoolean(objCallback2.ToString());
                                        if (!bRet2)
                                            return;
                                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(msgBoxReq.MsgText + "  YES", false));
                                        ToTransferLiveMeetingRoomReq(lUid, sNick, bAccept);
                                    };
                                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq2);
                                }
                                catch
                                {
                                }

                            }
                            catch (Exception ex)
                            {
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(String.Format(" 异常：{0}", ex.Message), true));
                                Console.WriteLine(ex.Message);
                            }
                        };
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);
                    }
                    else
                    {
                        //显示消息接交友 二次确认
                        msgBoxReq.MsgText = String.Format("确认将房间转让给{0}？", sNick);

                        msgBoxReq.act += (objCallback) =>
                        {
                            if (objCallback == null)
                                return;
                            bool bRet = Convert.ToBoolean(objCallback.ToString());
                            if (!bRet)
                                return;
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(msgBoxReq.MsgText + "  YES", false));
                            ToTransferLiveMeetingRoomReq(lUid, sNick, bAccept);
                        };
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);
                    }

                }
                else
                {
                    //显示消息接交友 二次确认
                    msgBoxReq.MsgText = String.Format("确认取消将房间转让给{0}？", sNick);

                    msgBoxReq.act += (objCallback) =>
                    {
                        if (objCallback == null)
                            return;
                        bool bRet = Convert.ToBoolean(objCallback.ToString());
                        if (!bRet)
                            return;
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(msgBoxReq.MsgText + "  YES", false));
                        ToTransferLiveMeetingRoomReq(lUid, sNick, bAccept);
                    };
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);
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

                // iAction is 1 or 2 from bAccept, and the session id comes from AnchorVM, not from
                // this view model.
                TransferLiveMeetingRoomReq.tId = MsgBus.CenterInfo.Instance().UserId(false);
                TransferLiveMeetingRoomReq.lToUid = lUid;
                TransferLiveMeetingRoomReq.lSessionId = AnchorVM.Instance().lSessionId;
                TransferLiveMeetingRoomReq.iAction = bAccept ? 1 : 2;//1-确认，2-取消

                MessageBus.CmdLog.TafLog msgboxreq1 = new MessageBus.CmdLog.TafLog(string.Format("Trans room req:lUid={0},sNick={1},bAccept={2}", lUid, sNick, bAccept), false);

                Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgboxreq1);

                TafReq TransferReq = new TafReq();

                TransferReq.Pack = WupHelper.MakeupPacket<ZENTERIX.TransferLiveMeetingRoomReq>(TransferLiveMeetingRoomReq, "mfui", "transferLiveMeetingRoom");
                TransferReq.act = obj =>
                {
                    try
                    {
                        // The reply is parsed as BeginMeetingRsp. A null parse leaves the flags
                        // and timers unchanged.
                        ZENTERIX.BeginMeetingRsp pack = WupHelper.PacketToResp<ZENTERIX.BeginMeetingRsp>(obj);
                        if (pack == null)
                        {
                            return;
                        }

                        // Stored only after a reply. The outcome messages in HandleAnchorTransfer
                        // use this nick.
                        sNeedAcceptTransMeetingNick = sNick;//拒绝时用的

                        // Any text from the server is shown as a five-second box, whatever the
                        // action was.
                        if (pack.sMessage.Length > 0)
                        {
                            MessageBus.CmdWin.MessageBoxReqTimeOut msgBoxReq = new MessageBus.CmdWin.MessageBoxReqTimeOut() { MsgText = pack.sMessage, CancelVisible = false, iTimeOut = 5000, bShowNewWnd = true };
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);
                        }

                        // Stopped first, so a confirm restarts the action timer from zero and a
                        // cancel leaves it stopped.
                        _toTransRoomActionTimer.Stop();

                        if (bAccept)
                        {
                            // bIsTransRoomNow follows the action timer: set with it on confirm,
                            // cleared on cancel.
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
                TakeOverLiveMeetingRoomReq.tId = MsgBus.CenterInfo.Instance().UserId(false);
                TafReq cdnReq = new TafReq();
                // true sends action 1 (take over) and false sends action 2 (decline). Every call
                // shown here passes false.
                TakeOverLiveMeetingRoomReq.iAction = bAccept ? 1 : 2;
                // Uses the session stored when the invite prompt was shown, so that field must be
                // set before this call.
                TakeOverLiveMeetingRoomReq.lSessionId = lShowMsgAcceptTransRoomSessionId;

                cdnReq.Pack = WupHelper.MakeupPacket(TakeOverLiveMeetingRoomReq, "mfui", "takeoverLiveMeetingRoom");
                cdnReq.act = obj =>
                {
                    try
                    {
                        ZENTERIX.TakeOverLiveMeetingRoomRsp pack = WupHelper.PacketToResp<ZENTERIX.TakeOverLiveMeetingRoomRsp>(obj);
                        if (pack == null)
                        {
                            return;
                        }
                        // Only text from the server is shown. Nothing else changes on reply.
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
                // Stopped at once so the timeout path runs a single time per start.
                _reqRspTimerOut.Stop();


                MessageBus.CmdWin.MessageBoxReqTimeOut msgBoxReq = new MessageBus.CmdWin.MessageBoxReqTimeOut();

                msgBoxReq.MsgText = "开播版本过低，无法接受转让哦。";
                msgBoxReq.CancelVisible = false;
                msgBoxReq.iTimeOut = 5000;
                msgBoxReq.bShowNewWnd = true;
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);

                //通知服务器取消了请求
                //恢复以前的直播
                if (lNeedAcceptTransMeetingUid == MsgBus.CenterInfo.Instance().UserId(false).lUid)
                {
                    TakeOverLiveMeetingRoom(false);
                }

                // Reset under lockObj, the same lock AcceptTransferMeetingRsp uses for these
                // fields.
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
            // Stops the response timer so the timeout notice is not shown after a successful
            // take-over.
            _reqRspTimerOut.Stop();

            // Clears the stored pack and session under lockObj, matching the reset in
            // Timer_Elapsed.
            lock (lockObj)
            {
                tTransferLive = null;
                lCurrentSessionId = 0;
            }
        }


        #endregion
    }
}
