/*
 * Runs the pairing-invitation flow and the room's team PK for this view model. PK updates arrive
 * three ways: the push signal registered in initPKAction, the FetchPKInfo snapshot and the
 * DoStartPK response. All three go through HandlePKInfo, which tracks the session, maps the status
 * code and drives three timers: the start animation, the countdown and the result display.
 * ResetPKData stops them and returns every PK field to idle. Nothing is applied until m_lPid is
 * positive and matches the incoming room id. Stop and add-time requests choose the normal or
 * virtual endpoint from bIsVirtualImagePK.
 */
#pragma warning disable CS8618
#pragma warning disable CS0184
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'XXXX' is unsupported on: 'ios', 'maccatalyst', 'tvos'
#pragma warning disable CS0108
#nullable enable

using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Timers;

using Zenterix.JiaoyouPage.Model;
using BelvaTra;
using BelvaTra.Net;
using Zenterix.JiaoyouPage.Module.ODRoom;
using Zenterix.JiaoyouPage.Module.JYRoom;
using Wup.Jce;
using BelvaTra.MsgBox;

using ZENTERIX;

using Wup;

namespace Zenterix.JiaoyouPage.ViewModel
{
    public partial class JiaoyouVM : BelvaTra.UI.ViewModelBase
    {
        /// <summary>
        /// Sends a pairing invitation with bossUid as the customer and playerUid as the master,
        /// then fills the display fields at once, without waiting for the reply. The reply only
        /// moves the view to Waiting or Error. BossStat, SelectedPlayer and SelectedAbility must be
        /// non-null, or the outer catch silently skips the display setup.
        /// </summary>
        public void ReqParing(long bossUid, long playerUid, int skillId, int count)
        {
            try
            {
                ACSendPairingInvitationToCustomerReq req = new ACSendPairingInvitationToCustomerReq();
                req.tId = FXService.Instance.UserId();
                req.lCustomerUid = bossUid;
                req.lMasterUid = playerUid;
                req.iSkillId = skillId;
                req.iOrderNum = count;

                TafReq tafreq = new TafReq();
                tafreq.reqPack = WupHelper.MakeupPacket(req, "accompanyui", "acSendPairingInvitationToCustomer");

                // On a transport failure (iSuccess non-zero) the view is left unchanged. On a
                // server error the view shows Error, and the next opening shows the pairing form
                // again.
                tafreq.OnCallRsp += (rsp) =>
                {
                    try
                    {
                        if (rsp.iSuccess != 0)
                        {
                            return;
                        }
                        if (rsp.retCode != 0)
                        {
                            LogHelper.LogError($"acSendPairingInvitationToCustomer error: {rsp.retCode}");
                            eParingViewMode = ParingView.Error;
                            ParingViewToShowNextTime = ParingView.Paring;
                            return;
                        }
                        ACSendPairingInvitationToCustomerRsp rspInfo = WupHelper.PacketToResp<ACSendPairingInvitationToCustomerRsp>(rsp.rspPack);
                        if (rspInfo != null)
                        {
                            eParingViewMode = ParingView.Waiting;
                            ParingViewToShowNextTime = ParingView.Waiting;
                            sParingInvitationId = rspInfo.sInvitationId;
                            // The card count is shown with an "x" prefix, so 5 cards becomes "x5".
                            sInvitationCount = $"x{rspInfo.lInvitationCardNum}";
                            long lTime = rspInfo.lSendInvitationTime;  //时间戳
                            // lSendInvitationTime is read as Unix seconds in UTC and converted to
                            // local time. For example, 0 gives 1970-01-01 00:00:00 UTC in local
                            // time, formatted below as "yyyy-MM-dd HH:mm:ss".
                            DateTime time = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(lTime), TimeZoneInfo.Local);
                            sParingTime = time.ToString("yyyy-MM-dd HH:mm:ss");
                            LogHelper.LogInfo($"ACSendPairingInvitationToCustomerRsp: InvitationId={rspInfo.sInvitationId}, lInvitationCardNum={rspInfo.lInvitationCardNum}, lSendInvitationTime={rspInfo.lSendInvitationTime} sMessage={rspInfo.sMessage}");
                        }
                    }
                    catch
                    {
                    }
                };
                // The request is queued before the fields below are set, so the display values
                // come from the current selections, not from the reply.
                NetService.Instance.Req(tafreq);

                sBossName = BossStat.sNick;
                sBossAvatar = BossStat.sAvatarUrl;
                sPlayerName = SelectedPlayer.sName;
                sPlayerAvatar = SelectedPlayer.sAvatarUrl;

                // 技能单位
                sParingAbilityUnit = SelectedAbility.sAbilityUnit;

                // Builds the ability caption from name, count and unit. Name "Sing", count 3 and
                // unit "min" give "Sing x3min".
                sParingAbility = $"{SelectedAbility.sAbilityName} x{count}{sParingAbilityUnit}";
                sParingInvitationId = "";
                ParingViewToShowNextTime = ParingView.Paring;

                LogHelper.LogInfo($"Requsting Paring, bossUid={bossUid}, playerUid={playerUid}, abilityId={skillId}, count={count}");
            }
            catch
            {
            }
        }
        /// <summary>
        /// Clears every pairing field and hides the pairing window. The work is posted
        /// asynchronously to the UI thread because it touches the window and the bound player list,
        /// so the reset lands after this method returns.
        /// </summary>
        public void ResetOrderParingVm()
        {
            try
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        ParingWnd?.Hide();
                        bParingWndShowing = false;
                        sParingInvitationId = "";
                        sParingAbilityUnit = "";
                        eParingViewMode = ParingView.Paring;
                        vParingPlayersList.Clear();
                        SelectedPlayer = null;
                        SelectedAbility = null;
                        ParingViewToShowNextTime = ParingView.Paring;
                        sBossName = "";
                        sBossAvatar = "";
                        sPlayerName = "";
                        sPlayerAvatar = "";
                        sParingAbility = "";
                        sInvitationCount = "";
                        sParingTime = "";
                    }
                    catch { }
                });
            }
            catch { }
        }
        /// <summary>
        /// The PK state the UI binds to. HandlePKInfo writes it last, so during that method it
        /// still holds the previous state and serves as the "before" value for every transition
        /// check.
        /// </summary>
        public JiaoYouPKState ePKSatae
        {
            get { return _ePKSatae; }
            set
            {
                Set<JiaoYouPKState>(() => this.ePKSatae, ref this._ePKSatae, value);
            }
        }
        /// <summary>
        /// Team A result. ResetPKData sets both teams back to kWin; only the kShowPKResult branch
        /// of HandlePKInfo sets the real outcome.
        /// </summary>
        public JiaoYouPKReuslt eTeamAPKResult
        {
            get { return _eTeamAPKResult; }
            set
            {
                Set<JiaoYouPKReuslt>(() => this.eTeamAPKResult, ref this._eTeamAPKResult, value);
            }
        }
        public JiaoYouPKReuslt eTeamBPKResult
        {
            get { return _eTeamBPKResult; }
            set
            {
                Set<JiaoYouPKReuslt>(() => this.eTeamBPKResult, ref this._eTeamBPKResult, value);
            }
        }
        public bool bShowFireIcon
        {
            get { return _bShowFireIcon; }
            set
            {
                Set<bool>(() => this.bShowFireIcon, ref this._bShowFireIcon, value);
            }
        }
        public bool bHasPKPrivilege
        {
            get { return _bHasPKPrivilege; }
            set
            {
                Set<bool>(() => this.bHasPKPrivilege, ref this._bHasPKPrivilege, value);
            }
        }
        /// <summary>
        /// The start button is visible only when the server state maps to kNone.
        /// CheckNoticeAppletNativeLayoutInfo runs only when Set reports an actual change, so
        /// repeating the same value does not trigger a layout recheck.
        /// </summary>
        public bool bStartPKBtnVisbily
        {
            get { return _bStartPKBtnVisbily; }
            set
            {
                if (Set<bool>(() => this.bStartPKBtnVisbily, ref this._bStartPKBtnVisbily, value))
                {
                    CheckNoticeAppletNativeLayoutInfo();
                }
            }
        }
        public string sImgPK
        {
            get { return _sImgPK; }
            set
            {
                Set<string>(() => this.sImgPK, ref this._sImgPK, value);
            }
        }
        public string sPKProcessText
        {
            get { return _sPKProcessText; }
            set
            {
                Set<string>(() => this.sPKProcessText, ref this._sPKProcessText, value);
            }
        }
        public long lTeamAScore
        {
            get { return _lTeamAScore; }
            set
            {
                Set<long>(() => this.lTeamAScore, ref this._lTeamAScore, value);
            }
        }
        public long lTeamBScore
        {
            get { return _lTeamBScore; }
            set
            {
                Set<long>(() => this.lTeamBScore, ref this._lTeamBScore, value);
            }
        }
        public ObservableCollection<PKTimeItem> vPKTimeSetting
        {
            get { return _vPKTimeSetting; }
            set
            {
                Set<ObservableCollection<PKTimeItem>>(() => this.vPKTimeSetting, ref this._vPKTimeSetting, value);
            }
        }
        public bool bShowAddPKTimeBtn
        {
            get { return _bShowAddPKTimeBtn; }
            set
            {
                Set<bool>(() => this.bShowAddPKTimeBtn, ref this._bShowAddPKTimeBtn, value);
            }
        }
        public bool bHasVirtualPKPrivilege
        {
            get { return _bHasVirtualPKPrivilege; }
            set
            {
                Set<bool>(() => this.bHasVirtualPKPrivilege, ref this._bHasVirtualPKPrivilege, value);
            }
        }
        /// <summary>
        /// Registers the PK push handler at most once per view model. The flag is set before the
        /// thread starts, so a second call never registers again, even if registration on the
        /// thread fails.
        /// </summary>
        private void initPKAction()
        {
            if (!bInitPKAction)
            {
                bInitPKAction = true;
                //订阅信令监听
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        // Each push payload is Jce-decoded into MakeFriendsPKInfo and passed to
                        // HandlePKInfo with the start animation allowed, because a push marks a
                        // live transition rather than a catch-up snapshot.
                        NetService.Instance.RegisterSignal(1025604, (bytes) =>
                        {
                            JceInputStream _is = new JceInputStream(bytes.ToArray());
                            MakeFriendsPKInfo pkInfo = new MakeFriendsPKInfo();
                            pkInfo.ReadFrom(_is);
                            HandlePKInfo(pkInfo, true, PKLogType.kPush);
                        }, null);
                    }
                    catch
                    {
                    }
                });
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Returns all PK state to idle: state kNone, session 0, all three timers stopped, scores
        /// and texts cleared, the empty placeholder image, and the start window closed. The
        /// animation index is only zeroed here, so a fresh start animation needs this reset first.
        /// </summary>
        private void ResetPKData()
        {
            try
            {
                ePKSatae = JiaoYouPKState.kNone;
                lPKSessionId = 0;
                pkStartAnimTimer.Stop();
                pkingCountdownTimer.Stop();
                pkShowResultTimer.Stop();
                bStartPKBtnVisbily = true;
                bShowFireIcon = false;
                iPKStartAnimImgIndex = 0;
                lTeamAScore = 0;
                lTeamBScore = 0;
                sPKProcessText = "";
                lShowPKResultTotalSecond = 0;
                lPKTotalSecond = 0;
                eTeamAPKResult = JiaoYouPKReuslt.kWin;
                eTeamBPKResult = JiaoYouPKReuslt.kWin;
                sImgPK = "pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/empty_img.png";
                lServerPKEndTime = 0;
                HideStartPKWindow();
            }
            catch (Exception e)
            {
                LogHelper.LogError($"异常:{e.ToString()}");
            }
        }
        #region PK相关
        /// <summary>
        /// Countdown tick. The remaining time is derived from the start moment each tick rather
        /// than by decrementing, so late or skipped ticks do not drift. Both dtStartPKTime and
        /// lPKTotalSecond are rebased by HandlePKInfo when the server extends the PK.
        /// </summary>
        private void PKingCountdownTimer_Elapsed(object? sender, ElapsedEventArgs e)
        {
            try
            {
                TimeSpan timeSpan = DateTime.Now - dtStartPKTime;

                // Truncates to whole seconds. For example, 570.8 seconds elapsed becomes 570.
                long lSecArrTime = (long)timeSpan.TotalSeconds;
                // The countdown ends only when elapsed time is strictly greater than the total.
                // With a total of 600 it shows "00:00" at 600 and ends at 601.
                if (lSecArrTime > lPKTotalSecond) // 倒数计时结束
                {
                    pkingCountdownTimer.Stop();

                    // If the server's kShowPKResult already started the result timer, its duration
                    // is kept. Otherwise a local 15-second result display begins. ePKSatae is not
                    // changed here.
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
                    // Example: total 600 and elapsed 570 give 30 remaining, which shows the fire
                    // icon and the text "00:30". A remaining 125 gives "02:05".
                    long lShowSecondTime = lPKTotalSecond - lSecArrTime;

                    // 剩30秒，显示火焰标志
                    if (lShowSecondTime <= 30 && !bShowFireIcon)
                    {
                        bShowFireIcon = true;
                    }

                    long lMin = lShowSecondTime / 60;
                    long lSecond = lShowSecondTime % 60;

                    sPKProcessText = $"{lMin:D2}:{lSecond:D2}";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Result-display tick. Once lShowPKResultTotalSecond has passed since
        /// dtShowPKResultStartTime, the timer stops and all PK data is reset. The end toast appears
        /// only if the state came from a server kShowPKResult and bHasMgrAction is set; a purely
        /// local countdown expiry resets without it.
        /// </summary>
        private void PKShowResultTimer_Elapsed(object? sender, ElapsedEventArgs e)
        {
            try
            {
                if ((DateTime.Now - dtShowPKResultStartTime).TotalSeconds > lShowPKResultTotalSecond)
                {
                    pkShowResultTimer.Stop();

                    // 时间到，结束pk
                    if (ePKSatae == JiaoYouPKState.kShowPKResult && bHasMgrAction)
                    {
                        sToastMessage = "团战已结束，回到正常直播";
                    }

                    ResetPKData();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Start-animation tick. The index is incremented before the check, so the first tick shows
        /// frame 1 and frames run 1 to iPKStartAnimImgCount. The tick after the last frame stops
        /// the timer and leaves the last frame on screen.
        /// </summary>
        private void PKStartAnimTimer_Elapsed(object? sender, ElapsedEventArgs e)
        {
            try
            {
                iPKStartAnimImgIndex++;

                if (iPKStartAnimImgIndex > iPKStartAnimImgCount)
                {
                    pkStartAnimTimer.Stop();
                }
                else
                {
                    sImgPK = $"pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/pk_anim/{iPKStartAnimImgIndex}.png";
                }
            }
            catch
            {
            }
        }

        //主要是是判断有没有发起PK的权限
        private void FetchPKPrivilege()
        {
            // Asks the server whether this user may start a normal PK and a virtual PK. A non-zero
            // return code or an unreadable response leaves both flags unchanged.
            try
            {
                GetMakeFriendsPKPrivilegeReq req = new GetMakeFriendsPKPrivilegeReq();
                req.tId = FXService.Instance.UserId();
                req.lPid = m_lPid;

                TafReq tafreq = new TafReq();
                tafreq.reqPack = WupHelper.MakeupPacket(req, "mfui", "getMakeFriendsPKPrivilege");

                tafreq.OnCallRsp = (TafRsp obj) =>
                {
                    try
                    {
                        if (obj.retCode != 0) return;
                        var rspInfo = WupHelper.PacketToResp<GetMakeFriendsPKPrivilegeRsp>(obj.rspPack);
                        if (rspInfo == null)
                            return;

                        // Only a value of exactly 1 grants a privilege; 0, 2 and any other value
                        // count as no privilege.
                        bHasPKPrivilege = rspInfo.iPrivilege == 1;
                        bHasVirtualPKPrivilege = rspInfo.iVirtualPKPrivilege == 1;

                        LogHelper.LogInfo($"FetchPKPrivilege finish bHasPKPrivilege:{bHasPKPrivilege}, bHasVirtualPKPrivilege:{bHasVirtualPKPrivilege}");
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError($"异常:{e.ToString()}");
                    }
                };

                NetService.Instance.Req(tafreq);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pulls the current PK snapshot for the room and feeds it to HandlePKInfo without the
        /// start animation, so joining mid-PK shows the static final frame instead of replaying the
        /// intro.
        /// </summary>
        private void FetchPKInfo()
        {
            try
            {
                GetMakeFriendsPKInfoReq req = new GetMakeFriendsPKInfoReq();
                req.tId = FXService.Instance.UserId();
                req.lPid = m_lPid;

                TafReq tafreq = new TafReq();
                tafreq.reqPack = WupHelper.MakeupPacket(req, "mfui", "getMakeFriendsPKInfo");

                tafreq.OnCallRsp = (TafRsp obj) =>
                {
                    if (obj.retCode != 0) return;
                    var rspInfo = WupHelper.PacketToResp<GetMakeFriendsPKInfoRsp>(obj.rspPack);
                    if (rspInfo == null)
                        return;
                    HandlePKInfo(rspInfo.tPKInfo, false, PKLogType.kGetInfo);
                };

                NetService.Instance.Req(tafreq);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The PK state machine shared by push, fetch and start responses. It drops updates that
        /// are null, have no session, or belong to another room. A new session id resets any
        /// previous session. The server status then either ends the PK or drives transitions into
        /// kPKing or kShowPKResult. Last, it stores the new state, which later calls compare
        /// against.
        /// </summary>
        private void HandlePKInfo(MakeFriendsPKInfo pkInfo, bool bMayShowStartAnim, PKLogType pkLogType)
        {
            try
            {
                if (pkInfo == null || pkInfo.lPKSessionId <= 0 || m_lPid <= 0 || pkInfo.lPid != m_lPid)
                    return;

                // 真实一场新的pk开始
                if (lPKSessionId != pkInfo.lPKSessionId)
                {
                    // A new session is adopted only after the old one has been cleared, so timers
                    // and scores from the previous PK never carry over. If no session was held
                    // (0), nothing is reset.
                    if (lPKSessionId > 0)
                    {
                        ResetPKData();
                    }
                    lPKSessionId = pkInfo.lPKSessionId;
                }

                var eTmpPKState = ConvertPKState(pkInfo.iStatus);
                // ConvertPKState maps every known status to a non-kNone state, so the start button
                // shows only for an unrecognised status or after a reset.
                bStartPKBtnVisbily = eTmpPKState == JiaoYouPKState.kNone;

                // 本地和下行的状态不同，则打log
                if (eTmpPKState != ePKSatae)
                {
                    WritePKInfoLog(pkInfo, pkLogType);
                }


                if (eTmpPKState == JiaoYouPKState.kForceEnd || eTmpPKState == JiaoYouPKState.kNormalEnd) // 下行是结束状态
                {
                    if (eTmpPKState == JiaoYouPKState.kForceEnd) // 非管理强制结束团战
                    {
                        // The forced-close toast appears only when the PK was live, not when it
                        // was already showing results.
                        if (ePKSatae == JiaoYouPKState.kPKing) // 从PK中切换到强制结束状态，说明pk被强制结束了，而非正常结束了
                        {
                            sToastMessage = "团战已关闭，回到正常直播";
                        }
                    }
                    else // 正常本身
                    {
                        if (bHasMgrAction && ePKSatae == JiaoYouPKState.kShowPKResult) // 主播在正常显示结果过程中调用正常结束
                        {
                            sToastMessage = "团战已结束，回到正常直播";
                        }
                    }
                    ResetPKData();
                }
                else // 状态有切换
                {
                    // One-time setup runs only on a state change. Repeated kPKing pushes skip this
                    // block and only refresh scores and the end time below.
                    if (ePKSatae != eTmpPKState)
                    {
                        switch (eTmpPKState)
                        {
                            case JiaoYouPKState.kPKing:
                                // Only pushes and start responses animate. A snapshot from
                                // FetchPKInfo jumps straight to frame 20. A running animation is
                                // not restarted.
                                if (bMayShowStartAnim)
                                {
                                    if (!pkStartAnimTimer.Enabled)
                                    {
                                        pkStartAnimTimer.Start();
                                    }
                                }
                                else
                                {
                                    sImgPK = "pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/pk_anim/20.png";
                                }
                                dtStartPKTime = DateTime.Now;
                                // lRemainingSecond becomes the countdown total measured from now,
                                // so a snapshot taken mid-PK continues with the server's remaining
                                // time rather than the full duration.
                                lPKTotalSecond = pkInfo.lRemainingSecond;
                                lServerPKEndTime = pkInfo.lEndTime;
                                if (!pkingCountdownTimer.Enabled)
                                {
                                    pkingCountdownTimer.Start();
                                }
                                break;
                            case JiaoYouPKState.kShowPKResult:
                                sImgPK = "pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/pk_anim/20.png";
                                dtShowPKResultStartTime = DateTime.Now;
                                // Here lRemainingSecond is the length of the result display, not
                                // of the PK. It replaces the local 15-second default when the
                                // server sends this state.
                                lShowPKResultTotalSecond = pkInfo.lRemainingSecond;
                                if (pkInfo.tTeam1 != null)
                                {
                                    lTeamAScore = pkInfo.tTeam1.lScore;
                                }
                                if (pkInfo.tTeam2 != null)
                                {
                                    lTeamBScore = pkInfo.tTeam2.lScore;
                                }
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
                                // Example: A has 120 and B has 80, so A is kWin and B is kFail.
                                // Equal scores, including 0 to 0, give kDraw to both teams.
                                if (lTeamAScore != lTeamBScore)
                                {
                                    eTeamAPKResult = lTeamAScore > lTeamBScore ? JiaoYouPKReuslt.kWin : JiaoYouPKReuslt.kFail;
                                    eTeamBPKResult = lTeamAScore < lTeamBScore ? JiaoYouPKReuslt.kWin : JiaoYouPKReuslt.kFail;
                                }
                                else
                                {
                                    eTeamAPKResult = JiaoYouPKReuslt.kDraw;
                                    eTeamBPKResult = JiaoYouPKReuslt.kDraw;
                                }
                                break;
                            default:
                                break;
                        }
                    }

                    // While live, every update refreshes scores that are present; a missing team
                    // keeps its last score.
                    if (eTmpPKState == JiaoYouPKState.kPKing)
                    {
                        if (pkInfo.tTeam1 != null)
                        {
                            lTeamAScore = pkInfo.tTeam1.lScore;
                        }
                        if (pkInfo.tTeam2 != null)
                        {
                            lTeamBScore = pkInfo.tTeam2.lScore;
                        }
                        // On the first entry to kPKing, lServerPKEndTime was just set to lEndTime,
                        // so no extension toast appears. Only a later, larger lEndTime counts as
                        // an extension. A smaller one is ignored and the stored end time is kept.
                        if (lServerPKEndTime != pkInfo.lEndTime)
                        {
                            long lAddTime = pkInfo.lEndTime - lServerPKEndTime;
                            if (lAddTime > 0)
                            {
                                lServerPKEndTime = pkInfo.lEndTime;
                                // Rebases the countdown on the server's new remaining time. For
                                // example, an end time 600 later with 900 remaining restarts the
                                // count from 900 and shows an extension of 600/60 = 10 minutes.
                                dtStartPKTime = DateTime.Now;
                                lPKTotalSecond = pkInfo.lRemainingSecond;
                                sToastMessage = $"当前团战时长延长{lAddTime / 60}分钟";
                            }
                        }
                    }
                }
                ePKSatae = eTmpPKState;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Logs the incoming PK info with the same room and session filter as HandlePKInfo. A
        /// missing team is logged with score -1 so it can be told apart from a real 0.
        /// </summary>
        private void WritePKInfoLog(MakeFriendsPKInfo pkInfo, PKLogType type)
        {
            try
            {
                if (pkInfo == null || pkInfo.lPKSessionId <= 0 || m_lPid <= 0 || pkInfo.lPid != m_lPid)
                    return;
                long lTeam1Score = -1;
                long lTeam2Score = -1;
                if (pkInfo.tTeam1 != null)
                {
                    lTeam1Score = pkInfo.tTeam1.lScore;
                }
                if (pkInfo.tTeam2 != null)
                {
                    lTeam2Score = pkInfo.tTeam2.lScore;
                }
                LogHelper.LogInfo($"PKInfo: Pid:{m_lPid}, pkSessionId:{pkInfo.lPKSessionId}, pkState:{pkInfo.iStatus}, remainSecond:{pkInfo.lRemainingSecond}, team1Score:{lTeam1Score}, team2Score:{lTeam2Score}, logType:{type.ToString()}");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps server status 0, 1, 2 and 3 to kPKing, kNormalEnd, kForceEnd and kShowPKResult. Any
        /// other value becomes kNone, which HandlePKInfo treats as idle and which shows the start
        /// button.
        /// </summary>
        private JiaoYouPKState ConvertPKState(int iStatus)
        {
            try
            {
                switch (iStatus)
                {
                    case 0:
                        return JiaoYouPKState.kPKing;
                    case 1:
                        return JiaoYouPKState.kNormalEnd;
                    case 2:
                        return JiaoYouPKState.kForceEnd;
                    case 3:
                        return JiaoYouPKState.kShowPKResult;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError($"异常:{e.ToString()}");
            }
            return JiaoYouPKState.kNone;
        }

        /// <summary>
        /// Opens the start/extend window on the UI thread and waits for it. If a window is already
        /// open, the call does nothing, so pressing both buttons never stacks windows. bIsStartPK
        /// is true from StartPKCmd and false from AddPKTimeCmd.
        /// </summary>
        private void ShowStartPKWindow(bool bIsStartPK)
        {
            try
            {
                BelvaTra.UI.Helper.InvokeOnUI(() =>
                {
                    try
                    {
                        if (mStartPKWnd == null)
                        {
                            // The duration choices are rebuilt on each open, so a selection from
                            // an earlier window does not carry over.
                            vPKTimeSetting = GetDefaultPKTimeSetting();

                            mStartPKWnd = new StartPKWindow(bIsStartPK);
                            mStartPKWnd.Closed += MStartPKWnd_Closed;
                            mStartPKWnd.Owner = System.Windows.Application.Current.MainWindow;
                            mStartPKWnd.Show();
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError("Show StartPKWindow error:" + e.Message);
                    }
                });

            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds six duration options from 10 to 60 minutes in steps of 10, with the first
        /// selected. Each option's iPKTime is in seconds; for example, i = 3 gives "30分钟" and 1800.
        /// </summary>
        private ObservableCollection<PKTimeItem> GetDefaultPKTimeSetting()
        {
            ObservableCollection<PKTimeItem> timeSetting = new ObservableCollection<PKTimeItem>();
            try
            {
                for (int i = 1; i < 7; ++i)
                {
                    PKTimeItem item = new PKTimeItem();
                    item.bIsSelected = i == 1;
                    item.sTime = $"{i * 10}分钟";
                    item.iPKTime = i * 10 * 60;
                    timeSetting.Add(item);
                }
            }
            catch
            {
            }
            return timeSetting;
        }

        /// <summary>
        /// Unhooks the handler and clears the field, which lets ShowStartPKWindow create a new
        /// window on the next request.
        /// </summary>
        private void MStartPKWnd_Closed(object? sender, EventArgs e)
        {
            try
            {
                mStartPKWnd.Closed -= MStartPKWnd_Closed;
                mStartPKWnd = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The first null check avoids a UI dispatch when no window exists. The second runs on the
        /// UI thread because the window may have closed in between. Close raises Closed, and
        /// MStartPKWnd_Closed then clears the field.
        /// </summary>
        private void HideStartPKWindow()
        {
            try
            {
                if (mStartPKWnd == null)
                {
                    return;
                }
                BelvaTra.UI.Helper.InvokeOnUI(() =>
                {
                    try
                    {
                        if (mStartPKWnd != null)
                        {
                            mStartPKWnd.Close();
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError("HideStartPKWindow 异常：" + e.Message);
                    }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each read of the property returns a new command instance that opens the window in start
        /// mode.
        /// </summary>
        public BelvaTra.UI.DelegateCommand StartPKCmd
        {
            get
            {
                return new BelvaTra.UI.DelegateCommand((obj) =>
                {
                    try
                    {
                        ShowStartPKWindow(true);
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError($"异常:{e.ToString()}");
                    }
                });
            }
        }

        /// <summary>
        /// Stopping a live PK asks for confirmation first, since the dialog warns that no result
        /// will be settled. In any other state the stop request is sent at once.
        /// </summary>
        public BelvaTra.UI.DelegateCommand StopPKCmd
        {
            get
            {
                return new BelvaTra.UI.DelegateCommand((obj) =>
                {
                    try
                    {
                        if (ePKSatae == JiaoYouPKState.kPKing)
                        {
                            var msgbox = new BelvaTra.MsgBox.MsgBoxOption() { MsgText = "退出将中断团战，并不进行胜负结算，是否现在退出?", OkContent = "确定", CancelContent = "取消" };
                            msgbox.Act += (bRet) =>
                            {
                                try
                                {
                                    if (!bRet)
                                        return;
                                    DoStopPK();
                                }
                                catch (Exception e)
                                {
                                    LogHelper.LogError($"异常:{e.ToString()}");
                                }
                            };
                            BelvaTra.MsgBox.MsgBoxService.ShowAsync(msgbox);
                        }
                        else
                        {
                            DoStopPK();
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError($"异常:{e.ToString()}");
                    }
                });
            }
        }

        public BelvaTra.UI.DelegateCommand AddPKTimeCmd
        {
            get
            {
                return new BelvaTra.UI.DelegateCommand((obj) =>
                {
                    try
                    {
                        ShowStartPKWindow(false);
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError("AddPKTimeCmd error:" + e.Message);
                    }
                });
            }
        }

        /// <summary>
        /// Asks the server to start a PK of iPKTime length for this room. Return code 907 shows a
        /// modal box with the server message, or the built-in text when the message is empty. Any
        /// other code shows a non-empty server message as a toast. Only code 0 applies the returned
        /// PK info, with the start animation allowed.
        /// </summary>
        public void DoStartPK(int iPKTime)
        {
            try
            {
                StartMakeFriendsPKReq req = new StartMakeFriendsPKReq();
                req.tId = FXService.Instance.UserId();
                req.lPid = m_lPid;
                req.iDuration = iPKTime;

                TafReq tafreq = new TafReq();
                tafreq.reqPack = WupHelper.MakeupPacket(req, "mfui", "startMakeFriendsPK");

                tafreq.OnCallRsp = (TafRsp obj) =>
                {
                    try
                    {
                        // The response is decoded before the return code is checked, so a null
                        // body is logged with both codes and nothing is shown to the user.
                        var rspInfo = WupHelper.PacketToResp<StartMakeFriendsPKRsp>(obj.rspPack);
                        if (rspInfo == null)
                        {
                            LogHelper.LogInfo($"start pk rsp is null!  return code: {obj.retCode}, isuccess:{obj.iSuccess},");
                            return;
                        }

                        string sMsg = "";
                        if (!string.IsNullOrEmpty(rspInfo.sMessage))
                        {
                            sMsg = rspInfo.sMessage;
                        }

                        LogHelper.LogInfo($"start pk rsp  return code: {obj.retCode}, isuccess:{obj.iSuccess}, smg:{sMsg}");
                        if (obj.retCode == 907)
                        {
                            MsgBoxOption msgbox = new MsgBoxOption();
                            if (rspInfo.sMessage.Length > 0)
                            {
                                msgbox.MsgText = rspInfo.sMessage;
                            }
                            else
                            {
                                msgbox.MsgText = "你今日的团战次数已经用完了，明天再团战吧~";
                            }
                            msgbox.OkContent = "我知道了";
                            msgbox.CancelVisible = false;
                            BelvaTra.MsgBox.MsgBoxService.ShowAsync(msgbox);
                        }
                        else
                        {
                            if (rspInfo.sMessage.Length > 0)
                            {
                                sToastMessage = rspInfo.sMessage;
                            }
                            if (obj.retCode == 0)
                            {
                                HandlePKInfo(rspInfo.tPKInfo, true, PKLogType.kCmdStarPK);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError($"异常:{e.ToString()}");
                    }
                };

                NetService.Instance.Req(tafreq);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Chooses the stop endpoint from bIsVirtualImagePK, which must reflect the current PK when
        /// this runs.
        /// </summary>
        private void DoStopPK()
        {
            try
            {
                if (bIsVirtualImagePK)
                {
                    DoStopVirtualImagePK();
                }
                else
                {
                    DoStopNormalPK();
                }
            }
            catch
            {
            }

        }
        /// <summary>
        /// Stops a normal PK. On failure it shows a non-empty server message. On success it shows
        /// the close toast and resets local PK data right away, without waiting for a push.
        /// </summary>
        private void DoStopNormalPK()
        {
            try
            {
                LogHelper.LogInfo("req stop pk");

                StopMakeFriendsPKReq req = new StopMakeFriendsPKReq();
                req.tId = FXService.Instance.UserId();
                req.lPid = m_lPid;

                TafReq tafreq = new TafReq();
                tafreq.reqPack = WupHelper.MakeupPacket(req, "mfui", "stopMakeFriendsPK");

                tafreq.OnCallRsp = (TafRsp obj) =>
                {
                    try
                    {
                        LogHelper.LogInfo($"receive stop pk rsp  return code: {obj.retCode}");

                        var rspInfo = WupHelper.PacketToResp<StopMakeFriendsPKRsp>(obj.rspPack);
                        if (rspInfo == null)
                            return;

                        if (rspInfo.sMessage.Length > 0 && obj.retCode != 0)
                        {
                            sToastMessage = rspInfo.sMessage;
                        }
                        if (obj.retCode == 0)
                        {
                            sToastMessage = "团战已关闭，回到正常直播";

                            ResetPKData();
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError($"异常:{e.ToString()}");
                    }
                };

                NetService.Instance.Req(tafreq);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stops a virtual PK. Unlike DoStopNormalPK, a success here shows only the toast and
        /// leaves local PK state untouched.
        /// </summary>
        private void DoStopVirtualImagePK()
        {
            try
            {
                LogHelper.LogInfo("req stop virtual image pk");

                StopMFVirtualPKReq req = new StopMFVirtualPKReq();
                req.tId = FXService.Instance.UserId();
                req.lPid = m_lPid;

                TafReq tafreq = new TafReq();
                tafreq.reqPack = WupHelper.MakeupPacket(req, "mfui", "stopMFVirtualPK");

                tafreq.OnCallRsp = (TafRsp obj) =>
                {
                    try
                    {
                        LogHelper.LogInfo($"receive stop virtual pk rsp  return code: {obj.retCode}");

                        var rspInfo = WupHelper.PacketToResp<StopMFVirtualPKRsp>(obj.rspPack);
                        if (rspInfo == null)
                            return;

                        if (rspInfo.sMessage.Length > 0 && obj.retCode != 0)
                        {
                            sToastMessage = rspInfo.sMessage;
                        }
                        if (obj.retCode == 0)
                        {
                            sToastMessage = "团战已关闭，回到正常直播";
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError($"异常:{e.ToString()}");
                    }
                };

                NetService.Instance.Req(tafreq);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Extends the current PK by iTime, choosing the normal or virtual endpoint from
        /// bIsVirtualImagePK.
        /// </summary>
        public void AddPKTime(int iTime)
        {
            try
            {
                if (bIsVirtualImagePK)
                {
                    DoAddVirtualImagePKTime(iTime);
                }
                else
                {
                    DoAddNormalPKTime(iTime);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Requests more time for a normal PK. This callback never touches the countdown. The
        /// extension appears locally when HandlePKInfo next receives a larger lEndTime.
        /// </summary>
        private void DoAddNormalPKTime(int iTime)
        {
            try
            {
                LogHelper.LogInfo("req add pk time");
                AddMakeFriendsPKDurationReq req = new AddMakeFriendsPKDurationReq();
                req.tId = FXService.Instance.UserId();
                req.lPid = m_lPid;
                req.iAddDuration = iTime;

                TafReq tafreq = new TafReq();
                tafreq.reqPack = WupHelper.MakeupPacket(req, "mfui", "addMakeFriendsPKDuration");

                tafreq.OnCallRsp = (TafRsp obj) =>
                {
                    var rspInfo = WupHelper.PacketToResp<AddMakeFriendsPKDurationRsp>(obj.rspPack);
                    if (rspInfo == null)
                    {
                        LogHelper.LogInfo($"receive add pk time rsp is null!  return code: {obj.retCode}, isuccess:{obj.iSuccess},");
                        return;
                    }

                    string sMsg = "";
                    if (!string.IsNullOrEmpty(rspInfo.sMessage))
                    {
                        sMsg = rspInfo.sMessage;
                    }

                    LogHelper.LogInfo($"receive add pk time rsp  return code: {obj.retCode}, isuccess:{obj.iSuccess}, smg:{sMsg}");

                    // 不管成功与否都提示
                    if (!string.IsNullOrEmpty(rspInfo.sMessage))
                    {
                        sToastMessage = rspInfo.sMessage;
                    }
                };

                NetService.Instance.Req(tafreq);
            }
            catch
            {
            }
        }
        #endregion
    }
}
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'XXXX' is unsupported on: 'ios', 'maccatalyst', 'tvos'
#pragma warning restore CS0184
#pragma warning restore CS0108
#pragma warning restore CS8618
