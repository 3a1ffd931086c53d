/*
 * Handles the seat and PK part of the watch view model. Bindable properties carry the PK state,
 * scores, texts and images, and public methods send seat actions, subscription changes and PK
 * requests through NetImpl.Impl.NetRequest, applying each reply in its callback. HandlePKInfo is
 * the single place where PK info from FetchPKInfo and StartPKCmd is applied: it converts the
 * server status, tracks the session id and starts or stops three timers. The countdown timer turns
 * the remaining time into mm:ss text and hands over to the result timer, which, once its window
 * has passed, calls ResetPKData to return all PK fields to the idle state. Subscription replies
 * change seats in vMeetSeats in place, and only while lCurrentHoverUid still matches the user
 * asked about.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.AudioModule.Interface;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWin;
using CommImpl = Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.Login;
using NetImpl = Zenterix.MessageBus.NetImpl;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using Wup;

namespace Zenterix.JiaoYou.ViewModel
{
    public partial class WatchVM : GalaSoft.MvvmLight.ViewModelBase
    {
        #region 成员变量

        /// <summary>
        /// PK状态
        /// </summary>
        public JiaoYouPKState ePKSatae
        {
            get
            {
                // Backing field read by HandlePKInfo as the previous state, so it can tell changes
                // apart from repeats before it writes the new state at its end.
                return _ePKSatae;
            }
            set
            {
                // MvvmLight Set stores the value and raises PropertyChanged only when it differs,
                // so the name string must match the property name or bindings will not refresh.
                Set("ePKSatae", ref _ePKSatae, value);
            }
        }

        /// <summary>
        /// A队PK结果
        /// </summary>
        public JiaoYouPKReuslt eTeamAPKResult
        {
            get
            {
                // Set together with eTeamBPKResult when results are shown, and put back to kWin by
                // ResetPKData.
                return _eTeamAPKResult;
            }
            set
            {
                Set("eTeamAPKResult", ref _eTeamAPKResult, value);
            }
        }

        /// <summary>
        /// B队PK结果
        /// </summary>
        public JiaoYouPKReuslt eTeamBPKResult
        {
            get
            {
                return _eTeamBPKResult;
            }
            set
            {
                Set("eTeamBPKResult", ref _eTeamBPKResult, value);
            }
        }

        /// <summary>
        /// 是否显示火焰
        /// </summary>
        public bool bShowFireIcon
        {
            get
            {
                return _bShowFireIcon;
            }
            set
            {
                // Turned on by the countdown once 30 seconds or less remain, and turned off when
                // results are shown or PK data is reset.
                Set("bShowFireIcon", ref _bShowFireIcon, value);
            }
        }

        /// <summary>
        /// 是否有PK的权限
        /// </summary>
        public bool bHasPKPrivilege
        {
            get
            {
                return _bHasPKPrivilege;
            }
            set
            {
                // Filled from the getMakeFriendsPKPrivilege reply, true only when the server
                // returns iPrivilege equal to 1.
                Set("bHasPKPrivilege", ref _bHasPKPrivilege, value);
            }
        }

        /// <summary>
        /// 是否显示发起PK按钮
        /// </summary>
        public bool bStartPKBtnVisbily
        {
            get
            {
                return _bStartPKBtnVisbily;
            }
            set
            {
                // Only a real change queues the window update, so repeated pushes of the same
                // state do not call updateWnd again.
                if (value != _bStartPKBtnVisbily)
                {
                    ThreadPool.QueueUserWorkItem((obj) =>
                    {
                        // The update runs on a pool thread after a 100 ms pause, so it normally
                        // runs after Set below has stored the new value and raised the change.
                        Thread.Sleep(100);
                        // kPKUpdate tells updateWnd this refresh comes from a PK visibility
                        // change; the other arguments are passed as zero and true.
                        Instance().updateWnd(0, 0, 0,0,true,UpdateOpType.kPKUpdate);
                    },null);
                }
                // True means no PK is running. UpdateMeetingSeatItemMarginByPKState reads it to
                // choose between normal and PK seat margins.
                Set("bStartPKBtnVisbily", ref _bStartPKBtnVisbily, value);
            }
        }

        /// <summary>
        /// PK图素腾配图
        /// </summary>
        public string sImgPK
        {
            get
            {
                return _sImgPK;
            }
            set
            {
                // Holds a pack URI: the empty image when idle, a numbered frame while the start
                // animation runs, or frame 20.png once PK or results are shown.
                Set("sImgPK", ref _sImgPK, value);
            }
        }

        /// <summary>
        /// PK过程文字
        /// </summary>
        public string sPKProcessText
        {
            get
            {
                return _sPKProcessText;
            }
            set
            {
                // Shows either the remaining time as mm:ss during the countdown or the ended text
                // while results are shown; empty after a reset.
                Set("sPKProcessText", ref _sPKProcessText, value);
            }
        }

        /// <summary>
        /// A队PK的分数
        /// </summary>
        public long lTeamAScore
        {
            get
            {
                return _lTeamAScore;
            }
            set
            {
                // Copied from tTeam1.lScore on every kPKing message and when results are shown;
                // reset to 0 with PK data.
                Set("lTeamAScore", ref _lTeamAScore, value);
            }
        }

        /// <summary>
        /// B队PK的分数
        /// </summary>
        public long lTeamBScore
        {
            get
            {
                return _lTeamBScore;
            }
            set
            {
                // Copied from tTeam2.lScore in the same places as lTeamAScore.
                Set("lTeamBScore", ref _lTeamBScore, value);
            }
        }

        #endregion

        #region 公共函数

        /// <summary>
        /// 获取用户订阅状态
        /// </summary>
        public void FetchUserSubscribeState(long lUserId)
        {
            try
            {
                // With no valid user or no login, seats holding this uid still show the subscribe
                // layout, but as not subscribed, and no request is sent.
                if (lUserId <= 0 || loginProxy == null || loginProxy.LoginArgs == null || !loginProxy.LoginArgs.bLogin)
                {//没登录，不显示订阅状态
                    foreach (var item in vMeetSeats)
                    {
                        if (item.lUid == lUserId)
                        {
                            item.bShowSubcribeLayout = true;
                            item.bSubcribe = false;
                        }
                    }
                    return;
                }
                // The request carries the current user's id, filled in by loginProxy, and the
                // target uid in lUid.
                var req = new GetRelationReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lUid = lUserId;
                var fetchReq = new TafReq();
                fetchReq.Pack = WupHelper.MakeupPacket(req, "huyauserui", "getRelation");
                fetchReq.act = (pack) =>
                {
                    try
                    {
                        // The reply arrives later; if the hover has moved to another user, writing
                        // this result would show the wrong state, so it is dropped.
                        if (this.lCurrentHoverUid != lUserId)
                        {//视图已经切换了，不响应获取订阅状态结果
                            return;
                        }
                        var resp = WupHelper.PacketToResp<GetRelationRsp>(pack);
                        if (resp == null)
                        {
                            return;
                        }
                        // Only the lowest bit of iRelation marks a subscription: iRelation 3 gives
                        // 3 & 1 = 1, subscribed; iRelation 2 gives 0, not subscribed.
                        bool bSubcribe = (resp.tItem.iRelation & 0x01) == 1;
                        // Every seat holding this uid is updated, so a user found in more than one
                        // seat gets the same state in each.
                        foreach (var item in vMeetSeats)
                        {
                            if (item.lUid == lUserId)
                            {
                                item.bShowSubcribeLayout = true;
                                item.bSubcribe = bSubcribe;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                };
                NetImpl.Impl.NetRequest(fetchReq);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 请求订阅
        /// </summary>
        /// <param name="lUserId"></param>
        public void ReqSubscribe(long lUserId)
        {
            try
            {
                // Not logged in or invalid uid: nothing is sent and seat state stays as it is.
                if (lUserId <= 0 || loginProxy == null || loginProxy.LoginArgs == null || !loginProxy.LoginArgs.bLogin)
                {
                    return;
                }

                var req = new ModRelationReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lUid = lUserId;
                // iOp 1 goes with the addSubscribe call; ReqDelSubscribe sends 2 with
                // delSubscribe.
                req.iOp = 1;
                var optReq = new TafReq();
                optReq.Pack = WupHelper.MakeupPacket(req, "huyauserui", "addSubscribe");
                optReq.act = (pack) =>
                {
                    // Replies for a user no longer hovered are ignored, so seat state and the
                    // notice are left untouched.
                    if (this.lCurrentHoverUid != lUserId)
                    {//已经不是当前的hover位置了
                        return;
                    }
                    var resp = WupHelper.PacketToResp<ModRelationRsp>(pack);
                    if (resp == null)
                    {
                        return;
                    }
                    // An empty sMessage is taken as success; any text means the server refused and
                    // is shown instead. For example, an empty message marks the seats subscribed
                    // and calls SubscribeUpdateNotice.
                    bool bSubscribe = resp.sMessage.Length == 0 ? true : false;
                    if (bSubscribe)
                    {
                        foreach (var item in vMeetSeats)
                        {
                            if (item.lUid == lUserId)
                            {
                                item.bSubcribe = bSubscribe;
                            }
                        }
                        //用户订阅状态发生改变，通知下
                        SubscribeUpdateNotice();
                    }
                    // The server text is shown in a message box with only an OK choice, since
                    // CancelVisible is false.
                    if (resp.sMessage.Length > 0)
                    {//弹出消息内容
                        MessageBoxReq msgReq = new MessageBoxReq();
                        msgReq.MsgText = resp.sMessage;
                        msgReq.CancelVisible = false;
                        Impl.PostMessage(msgReq);
                    }
                };
                NetImpl.Impl.NetRequest(optReq);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 删除订阅
        /// </summary>
        /// <param name="lUserId"></param>
        public void ReqDelSubscribe(long lUserId)
        {
            try
            {
                if (lUserId <= 0 || loginProxy == null || loginProxy.LoginArgs == null || !loginProxy.LoginArgs.bLogin)
                {
                    return;
                }
                ModRelationReq req = new ModRelationReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lUid = lUserId;
                // iOp 2 paired with delSubscribe removes the subscription; the reply is read the
                // same way as in ReqSubscribe.
                req.iOp = 2;
                var optReq = new TafReq();
                optReq.Pack = WupHelper.MakeupPacket(req, "huyauserui", "delSubscribe");
                optReq.act = (pack) =>
                {
                    try
                    {
                        if (this.lCurrentHoverUid != lUserId)
                        {//已经不是当前的hover位置了
                            return;
                        }
                        var resp = WupHelper.PacketToResp<ModRelationRsp>(pack);
                        if (resp == null)
                        {
                            return;
                        }
                        // The meaning is flipped from ReqSubscribe: an empty message gives false,
                        // which is both the success case and the new value written to the seats.
                        bool bSubscribe = resp.sMessage.Length == 0 ? false : true;
                        if (!bSubscribe)
                        {
                            foreach (var item in vMeetSeats)
                            {
                                if (item.lUid == lUserId)
                                {
                                    item.bSubcribe = bSubscribe;
                                }
                            }
                            //用户订阅状态发生改变，通知下
                            SubscribeUpdateNotice();
                        }
                        if (resp.sMessage.Length > 0)
                        {//弹出消息内容
                            MessageBoxReq msgReq = new MessageBoxReq();
                            msgReq.MsgText = resp.sMessage;
                            msgReq.CancelVisible = false;
                            Impl.PostMessage(msgReq);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                };
                NetImpl.Impl.NetRequest(optReq);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 显示Toast消息
        /// </summary>
        /// <param name="sMessage"></param>
        public void ShowMessageToast(string sMessage)
        {
            try
            {
                // An empty message shows nothing. A null message throws on Length and is swallowed
                // by the catch below, so it also shows nothing.
                if (sMessage.Length <= 0)
                {
                    return;
                }
                // Runs directly when already on the UI thread, otherwise it is queued there,
                // because the timer and bound toast properties are changed inside.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        // Stopping before starting restarts the timer, so a new toast gets its
                        // full display time even if an older one is still showing.
                        toastShowTimer.Stop();
                        toastShowTimer.Start();
                        sToastMsg = sMessage;
                        bToastVisible = true;
                    }
                    catch (Exception ex)
                    {
                    }
                });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 允许观众上麦
        /// </summary>
        /// <param name="lUserId"></param>
        public void OpenAudienceMike(long lUserId)
        {
            // Each seat action builds a MeetingActionReq holding only the target uid and an action
            // code, plus a seat position for lock and unlock, and passes it to
            // SendMeetingActionReq.
            var req = new MeetingActionReq();
            req.lUid = lUserId;
            req.iAction = 11;
            SendMeetingActionReq(req);
        }

        /// <summary>
        /// 关闭观众上麦
        /// </summary>
        /// <param name="lUserId"></param>
        public void CloseAudienceMike(long lUserId)
        {
            var req = new MeetingActionReq();
            req.lUid = lUserId;
            req.iAction = 10;
            SendMeetingActionReq(req);
        }

        /// <summary>
        /// 踢观众下麦
        /// </summary>
        /// <param name="lUserId"></param>
        public void KickOutAudience(long lUserId)
        {
            var req = new MeetingActionReq();
            req.lUid = lUserId;
            req.iAction = 7;
            SendMeetingActionReq(req);
        }

        /// <summary>
        /// 锁定某个座位
        /// </summary>
        /// <param name="lUserId"></param>
        /// <param name="iSeatPos"></param>
        public void LockSeat(long lUserId,int iSeatPos)
        {
            var req = new MeetingActionReq();
            req.lUid = lUserId;
            // Lock and unlock also send iPos, so the action applies to that seat index together
            // with the uid.
            req.iPos = iSeatPos;
            req.iAction = 1;
            SendMeetingActionReq(req);
        }

        /// <summary>
        /// 解锁某个座位
        /// </summary>
        /// <param name="lUserId"></param>
        /// <param name="iSeatPos"></param>
        public void UnLockSeat(long lUserId, int iSeatPos)
        {
            var req = new MeetingActionReq();
            req.lUid = lUserId;
            req.iPos = iSeatPos;
            req.iAction = 2;
            SendMeetingActionReq(req);
        }

        public void UpdateAudioSetting()
        {
            try
            {
                // Pushes the current volume and audio processing fields to the MeetingAudio
                // module; call it after changing any of them so the audio engine matches the view
                // model.
                AudioInterface.setPlayVolume(iVoiceVolume,ModuleType.MeetingAudio);
                AudioInterface.setMicVolume(iMikeVolume, ModuleType.MeetingAudio);
                AudioInterface.setEnableAEC(bAEC, ModuleType.MeetingAudio);
                AudioInterface.setEnableDenoise(bDenoise, ModuleType.MeetingAudio);
                AudioInterface.setEnableMicEnhance(bMicEnhance, ModuleType.MeetingAudio);
                // The player volume is also applied to the video module, but only when the meeting
                // has video.
                if (bHasVideo)
                {
                    VideoInterface.setVolume(iVoiceVolume, ModuleType.MeetingVideo);
                }
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// 释放流地址
        /// </summary>
        /// <param name="sStreamName"></param>
        public void DoRemoveSelfAutioStreamAddress(string sStreamName)
        {//原则上释放流地址不需要回调了
            try {
                // Asks the server to delete the stream_name entry from this session's meeting
                // context, naming the stream to release.
                var req = new ModifyMeetingContextReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lSessionId = this.lSessionId;
                req.mpDelValue = new Dictionary<string, string>();
                req.mpDelValue.Add("stream_name", sStreamName);
                TafReq ModifyreqAck = new TafReq();
                ModifyreqAck.Pack = WupHelper.MakeupPacket(req, "mfui", "modifyMeetingContext");
                // The reply is read only when lPid is positive, and it changes no view-model
                // state.
                ModifyreqAck.act3 = (obj, objCallBack, iRetCode) =>
                {
                    if (lPid <= 0)
                    {
                        return;
                    }
                    var resp = WupHelper.PacketToResp<ModifyMeetingContextRsp>(obj);
                };
                NetImpl.Impl.NetRequest(ModifyreqAck);
            } catch (Exception ex)
            {
            }

        }


        #endregion

        #region 私有成员函数

        /// <summary>
        /// 判断申请列表是否改变
        /// </summary>
        /// <returns></returns>
        private bool IsApplyingListHasChange(ObservableCollection<MeetingSeatApplyInfo> vTempApplyList)
        {
            // A null new list counts as no change, so callers keep the current list.
            if (vTempApplyList == null)
            {
                return false;
            }
            try
            {
                // Different lengths are a change, for example three applicants now against two
                // before.
                if (vApplyUserList.Count != vTempApplyList.Count)
                {
                    return true;
                }
                // Lists are compared by uid at each index, so the same users in a new order also
                // count as a change.
                for (int n = 0; n < vApplyUserList.Count;n++)
                {
                    if (vApplyUserList[n].applyInfo.lUid != vTempApplyList[n].applyInfo.lUid)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {

            }
            // Reached when all uids match in order, or when an exception was swallowed while
            // comparing.
            return false;
        }

        /// <summary>
        /// 检查和更新嘻聊座位信息
        /// </summary>
        /// <param name="item1"></param>
        /// <param name="item2"></param>
        private void CheckAndUpdateMeetSeatItemInfo(MeetingSeatInfo item1, MeetingSeatInfo item2)
        {
            try
            {
                // Stays true while the same user sits in the seat; it turns false when bHasUser or
                // lUid differ, that is, when the seat's occupant has changed.
                bool bUpdateAll = true;
                //先更新非数据绑定的数据
                if (item1.bHasUser != item2.bHasUser)
                {
                    bUpdateAll = false;
                    item1.bHasUser = item2.bHasUser;
                }
                if (item1.lUid != item2.lUid)
                {
                    bUpdateAll = false;
                    item1.lUid = item2.lUid;
                }
                if (item1.bIsLock != item2.bIsLock)
                {
                    item1.bIsLock = item2.bIsLock;
                }
                if (item1.lCharm != item2.lCharm)
                {
                    item1.lCharm = item2.lCharm;
                }
                if (item1.bSilience != item2.bSilience)
                {
                    item1.bSilience = item2.bSilience;
                }
                if (item1.bIsOpenMike != item2.bIsOpenMike)
                {
                    item1.bIsOpenMike = item2.bIsOpenMike;
                }
                if (item1.sHatUrl != item2.sHatUrl)
                {
                    item1.sHatUrl = item2.sHatUrl;
                }
                if (item1.sAvatar != item2.sAvatar)
                {
                    item1.sAvatar = item2.sAvatar;
                }
                if (item1.sDeviceId != item2.sDeviceId)
                {
                    item1.sDeviceId = item2.sDeviceId;
                }
                if (item1.sStreamUrl != item2.sStreamUrl)
                {
                    item1.sStreamUrl = item2.sStreamUrl;
                }
                if (item1.iNobleLevel != item2.iNobleLevel)
                {
                    item1.iNobleLevel = item2.iNobleLevel;
                }
                if (item1.iAttrType != item2.iAttrType)
                {
                    item1.iAttrType = item2.iAttrType;
                }
                // A new occupant also needs name, gender and cursor copied; subscribe layout and
                // speaking are cleared because they belonged to the previous user.
                if (!bUpdateAll)
                {//更新绑定的数据
                    item1.bIsFemale = item2.bIsFemale;
                    item1.sName = item2.sName;
                    item1.BtnCursor = item2.BtnCursor;
                    item1.bShowSubcribeLayout = false;
                    item1.bIsSpeaking = false;
                }
                else if (item1.bIsSpeaking)//bSilience高优先级
                {
                    if (item1.bSilience)
                    {
                        item1.bIsSpeaking = false;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 重置PK数据
        /// </summary>
        private void ResetPKData()
        {
            try
            {
                // Returns every PK field to idle. Timers are stopped first so a pending tick does
                // not write countdown or result values back after the reset.
                ePKSatae = JiaoYouPKState.kNone;
                lPKSessionId = 0;
                pkStartAnimTimer.Stop();
                pkingCountdownTimer.Stop();
                pkShowResultTimer.Stop();
                // Set before the margin update at the end, because
                // UpdateMeetingSeatItemMarginByPKState reads this value to pick the normal
                // margins.
                bStartPKBtnVisbily = true;
                bShowFireIcon = false;
                // Index 0 makes the next start animation begin again at frame 1.
                iPKStartAnimImgIndex = 0;

                lTeamAScore = 0;
                lTeamBScore = 0;

                this.sPKProcessText = "";
                lShowPKResultTotalSecond = 0;
                lPKTotalSecond = 0;
                // Both results go back to kWin, the idle default, until results are shown again.
                eTeamAPKResult = JiaoYouPKReuslt.kWin;
                eTeamBPKResult = JiaoYouPKReuslt.kWin;
                sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/empty_img.png";

                // Runs last so the seats see the restored start button visibility.
                UpdateMeetingSeatItemMarginByPKState();
            }
            catch (Exception ex)
            {
            }
        }

        private void PKingCountdownTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Elapsed time is measured from dtStartPKTime, set when kPKing began, rather than
                // counted per tick, so a delayed tick cannot make the clock drift.
                var ts = DateTime.Now - dtStartPKTime;
                // The cast truncates, so 125.9 seconds counts as 125.
                long lTotalSeconds = (long)ts.TotalSeconds;
                // Equal values still count as running and show 00:00; the PK ends on the first
                // tick after the total is passed.
                if (lTotalSeconds > lPKTotalSecond)
                {//PK完
                    pkingCountdownTimer.Stop();
                    // Enters the result window only if a server kShowPKResult has not already
                    // started it. This local path uses a fixed 15 seconds and leaves ePKSatae
                    // unchanged.
                    if (!pkShowResultTimer.Enabled)
                    {
                        dtShowPKResultStartTime = DateTime.Now;
                        sPKProcessText = "已结束";
                        lShowPKResultTotalSecond = 15;
                        pkShowResultTimer.Start();
                        bShowFireIcon = false;
                    }
                }
                else
                {
                    // Example: a total of 300 with 125 elapsed leaves 175, shown below as 02:55.
                    long lRemainSeconds = lPKTotalSecond - lTotalSeconds;
                    // The fire icon appears once 30 or fewer seconds remain and stays on until
                    // results are shown or data is reset.
                    if (lRemainSeconds <= 30)
                    {//最后30秒，显示火
                        if (!bShowFireIcon)
                        {
                            bShowFireIcon = true;
                        }
                    }
                    //显示剩余时间
                    long lMin = lRemainSeconds / 60;
                    long lSec = lRemainSeconds % 60;
                    this.sPKProcessText = String.Format("{0:D2}:{1:D2}", lMin, lSec);
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void PKShowResultTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                var ts = DateTime.Now - dtShowPKResultStartTime;
                // Nothing happens until the window set by HandlePKInfo or the countdown has fully
                // passed; after that the timer stops and everything resets.
                if (ts.TotalSeconds > lShowPKResultTotalSecond)
                {//显示PK完成
                    pkShowResultTimer.Stop();
                    // The toast appears only when the server moved the state to kShowPKResult and
                    // bHasMgrAction is set; a result window opened by the local countdown leaves
                    // the state at kPKing and shows no toast.
                    if (ePKSatae == JiaoYouPKState.kShowPKResult && bHasMgrAction)
                    {
                        ShowMessageToast("PK已结束，回到正常直播");
                    }
                    ResetPKData();
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void PKStartAnimTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Each tick moves one frame, starting at 1 because ResetPKData sets the index to
                // 0.
                iPKStartAnimImgIndex++;
                // After the last frame the timer stops, and sImgPK keeps showing that last frame.
                if (iPKStartAnimImgIndex > iPKStartAnimImgCount)
                {
                    pkStartAnimTimer.Stop();
                }
                else
                {
                    sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk_anim/" + iPKStartAnimImgIndex.ToString() + ".png";
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 更新座位位置在PK状态下的Margin
        /// 前置条件，只在PK开始，结束的情况下才需要调用，
        /// </summary>
        private void UpdateMeetingSeatItemMarginByPKState()
        {
            try
            {
                // Seat indices 0–3 and 4–7 map column by column to the same margin, so index 4
                // matches 0 and 7 matches 3; seats past index 7 are left alone.
                for (int n = 0; n < vMeetSeats.Count; n++)
                {
                    if (n == 0 || n == 4)
                    {
                        // While the start button is visible, meaning no PK, every seat gets the
                        // normal margin.
                        vMeetSeats[n].ItemMargin = bStartPKBtnVisbily ? MeetingSeatItemNormalMargin : MeetingSeatItemPKLeftMargin1;
                    }
                    else if (n == 1 || n == 5)
                    {
                        vMeetSeats[n].ItemMargin = bStartPKBtnVisbily ? MeetingSeatItemNormalMargin : MeetingSeatItemPKLeftMargin2;
                    }
                    else if (n == 2 || n == 6)
                    {
                        vMeetSeats[n].ItemMargin = bStartPKBtnVisbily ? MeetingSeatItemNormalMargin : MeetingSeatItemPKRightMargin1;
                    }
                    else if (n == 3 || n == 7)
                    {
                        vMeetSeats[n].ItemMargin = bStartPKBtnVisbily ? MeetingSeatItemNormalMargin : MeetingSeatItemPKRightMargin2;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 获取PK信息
        /// </summary>
        private void FetchPKInfo()
        {
            try
            {
                if (loginProxy == null)
                {
                    return;
                }
                var req = new GetMakeFriendsPKInfoReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                // Asks for the PK info of the current lPid; HandlePKInfo drops any reply that
                // belongs to another lPid.
                req.lPid = lPid;
                var fetchReq = new TafReq();
                fetchReq.Pack = WupHelper.MakeupPacket(req, "mfui", "getMakeFriendsPKInfo");
                fetchReq.act3 = (obj, objCallBack, iRetCode) =>
                {
                    // Any non-zero return code leaves the PK state as it is.
                    if (iRetCode != 0)
                    {
                        return;
                    }
                    var resp = WupHelper.PacketToResp<GetMakeFriendsPKInfoRsp>(obj);
                    if (resp == null)
                    {
                        return;
                    }
                    // Passing false skips the start animation, so an already running PK shows its
                    // static image at once.
                    HandlePKInfo(resp.tPKInfo, false, PKLogType.kGetInfo);
                };
                NetImpl.Impl.NetRequest(fetchReq);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 获取PK权限
        /// </summary>
        private void FetchPKPrivilege()
        {
            try
            {
                if (loginProxy == null)
                {
                    return;
                }
                var req = new GetMakeFriendsPKPrivilegeReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lPid = lPid;
                var fetchReq = new TafReq();
                fetchReq.Pack = WupHelper.MakeupPacket(req, "mfui", "getMakeFriendsPKPrivilege");
                fetchReq.act3 = (obj, objCallBack, iRetCode) =>
                {
                    if (iRetCode != 0)
                    {
                        return;
                    }
                    var resp = WupHelper.PacketToResp<GetMakeFriendsPKPrivilegeRsp>(obj);
                    if (resp == null)
                    {
                        return;
                    }
                    // Only an exact 1 grants the privilege; any other value clears it.
                    this.bHasPKPrivilege = (resp.iPrivilege == 1);
                    TafLog log = new TafLog("FetchPKPrivilege finish bHasPKPrivilege: "+bHasPKPrivilege.ToString());
                    Impl.PostMessage(log);
                };
                NetImpl.Impl.NetRequest(fetchReq);
            }
            catch (Exception ex)
            {
              
            }
        }

        /// <summary>
        /// 处理PK消息
        /// </summary>
        /// <param name="pkInfo">pk 消息</param>
        /// <param name="bMayShowStartAnim">是否有开始动画</param>
        /// <param name="pkLogType">日志PK消息类型</param>
        private void HandlePKInfo(MakeFriendsPKInfo pkInfo,bool bMayShowStartAnim, PKLogType pkLogType)
        {
            try
            {
                // Messages with no info, no positive session id, no current lPid or an lPid for
                // another room are ignored.
                if (pkInfo == null || pkInfo.lPKSessionId <= 0 || lPid <= 0 || pkInfo.lPid != lPid)
                {
                    return;
                }
                // A new session id replaces the old one. If a session was already tracked, its
                // timers and scores are reset first so nothing of the old PK carries over.
                if (this.lPKSessionId != pkInfo.lPKSessionId)
                {
                    if (this.lPKSessionId > 0)
                    {//不需要动画
                        ResetPKData();
                    }
                    this.lPKSessionId = pkInfo.lPKSessionId;
                }
                JiaoYouPKState pkState = ConvertPKState(pkInfo.iStatus);
                // The button shows only for kNone, which ConvertPKState returns for unknown status
                // codes.
                this.bStartPKBtnVisbily = (pkState == JiaoYouPKState.kNone);
                // Repeated pushes with the same state are not logged; state changes and non-push
                // sources always are.
                if (pkState != ePKSatae || pkLogType != PKLogType.kPush)
                {//记录具体信息
                    WritePKInfoLog(pkInfo,pkLogType);
                }
                // Toasts compare against the previous ePKSatae, which is still unchanged here
                // because the new state is only stored at the end.
                if (pkState == JiaoYouPKState.kForceEnd || pkState == JiaoYouPKState.kNormalEnd)
                {
                    if (pkState == JiaoYouPKState.kForceEnd)
                    {
                        if (ePKSatae == JiaoYouPKState.kPKing)
                        {
                            ShowMessageToast("PK已关闭，回到正常直播");
                        }
                    }
                    else
                    {
                        if (bHasMgrAction && ePKSatae == JiaoYouPKState.kShowPKResult)
                        {
                            ShowMessageToast("PK已结束，回到正常直播");
                        }
                    }
                    // After this reset sets kNone, the assignment at the end stores kForceEnd or
                    // kNormalEnd, so a later end message finds the same state again.
                    ResetPKData();
                }
                else
                {
                    // Timers and images are set up only on a state change; repeated kPKing
                    // messages do not restart the countdown.
                    if (ePKSatae != pkState)
                    {
                        switch (pkState)
                        {
                            case JiaoYouPKState.kPKing:
                                {//正在PK状态，等待开始
                                    // The animation runs only when the caller allows it, as
                                    // StartPKCmd does; otherwise frame 20 is shown directly.
                                    if (bMayShowStartAnim)
                                    {
                                        if (!pkStartAnimTimer.Enabled)
                                        {
                                            pkStartAnimTimer.Start();
                                        }
                                    }
                                    else
                                    {
                                        sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk_anim/20.png";
                                    }
                                    // The countdown starts from now with the server's remaining
                                    // seconds as its total, so a PK joined midway counts down only
                                    // what is left.
                                    dtStartPKTime = DateTime.Now;
                                    lPKTotalSecond = pkInfo.lRemainingSecond;
                                    if (!pkingCountdownTimer.Enabled)
                                    {
                                        pkingCountdownTimer.Start();
                                    }
                                }
                                break;
                            case JiaoYouPKState.kShowPKResult:
                                {//正在PK状态，显示结果
                                    sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk_anim/20.png";
                                    dtShowPKResultStartTime = DateTime.Now;
                                    // The result window lasts the server's remaining seconds, in
                                    // place of the 15 seconds the local countdown uses.
                                    lShowPKResultTotalSecond = pkInfo.lRemainingSecond;
                                    if (pkInfo.tTeam1 != null)
                                    {//队伍1的PK结果
                                        lTeamAScore = pkInfo.tTeam1.lScore;
                                    }
                                    if (pkInfo.tTeam2 != null)
                                    {//队伍2的PK结果
                                        lTeamBScore = pkInfo.tTeam2.lScore;
                                    }
                                    // The countdown is stopped so its tick cannot also open the
                                    // result window or overwrite the ended text.
                                    if (pkingCountdownTimer.Enabled)
                                    {
                                        pkingCountdownTimer.Stop();
                                    }
                                    if (!pkShowResultTimer.Enabled)
                                    {
                                        pkShowResultTimer.Start();
                                    }
                                    this.sPKProcessText = "已结束";
                                    bShowFireIcon = false;
                                    // Example: A 120 and B 80 give A kWin and B kFail. Equal
                                    // scores, including both 0, give kDraw for both.
                                    if (lTeamAScore != lTeamBScore)
                                    {
                                        // Each team wins only with a strictly higher score; the
                                        // lower score gets kFail.
                                        eTeamAPKResult = lTeamAScore > lTeamBScore ? JiaoYouPKReuslt.kWin : JiaoYouPKReuslt.kFail;
                                        eTeamBPKResult = lTeamAScore < lTeamBScore ? JiaoYouPKReuslt.kWin : JiaoYouPKReuslt.kFail;
                                    }
                                    else
                                    {//平局
                                        eTeamAPKResult = JiaoYouPKReuslt.kDraw;
                                        eTeamBPKResult = JiaoYouPKReuslt.kDraw;
                                    }
                                }
                                break;
                        }
                        // Runs only after a state change; bStartPKBtnVisbily is already false
                        // here, so seats take the PK margins.
                        UpdateMeetingSeatItemMarginByPKState();
                    }
                    // During kPKing, scores are refreshed on every message, even when the state is
                    // unchanged.
                    if (pkState == JiaoYouPKState.kPKing)
                    {//更新实时分数
                        if (pkInfo.tTeam1 != null)
                        {//队伍1的PK结果
                            lTeamAScore = pkInfo.tTeam1.lScore;
                        }
                        if (pkInfo.tTeam2 != null)
                        {//队伍2的PK结果
                            lTeamBScore = pkInfo.tTeam2.lScore;
                        }
                    }
                }
                // Stored last so that every check above reads the previous state.
                this.ePKSatae = pkState;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 写pk日志信息
        /// </summary>
        /// <param name="pkInfo"></param>
        private void WritePKInfoLog(MakeFriendsPKInfo pkInfo,PKLogType type)
        {
            try
            {
                // Same filters as HandlePKInfo, so only messages for the current room and a
                // positive session are logged.
                if (pkInfo == null || pkInfo.lPKSessionId <= 0 || lPid <= 0 || pkInfo.lPid != this.lPid)
                {
                    return;
                }
                // -1 stands for a missing team in the log line, so it can be told apart from a
                // real score of 0.
                long lT1Score = -1;
                long lT2Score = -1;
                if (pkInfo.tTeam1 != null)
                {
                    lT1Score = pkInfo.tTeam1.lScore;
                }
                if (pkInfo.tTeam2 != null)
                {
                    lT2Score = pkInfo.tTeam2.lScore;
                }
                var log = new TafLog("PKInfo: Pid:" + lPid + ", pkSessionId:" + pkInfo.lPKSessionId + ", pkState:" + pkInfo.iStatus + ", remainSecond:" + pkInfo.lRemainingSecond + ", team1Score:" + lT1Score + ", team2Score:" + lT2Score + ", logType:" + type.ToString());
                Impl.PostMessage(log);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 转换PK状态
        /// </summary>
        /// <param name="iStatus"></param>
        /// <returns></returns>
        private JiaoYouPKState ConvertPKState(int iStatus)
        {
            try
            {
                // Server codes map as 0 to kPKing, 1 to kNormalEnd, 2 to kForceEnd and 3 to
                // kShowPKResult; any other value, such as 4 or -1, gives kNone.
                switch (iStatus)
                {
                    case 0: return JiaoYouPKState.kPKing;
                    case 1: return JiaoYouPKState.kNormalEnd;
                    case 2: return JiaoYouPKState.kForceEnd;
                    case 3: return JiaoYouPKState.kShowPKResult;
                }
            }
            catch (Exception ex)
            {
            }
            return JiaoYouPKState.kNone;
        }
        #endregion

        #region 绑定命令
        /// <summary>
        /// 开始PK
        /// </summary>
        public RelayCommand StartPKCmd
        {
            get
            {
                // The command is created once on first read and the same instance is returned
                // afterwards.
                return _StartPKCmd ?? (_StartPKCmd = new RelayCommand(() =>
                {
                    try
                    {
                        var req = new StartMakeFriendsPKReq();
                        req.tId = new UserId();
                        loginProxy.FillUserId(req.tId);
                        req.lPid = lPid;
                        var startReq = new TafReq();
                        startReq.Pack = WupHelper.MakeupPacket(req, "mfui", "startMakeFriendsPK");
                        startReq.act3 = (obj, objCallBack, iRetCode) =>
                        {
                            // The return code is logged before the reply is checked, so failed
                            // starts are recorded too.
                            TafLog log = new TafLog("start pk rsp  return code: " + iRetCode);
                            Impl.PostMessage(log);
                            var resp = WupHelper.PacketToResp<StartMakeFriendsPKRsp>(obj);
                            // Without a parsed reply no message is shown, whatever the return
                            // code.
                            if (resp == null)
                            {
                                return;
                            }
                            // This code gets a modal box with a fixed OK label, using the server
                            // text when present and the built-in text otherwise.
                            if (iRetCode == 907)                                        
                            {//PK次数用光了
                                MessageBoxReq msgReq = new MessageBoxReq();
                                if (resp.sMessage.Length > 0)
                                {
                                    msgReq.MsgText = resp.sMessage;
                                }
                                else
                                {
                                    msgReq.MsgText = "你今日的PK次数已经用完了，明天再PK吧~";
                                }
                                msgReq.OkContent = "我知道了";
                                msgReq.CancelVisible = false;
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgReq);
                            }
                            else
                            {
                                // For other codes, any server text is shown as a toast, and only
                                // code 0 applies the returned PK info, with the start animation
                                // allowed.
                                if (resp.sMessage.Length > 0)
                                {
                                    ShowMessageToast(resp.sMessage);
                                }
                                if (iRetCode == 0)
                                {
                                    HandlePKInfo(resp.tPKInfo, true, PKLogType.kCmdStarPK);
                                }
                            }
                        };
                        NetImpl.Impl.NetRequest(startReq);
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// 中断PK命令
        /// </summary>
        public RelayCommand StopPKCmd
        {
            get
            {
                // Created once on first read, like StartPKCmd.
                return _StopPKCmd ?? (_StopPKCmd = new RelayCommand(() =>
                {
                    try
                    {
                        // Only a running PK asks for confirmation; in any other state DoStopPK
                        // runs at once.
                        if (ePKSatae == JiaoYouPKState.kPKing)
                        {//在PK中才有提示
                            MessageBoxReq req = new MessageBoxReq();
                            req.MsgText = "退出将中断PK，并不进行胜负结算，是否现在退出?";
                            req.OkContent = "确定";
                            req.CancelContent = "取消";
                            req.act += delegate (Object objCallback)
                            {
                                // A null callback value counts as no answer and stops nothing.
                                if (objCallback == null)
                                {
                                    return;
                                }
                                // The callback value's text is parsed as a boolean, and only true
                                // goes on to DoStopPK.
                                bool bConfirmed = System.Convert.ToBoolean(objCallback.ToString());
                                if (!bConfirmed)
                                {
                                    return;
                                }
                                DoStopPK();
                            };
                            // The dialog is posted and the method returns; DoStopPK runs later
                            // from the callback, if at all.
                            Impl.PostMessage(req);
                        }
                        else { //非PK中直接执行停止PK命令
                            // Outside kPKing, for example while results are shown, stopping needs
                            // no confirmation.
                            DoStopPK();
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }
        #endregion

    }
}
