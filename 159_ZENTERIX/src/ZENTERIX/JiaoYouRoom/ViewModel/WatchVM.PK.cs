/*
 * Runs the team battle (PK) part of the room viewer model. It asks the "mfui" service for PK info
 * and privilege, and sends start and add-time requests to the same service. Every PK info result
 * goes through HandlePKInfo, which tracks the session id, maps the server status to a local state,
 * starts or stops the timers, and sets scores and win/lose flags. It stores the new state last.
 * The countdown timer hands off to the result timer when time runs out, and the result timer
 * finishes with ResetPKData, which returns the PK fields to idle and closes the start window. The
 * start window is opened on the UI thread by StartPKCmd or AddPKTimeCmd, and only one exists at a
 * time, held in mStartPKWnd.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Command;
using ZENTERIX;
using Zenterix.JiaoYou.RoomModule.Viwer;
using Zenterix.JiaoYouRoom.Model;
using Zenterix.JiaoYouRoom.View;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWin;
using CommImpl = Zenterix.MessageBus.CommImpl;
using NetImpl = Zenterix.MessageBus.NetImpl;
using MsgBus;
using Wup;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    //团战相关逻辑
    public partial class WatchVM
    {


        //-------------------------------------团战逻辑-------------------------------------
        #region ePKSatae

        public JiaoYouPKState ePKSatae
        {
            get { return _ePKSatae; }
            set
            {
                Set(ref _ePKSatae, value);
                // In-progress and result-display states are reported to anchorVM as 1 and every
                // other state as 0. The report runs on every assignment, even when Set saw no
                // change, and is skipped when anchorVM is null.
                if (ePKSatae == JiaoYouPKState.kPKing || ePKSatae == JiaoYouPKState.kShowPKResult)
                {
                    anchorVM?.updateJiaoyouRoomPkState(1);
                }
                else
                {
                    anchorVM?.updateJiaoyouRoomPkState(0);
                }
            }
        }

        #endregion // ePKSatae

        #region eTeamAPKResult

        /// <summary>
        /// Team A's outcome, set by HandlePKInfo from the final scores. ResetPKData puts both teams
        /// back to kWin.
        /// </summary>
        public JiaoYouPKReuslt eTeamAPKResult
        {
            get { return _eTeamAPKResult; }
            set
            {
                Set(ref _eTeamAPKResult, value);
            }
        }

        #endregion // eTeamAPKResult

        #region eTeamBPKResult

        public JiaoYouPKReuslt eTeamBPKResult
        {
            get { return _eTeamBPKResult; }
            set
            {
                Set(ref _eTeamBPKResult, value);
            }
        }

        #endregion // eTeamBPKResult

        #region bShowFireIcon

        /// <summary>
        /// Turned on by the countdown when 30 seconds or fewer remain, and off when the battle ends
        /// or is reset.
        /// </summary>
        public bool bShowFireIcon
        {
            get { return _bShowFireIcon; }
            set 
            { 
                Set(ref _bShowFireIcon, value);
            }
        }

        #endregion // bShowFireIcon

        #region bHasPKPrivilege

        /// <summary>
        /// True only when the privilege response carries iPrivilege equal to 1.
        /// </summary>
        public bool bHasPKPrivilege
        {
            get { return _bHasPKPrivilege; }
            set 
            { 
                Set(ref _bHasPKPrivilege, value);
            }
        }

        #endregion // bHasPKPrivilege   

        #region bStartPKBtnVisbily

        public bool bStartPKBtnVisbily
        {
            get { return _bStartPKBtnVisbily; }
            set
            {
                // Only a real change queues the room window refresh, so assigning the same value
                // again does nothing extra. The refresh runs on a thread-pool thread about 100 ms
                // later, so the setter returns at once.
                if (value != _bStartPKBtnVisbily)
                {
                    System.Threading.ThreadPool.QueueUserWorkItem(obj =>
                    {
                        Thread.Sleep(100);
                        RoomModule.Common.Instance().updateWnd(0, 0, 0, 0, true, (int)ROOM_MODE.kMiniMode); });
                    
                }
                Set(ref _bStartPKBtnVisbily, value);
            }
        }

        #endregion // bStartPKBtnVisbily

        #region sImgPK

        /// <summary>
        /// Holds a pack URI of the PK image. Reset shows the empty image, and a battle joined
        /// without the start animation jumps straight to frame 20.
        /// </summary>
        public string sImgPK
        {
            get { return _sImgPK; }
            set { Set(ref _sImgPK, value); }
        }
        #endregion // sImgPK
        #region sPKProcessText

        #endregion // sPKProcessText
        #region lTeamAScore

        #endregion // lTeamAScore
        #region lTeamBScore


        #endregion // lTeamBScore

        #region vPKTimeSetting

        /// <summary>
        /// Rebuilt from GetDefaultPKTimeSetting each time a new start window opens, so earlier
        /// selections are not kept.
        /// </summary>
        public ObservableCollection<PKTimeItem> vPKTimeSetting
        {
            get { return _vPKTimeSetting; }
            set { Set(ref _vPKTimeSetting, value); }
        }

        #endregion // vPKTimeSetting

        #region bShowAddPKTimeBtn

        public bool bShowAddPKTimeBtn
        {
            get { return _bShowAddPKTimeBtn; }
            set { Set(ref _bShowAddPKTimeBtn, value); }
        }

        #endregion // bShowAddPKTimeBtn

        //重置团战数据
        private void ResetPKData()
        {
            // Returns every PK field to idle. It is called when the result display ends, when the
            // server reports an end, and when a new session id replaces an old one.
            try
            {
                // Setting the state first also reports 0 to anchorVM.
                ePKSatae = JiaoYouPKState.kNone;
                lPKSessionId = 0;

                // All three timers are stopped so the start animation, countdown and result
                // display stop driving the view after the reset.
                pkStartAnimTimer.Stop();
                pkingCountdownTimer.Stop();
                pkShowResultTimer.Stop();

                // Making the button visible again may queue the delayed window refresh in the
                // bStartPKBtnVisbily setter.
                bStartPKBtnVisbily = true;
                bShowFireIcon = false;

                iPKStartAnimImgIndex = 0;

                lTeamAScore = 0;
                lTeamBScore = 0;

                sPKProcessText = "";

                lShowPKResultTotalSecond = 0;
                lServerPKEndTime = 0;
                lPKTotalSecond = 0;

                // Both results fall back to kWin, not to a neutral value. The real outcome is
                // written when a result is shown.
                eTeamAPKResult = JiaoYouPKReuslt.kWin;
                eTeamBPKResult = JiaoYouPKReuslt.kWin;

                sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";

                // Seat margins are recomputed for the idle layout.
                UpdateMeetingSeatItemMarginByPKState();

                // Closes the start or add-time window if one is open.
                HideStartPKWindow();
            }
            catch
            {
            }
        }

        //倒计时显示团战涏
        private void PKingCountdownTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Elapsed time is counted from dtStartPKTime, which HandlePKInfo sets when the
                // battle begins or its time is extended. The cast truncates to whole seconds.
                TimeSpan tSpan = DateTime.Now - dtStartPKTime;
                long lUsedDuration = (long)tSpan.TotalSeconds;
                // The check is strictly greater, so the last second still shows 00:00. For
                // example, with lPKTotalSecond 600, tick 600 shows "00:00" and tick 601 ends the
                // countdown.
                if (lUsedDuration > lPKTotalSecond)
                {
                    pkingCountdownTimer.Stop();
                    // If the server's result already started the result timer, its start time and
                    // duration are left alone.
                    if (!pkShowResultTimer.Enabled)
                    {
                        dtShowPKResultStartTime = DateTime.Now;
                        sPKProcessText = "已结束";
                        // This is a local 15-second result display. ePKSatae is not changed here,
                        // so it stays kPKing until server info arrives or the reset runs.
                        lShowPKResultTotalSecond = 15;
                        pkShowResultTimer.Start();
                        bShowFireIcon = false;
                    }
                }
                else
                {
                    long lLeftSecond = lPKTotalSecond - lUsedDuration;
                    // The fire icon appears once 30 seconds or fewer remain, and is set only once
                    // per countdown.
                    if (lLeftSecond <= 30 && !bShowFireIcon)
                    {
                        bShowFireIcon = true;
                    }
                    // The remaining seconds are split into minutes and seconds. For example, 754
                    // gives 12 and 34, shown as "12:34". D2 pads to at least two digits, so 100 or
                    // more minutes still print in full.
                    long lMonth = lLeftSecond / 60;
                    long lSecond = lLeftSecond % 60;
                    sPKProcessText = $"{lMonth:D2}:{lSecond:D2}";
                }
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{ex.Message}", true));
                Console.WriteLine(ex.Message);
            }
        }

        //显示PK结果
        private void PKShowResultTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                TimeSpan tSpan = DateTime.Now - dtShowPKResultStartTime;
                // Nothing happens until the elapsed time exceeds the display duration set by
                // HandlePKInfo or the countdown.
                if (tSpan.TotalSeconds > lShowPKResultTotalSecond)
                {
                    pkShowResultTimer.Stop();
                    // The toast appears only for a result the server reported (kShowPKResult) and
                    // only when bHasMgrAction is set. A locally ended countdown leaves the state
                    // at kPKing and ends silently.
                    if(ePKSatae == JiaoYouPKState.kShowPKResult && bHasMgrAction)
                    {
                        ShowMessageToast("团战已结束，回到正常直播");
                    }

                    // Closes out the whole battle; the next battle starts from idle.
                    ResetPKData();
                }
            }
            catch(Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{ex.Message}", true));
                Console.WriteLine(ex.Message);
            }
        }



        //拉取PK信息
        private void FetchPKInfo()
        {
            try
            {
                // Queries the current PK info for this room (lPid) as the current user.
                GetMakeFriendsPKInfoReq req = new GetMakeFriendsPKInfoReq();
                req.tId = CenterInfo.Instance().UserId();
                req.lPid = lPid;
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "mfui", "getMakeFriendsPKInfo");
                tafReq.act3 = (obj, objCallBack, iRetCode) =>
                {
                    // A failed call or an unreadable response is dropped silently, leaving the PK
                    // state as it was.
                    if (iRetCode != 0)
                    {
                        return;
                    }
                    GetMakeFriendsPKInfoRsp rsp = ((UniPacket)obj).PacketToResp<GetMakeFriendsPKInfoRsp>();
                    if (rsp == null)
                    {
                        return;
                    }

                    // Fetched info never plays the start animation, so a viewer joining mid-battle
                    // sees frame 20 directly. The kGetInfo log type marks where the info came
                    // from.
                    HandlePKInfo(rsp.tPKInfo, false, PKLogType.kGetInfo);
                };
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{ex.Message}", true));
                Console.WriteLine(ex.Message);
            }
        }

        //拉取团战权限
        private void FetchPKPrivilege()
        {
            try
            {
                GetMakeFriendsPKPrivilegeReq req = new GetMakeFriendsPKPrivilegeReq();
                req.tId = CenterInfo.Instance().UserId();
                req.lPid = lPid;
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "mfui", "getMakeFriendsPKPrivilege");
                tafReq.act3 = (obj, objCallBack, iRetCode) =>
                {
                    if (iRetCode != 0)
                    {
                        return;
                    }
                    GetMakeFriendsPKPrivilegeRsp rsp = ((UniPacket)obj).PacketToResp<GetMakeFriendsPKPrivilegeRsp>();
                    if (rsp == null)
                    {
                        return;
                    }
                    // Any value other than 1, including 0 or an unknown value, leaves the
                    // privilege off.
                    bHasPKPrivilege = rsp.iPrivilege == 1;

                    var log = new TafLog("FetchPKPrivilege finish bHasPKPrivilege: " + bHasPKPrivilege.ToString(), false);
                    CommImpl.Impl.PostMessage(log);
                };
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{ex.Message}", true));
                Console.WriteLine(ex.Message);
            }
        }

        //处理PK信息
        private void HandlePKInfo(MakeFriendsPKInfo pkInfo, bool bMayShowStartAnim, PKLogType pkLogType)
        {
            // The info is ignored unless it has a positive session id and belongs to this room.
            // Comparisons with ePKSatae below use the previous state, because the new state is
            // stored only at the end.
            try
            {
                //如果pKInfo为空，或者 pkInfo.LPKSessionId <= 0则什么都不作
                if (pkInfo == null || pkInfo.lPKSessionId <= 0)
                {
                    return;
                }
                //lPid 为 0 或者 pkInfo.LPid与前端lPid不一样则忽略
                if (lPid <= 0 || pkInfo.lPid != lPid)
                {
                    return;
                }

                //如果LPKSessionId与前端记录的不一致，则重置pk数据，收到的pk信息对应新的一轮PK；
                if (lPKSessionId != pkInfo.lPKSessionId)
                {
                    // The first session seen (local id 0) is adopted without a reset. Moving from
                    // one positive id to another resets all data first, so a new round starts
                    // clean.
                    if (lPKSessionId > 0)
                    {
                        ResetPKData();
                    }
                    lPKSessionId = pkInfo.lPKSessionId;
                }

                // server->client  0: PK中(两个人都在线) 1: 正常结束 2: 强制结束 ZENTERIX.iStatus
                //HandlePKInfo几个主要的步骤：
                //根据服务器给的pk状态转换本地使用的pk状态
                JiaoYouPKState state = ConvertPKState(pkInfo.iStatus);
                // The start button shows only while no battle is active.
                bStartPKBtnVisbily = (state == JiaoYouPKState.kNone);

                //如果与前端PK状态不一样或者没有启动则写日志
                if (state != ePKSatae)
                {
                    // Only state changes are logged, so repeated info in the same state does not
                    // flood the log.
                    WritePKInfoLog(pkInfo, pkLogType);
                }
                //如果是因为异常而结束或者因为正常结束，则删除现有数据恢复正常主播页面；
                if (state == JiaoYouPKState.kForceEnd || state == JiaoYouPKState.kNormalEnd)
                {
                    // A forced end toasts only if a battle was in progress. A normal end toasts
                    // only while a result is on screen and bHasMgrAction is set. Either end then
                    // resets.
                    if (state == JiaoYouPKState.kForceEnd)
                    {
                        if (ePKSatae == JiaoYouPKState.kPKing)
                        {
                            ShowMessageToast("团战已关闭，回到正常直播");
                        }
                    }
                    else if (bHasMgrAction && ePKSatae == JiaoYouPKState.kShowPKResult)
                    {
                        ShowMessageToast("团战已结束，回到正常直播");
                    }

                    ResetPKData();
                }
                //否则
                else
                {
                    // Timer and image setup runs only on a state transition. Repeated info in the
                    // same state only refreshes the scores and end time below.
                    if (ePKSatae != state)
                    {
                        switch (state)
                        {
                            case JiaoYouPKState.kPKing:
                                // Only DoStartPK passes true, so only the user who started the
                                // battle sees the start animation, and only if it is not already
                                // running.
                                if (bMayShowStartAnim)
                                {
                                    if (!pkStartAnimTimer.Enabled)
                                    {
                                        pkStartAnimTimer.Start();
                                    }
                                }
                                else
                                {
                                    sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/pk_anim/20.png";
                                }
                                //倒计时设置
                                dtStartPKTime = DateTime.Now;
                                // The countdown restarts now from the server's remaining seconds.
                                // lEndTime is kept so a later extension can be detected by
                                // comparing end times.
                                lServerPKEndTime = pkInfo.lEndTime;
                                lPKTotalSecond = pkInfo.lRemainingSecond;
                                if (!pkingCountdownTimer.Enabled)
                                {
                                    pkingCountdownTimer.Start();
                                }
                                break;
                            case JiaoYouPKState.kShowPKResult:
                                sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/pk_anim/20.png";

                                //倒计时设置
                                dtShowPKResultStartTime = DateTime.Now;
                                // For a result, the server's remaining seconds become the display
                                // duration that PKShowResultTimer_Elapsed waits out.
                                lShowPKResultTotalSecond = pkInfo.lRemainingSecond;
                                if (pkInfo.tTeam1 != null)
                                {
                                    lTeamAScore = pkInfo.tTeam1.lScore;
                                }
                                if (pkInfo.tTeam2 != null)
                                {
                                    lTeamBScore = pkInfo.tTeam2.lScore;
                                }

                                // The countdown is stopped so it cannot start its own 15-second
                                // result display on top of this one.
                                if (pkingCountdownTimer.Enabled)
                                {
                                    pkingCountdownTimer.Stop();
                                }
                                if (!pkShowResultTimer.Enabled)
                                {
                                    pkShowResultTimer.Start();
                                }
                                sPKProcessText = "已结束";
                                bShowFireIcon = false;
                                // Outcome example: A 120 against B 80 gives A kWin and B kLose.
                                // Equal scores such as 50 against 50 give kDraw to both.
                                if (lTeamAScore != lTeamBScore)
                                {
                                    eTeamAPKResult = (lTeamAScore > lTeamBScore) ? JiaoYouPKReuslt.kWin : JiaoYouPKReuslt.kLose;
                                    eTeamBPKResult = (lTeamAScore < lTeamBScore) ? JiaoYouPKReuslt.kWin : JiaoYouPKReuslt.kLose;
                                }
                                else
                                {
                                    eTeamAPKResult = JiaoYouPKReuslt.kDraw;
                                    eTeamBPKResult = JiaoYouPKReuslt.kDraw;
                                }
                                break;
                        }

                        // Seat margins follow the new state, but only when the state changed.
                        UpdateMeetingSeatItemMarginByPKState();
                    }

                    // While a battle runs, scores are refreshed from every info message, including
                    // repeats in the same state.
                    if (state == JiaoYouPKState.kPKing)
                    {
                        if (pkInfo.tTeam1 != null)
                        {
                            lTeamAScore = pkInfo.tTeam1.lScore;
                        }
                        if (pkInfo.tTeam2 != null)
                        {
                            lTeamBScore = pkInfo.tTeam2.lScore;
                        }

                        //判断是否增加了PK时长逻辑
                        if (lServerPKEndTime != pkInfo.lEndTime)
                        {
                            // A later end time means time was added. For example, an old end time
                            // of 1000 and a new one of 1600 give 600, and 600/60 is shown as 10
                            // minutes. Integer division shows a difference under 60 as 0, and an
                            // earlier end time is ignored.
                            long lPKDuration = pkInfo.lEndTime - lServerPKEndTime;
                            if (lPKDuration > 0)
                            {
                                lServerPKEndTime = pkInfo.lEndTime;
                                // The countdown is re-based on the new remaining seconds, so the
                                // display jumps to the extended time.
                                dtStartPKTime = DateTime.Now;
                                lPKTotalSecond = pkInfo.lRemainingSecond;

                                string sMsg = $"当前PK时长延长{lPKDuration/60}分钟";
                                ShowMessageToast(sMsg);
                            }
                        }
                    }
                }

                // Stored last so every check above saw the old state. After an end, ResetPKData
                // has already set kNone, but this line then stores the end state itself.
                ePKSatae = state;
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{ex.Message}", true));
                Console.WriteLine(ex.Message);
            }
        }

        //写PKInfo的日志
        private void WritePKInfoLog(MakeFriendsPKInfo pkInfo, PKLogType type)
        {
            try
            {
                // Uses the same session and room filters as HandlePKInfo, so only relevant info is
                // logged.
                if (pkInfo == null || pkInfo.lPKSessionId <= 0)
                {
                    return;
                }
                if (lPid <= 0 || pkInfo.lPid != lPid)
                {
                    return;
                }
                // A score of -1 in the log marks a team that was missing from the info.
                long team1Score = -1;
                long team2Score = -1;
                if (pkInfo.tTeam1 != null)
                {
                    team1Score = pkInfo.tTeam1.lScore;
                }
                if (pkInfo.tTeam2 != null)
                {
                    team2Score = pkInfo.tTeam2.lScore;
                }

                TafLog log = new TafLog(
                    $"PKInfo: Pid:{lPid}, pkSessionId:{pkInfo.lPKSessionId}, pkState:{pkInfo.iStatus}, remainSecond:{pkInfo.lRemainingSecond}, team1Score:{team1Score}, team2Score:{team2Score}, logType:{type.ToString()}",
                    false);
                CommImpl.Impl.PostMessage(log);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{ex.Message}", true));
                Console.WriteLine(ex.Message);
            }
        }

        #region StartPKCmd

        /// <summary>
        /// Gets the StartPKCmd.
        /// </summary>
        public RelayCommand StartPKCmd
        {
            get
            {
                // The command is created on first access and reused. It opens the window in start
                // mode (true).
                return _StartPKCmd
                    ?? (_StartPKCmd = new RelayCommand(
                                          () =>
                                          {
                                              try
                                              {
                                                  ShowStartPKWindow(true);
                                              }
                                              catch (Exception ex)
                                              {
                                                  CommImpl.Impl.PostMessage(new TafLog($" 异常：{ex.Message}", true));
                                                  Console.WriteLine(ex.Message);
                                              }
                                          }));
            }
        }

        //发送开始PK命令，PK时长单位（分钟）
        public void DoStartPK(int iPKTime)
        {
            // iPKTime is sent unchanged as iDuration. The values offered by
            // GetDefaultPKTimeSetting are multiples of 600.
            try
            {
                StartMakeFriendsPKReq startPKReq = new StartMakeFriendsPKReq();
                startPKReq.tId = CenterInfo.Instance().UserId();
                startPKReq.lPid = lPid;
                startPKReq.iDuration = iPKTime;
                TafReq startPKTafReq = new TafReq();
                startPKTafReq.Pack = WupHelper.MakeupPacket(startPKReq, "mfui", "startMakeFriendsPK");
                startPKTafReq.act3 = (obj, objCallBack, iRetCode) =>
                {
                    // The return code is logged before the response is checked, so even unreadable
                    // replies leave a trace.
                    var startPkStartLog = new TafLog($"start pk rsp  return code:{iRetCode}, iDuration:{iPKTime}", false);
                    CommImpl.Impl.PostMessage(startPkStartLog);
                    StartMakeFriendsPKRsp rsp = ((UniPacket)obj).PacketToResp<StartMakeFriendsPKRsp>();
                    if (rsp == null)
                    {
                        return;
                    }

                    //每日PK时长已达上限
                    if (iRetCode == 907)
                    {
                        MessageBoxReq req = new MessageBoxReq();
                        if (rsp.sMessage.Length > 0)
                        {
                            req.MsgText = rsp.sMessage;
                        }
                        else
                        {
                            req.MsgText = "你今日的团战次数已经用完了，明天再团战吧~";
                        }
                        req.OkContent = "我知道了";
                        req.CancelVisible = false;
                        CommImpl.Impl.PostMessage(req);
                    }
                    else
                    {
                        // For all other codes, any server message is toasted whether the call
                        // succeeded or not.
                        if (rsp.sMessage.Length > 0)
                        {
                            ShowMessageToast(rsp.sMessage);
                        }
                        // Only success feeds the returned info to HandlePKInfo, with the start
                        // animation allowed and log type kCmdStarPK.
                        if (iRetCode == 0)
                        {
                            HandlePKInfo(rsp.tPKInfo, true, PKLogType.kCmdStarPK);
                        }
                    }
                };
                NetImpl.Impl.NetRequest(startPKTafReq);
            }
            catch
            {
            }
        }

        private void ShowStartPKWindow(bool bIsStartPK)
        {
            try
            {
                // The window work is marshalled to the UI thread, so commands and network
                // callbacks can both call this.
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        // While a window exists, further requests are ignored, so start and
                        // add-time share a single window.
                        if (mStartPKWnd == null)
                        {
                            // The time list is reset before the window is built, so it opens with
                            // the defaults and the first entry selected.
                            vPKTimeSetting = GetDefaultPKTimeSetting();
                            mStartPKWnd = new StartPKWindow(bIsStartPK);
                            // The Closed handler clears mStartPKWnd, which lets the next command
                            // open a fresh window.
                            mStartPKWnd.Closed += MStartPKWnd_Closed;
                            // Owned by the main window so it stays tied to it.
                            mStartPKWnd.Owner = System.Windows.Application.Current.MainWindow;
                            mStartPKWnd.Show();
                        }
                    }
                    catch (Exception ex)
                    {
                        CommImpl.Impl.PostMessage(new TafLog($"ShowStartPKWindow 异常：{ex.Message}", true));
                    }
                });
            }
            catch
            {
            }
        }

        private ObservableCollection<PKTimeItem> GetDefaultPKTimeSetting()
        {
            ObservableCollection<PKTimeItem> defaultPKTimeSetting = new ObservableCollection<PKTimeItem>();
            try
            {
                // Builds six choices from 10 to 60 minutes. For example, i = 3 gives the label
                // "30分钟" and iPKTime 1800, so the label is in minutes and iPKTime in seconds. Only
                // the first choice is selected.
                for (int i = 1; i <= 6; i++)
                {
                    PKTimeItem item = new PKTimeItem();
                    item.bIsSelected = (i == 1);
                    item.sTime = $"{(i * 10)}分钟";
                    item.iPKTime = i * 10 * 60;
                    defaultPKTimeSetting.Add(item);
                }
            }
            catch
            {
            }
            // If building fails partway, the entries already added are still returned.
            return defaultPKTimeSetting;
        }

        private void MStartPKWnd_Closed(object sender, EventArgs e)
        {
            try
            {
                // Unsubscribing and clearing the field together allow a new window to be created
                // next time.
                mStartPKWnd.Closed -= MStartPKWnd_Closed;
                mStartPKWnd = null;
            }
            catch
            {
            }
        }

        private void HideStartPKWindow()
        {
            try
            {
                // This early check avoids a UI dispatch when no window is open.
                if (mStartPKWnd == null)
                {
                    return;
                }
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        // The check is repeated on the UI thread because the window may have
                        // closed while the call was queued. Closing it raises Closed, which clears
                        // the field.
                        if (mStartPKWnd != null)
                        {
                            mStartPKWnd.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        CommImpl.Impl.PostMessage(new TafLog($"HideStartPKWindow 异常：{ex.Message}", true));
                    }
                });
            }
            catch
            {
            }
        }

        #endregion // StartPKCmd

        #region StopPKCmd

        private RelayCommand _StopPKCmd;



        #endregion // StopPKCmd

        #region AddPKTimeCmd

        /// <summary>
        /// Backing field for the command, filled on first access.
        /// </summary>
        private RelayCommand _AddPKTimeCmd;

        /// <summary>
        /// Gets the AddPKTimeCmd.
        /// </summary>
        public RelayCommand AddPKTimeCmd
        {
            get
            {
                // Opens the shared window in add-time mode (false). It does nothing if a window is
                // already open.
                return _AddPKTimeCmd
                    ?? (_AddPKTimeCmd = new RelayCommand(
                                          () =>
                                          {
                                              try
                                              {
                                                  ShowStartPKWindow(false);
                                              }
                                              catch (Exception ex)
                                              {
                                                  CommImpl.Impl.PostMessage(new TafLog($" 异常：{ex.Message}", true));
                                                  Console.WriteLine(ex.Message);
                                              }
                                          }));
            }
        }
        public void AddPKTime(int iTime)
        {
            try {
                TafLog log = new TafLog("req add pk time", false);
                CommImpl.Impl.PostMessage(log);

                AddMakeFriendsPKDurationReq addPKReq = new AddMakeFriendsPKDurationReq();
                // Unlike the other requests, the user id here is read with UserId(true).
                addPKReq.tId = CenterInfo.Instance().UserId(true);
                addPKReq.lPid = lPid;
                addPKReq.iAddDuration = iTime;
                TafReq addPKTafReq = new TafReq();
                addPKTafReq.Pack = WupHelper.MakeupPacket(addPKReq, "mfui", "addMakeFriendsPKDuration");
                // The callback only logs the code and toasts a non-empty server message. PK state
                // is not touched here; a longer end time takes effect when HandlePKInfo next
                // receives info.
                addPKTafReq.act3 = (obj, objCallBack, iRetCode) =>
                {
                    try
                    {
                        var rspLog = new TafLog("receive add pk time rsp  return code: " + iRetCode.ToString(), false);
                        CommImpl.Impl.PostMessage(rspLog);
                        AddMakeFriendsPKDurationRsp rsp = ((UniPacket)obj).PacketToResp<AddMakeFriendsPKDurationRsp>();
                        if (rsp == null)
                        {
                            return;
                        }

                        if (!string.IsNullOrEmpty(rsp.sMessage))
                        {
                            ShowMessageToast(rsp.sMessage);
                        }
                    }
                    catch
                    {
                    }
                };
                NetImpl.Impl.NetRequest(addPKTafReq);
            }
            catch
            {
            }
        }

        #endregion // AddPKTimeCmd
    }
}
