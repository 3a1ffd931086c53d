/*
 * Holds shared anchor-page state behind a lazily built singleton, with all writes going through
 * bindable properties. Attendee, subscriber and contribution counts are filled by two paths:
 * one-off request methods whose reply callbacks write the property, and server pushes registered
 * once by DoRegisterSignal. The share count comes from pushes alone. Announcement and description
 * text follow a fetch-then-modify pattern, and two of the successful edits are forwarded through
 * ProcessMgr. Volume setters feed a 150 ms debounce timer built in the constructor, which sends
 * both volumes to ProcessMgr and a mute or unmute action to the server; the commands map button
 * parameters to ProcessMgr actions.
 */
using BelvaTra;
using System;
using System.Linq;
using BelvaTra.UI;
using BelvaTra.Net;
using System.Timers;
using Zenterix.AnchorPage.Func;
using AnchorLocalTaf;
using ActionType = ModuleInterface.ActionType;

namespace Zenterix.AnchorPage.ViewModel
{
    /// <summary>
    /// Every backing field here is written only through its property's setter, which calls the base
    /// class's Set. So whatever Set does on a change applies to every update in this class,
    /// including those made from timer and network callbacks.
    /// </summary>
    public class JiaoyouVM : ViewModelBase
    {
        /// <summary>
        /// 单例模式
        /// </summary>
        public static JiaoyouVM Instance
        {
            // Lazy<T> defaults to thread-safe creation, so concurrent first calls still produce a
            // single instance, and the private constructor runs on that first access.
            get { return lazyVM.Value; }
        }
        static System.Lazy<JiaoyouVM> lazyVM = new System.Lazy<JiaoyouVM>(() => new JiaoyouVM());


        /// <summary>
        /// Repeating one-second timer (AutoReset defaults to true) that counts iOniCoolTime down.
        /// StartTime arms it and CoolTimer_Elapsed stops it once the count reaches zero.
        /// </summary>
        System.Timers.Timer m_coolTimer = new System.Timers.Timer(1 * 1000);
        /// <summary>
        /// Debounce timer for volume changes. It stays null until StartJYSoundOperateLogic runs in
        /// the constructor, and the volume setters depend on that step having succeeded.
        /// </summary>
        System.Timers.Timer soundVolumeChangeTimer;
        bool _bTVGameVisible;
        long _iOniCoolTime;

        int _iAttendeeCount;
        long _lContribution;
        int _iSubscribe;
        int _iAddedSharedCount;

        /// <summary>
        /// Stopping a running timer before starting it resets the interval, so the next tick comes
        /// a full second after this call. iOniCoolTime is not touched here, so whatever value was
        /// set beforehand is what gets counted down.
        /// </summary>
        public void StartTime()
        {
            if (m_coolTimer.Enabled)
            {
                m_coolTimer.Stop();
            }
            m_coolTimer.Start();
        }
        /// <summary>
        /// Private, so Instance is the only way to obtain the object. The sound logic is set up
        /// before the countdown handler is attached; an exception in either is swallowed, which
        /// would leave soundVolumeChangeTimer null.
        /// </summary>
        JiaoyouVM()
        {
            try
            {
                //启动倍音器操作监听逻辑
                StartJYSoundOperateLogic();

                m_coolTimer.Elapsed += CoolTimer_Elapsed;
            }
            catch { }
        }
        /// <summary>
        /// No SynchronizingObject is set, so this runs on a thread-pool thread each second. The
        /// decrement goes through the property. Starting at 3, the ticks give 2, 1, 0, and the
        /// third tick stops the timer. A value already at 0 or below drops by one more and stops on
        /// the first tick.
        /// </summary>
        private void CoolTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (--iOniCoolTime <= 0)
                {
                    m_coolTimer.Stop();
                }
            }
            catch { }
        }
        public bool bTVGameVisible
        {
            get { return _bTVGameVisible; }
            set { Set(ref _bTVGameVisible, value); }
        }

        public long iOniCoolTime 
        { 
            get { return _iOniCoolTime; } 
            set { Set(ref _iOniCoolTime, value); } 
        }

        /// <summary>
        /// 直播简介
        /// </summary>
        string _sLiveDesc = "";
        /// <summary>
        /// Changed in this class only by a successful ReqChangeLiveInfo.
        /// </summary>
        public string sLiveDesc
        {
            get => _sLiveDesc;
            set => Set(ref _sLiveDesc, value);
        }

        /// <summary>
        /// 直播公告
        /// </summary>
        string _sLiveAnnouncement = "";
        /// <summary>
        /// Filled by FetchLiveAnnouncement and by a successful ReqModifyLiveAnnouncement. The edit
        /// window uses this instance as its DataContext, so this is the object it reads.
        /// </summary>
        public string sLiveAnnouncement
        {
            get => _sLiveAnnouncement;
            set => Set(ref _sLiveAnnouncement, value);
        }

        /// <summary>
        /// 房间介绍
        /// </summary>
        string _sAnnouncement = "主播暂未填写房间介绍哦";
        /// <summary>
        /// Starts with the same placeholder that FetchAnnouncement writes back when the server
        /// returns an empty introduction.
        /// </summary>
        public string sAnnouncement
        {
            get => _sAnnouncement;
            set => Set(ref _sAnnouncement, value);
        }

        /// <summary>
        /// 观众人数
        /// </summary>
        public int iAttendeeCount
        {
            get => _iAttendeeCount;
            set => Set(ref _iAttendeeCount, value);
        }

        /// <summary>
        /// 点赞收到数
        /// </summary>
        public long lContribution
        {
            get => _lContribution;
            set => Set(ref _lContribution, value);
        }

        /// <summary>
        /// 关注数
        /// </summary>
        public int iSubscribe
        {
            get => _iSubscribe;
            set => Set(ref _iSubscribe, value);
        }

        /// <summary>
        /// 增加分享数
        /// </summary>
        public int iAddedSharedCount
        {
            get => _iAddedSharedCount;
            set => Set(ref _iAddedSharedCount, value);
        }

        /// <summary>
        /// 直播间Id
        /// </summary>
        string _sLiveRoomId = "";
        public string sLiveRoomId
        {
            get => _sLiveRoomId;
            set => Set(ref _sLiveRoomId, value);
        }

        /// <summary>
        /// 主播页面ViewModel
        /// </summary>
        public AnchorPageVM AnchorVM
        {
            get
            {
                return AnchorPageVM.Instance;
            }
        }

        /// <summary>
        /// Each assignment, whether from a binding or from UpdateRoomSoundValue, restarts the 150
        /// ms one-shot timer. A drag that sets values at 0, 100 and 200 ms therefore sends volumes
        /// once, at about 350 ms. A value of -1 makes the timer handler send a mute action instead
        /// of unmute.
        /// </summary>
        public int iMicVoiceVolume
        {
            get => _iMicVoiceVolume;
            set
            {
                Set(ref _iMicVoiceVolume, value);

                // 稍微推迟一下更新声音值 用户持续拖动时不更新
                soundVolumeChangeTimer.Stop();
                soundVolumeChangeTimer.Start();
            }
        }

        /// <summary>
        /// Shares the debounce timer with iMicVoiceVolume, so changing either one resends both
        /// volumes and the mute state.
        /// </summary>
        public int iSoundVolume
        {
            get => _iSoundVolume;
            set
            {
                Set(ref _iSoundVolume, value);

                // 稍微推迟一下更新声音值 用户持续拖动时不更新
                soundVolumeChangeTimer.Stop();
                soundVolumeChangeTimer.Start();
            }
        }

        /// <summary>
        /// Both volumes start at 100. These field initializers run before the constructor body, so
        /// the first debounced send after a single change still carries 100 for the other volume.
        /// </summary>
        private int _iMicVoiceVolume = 100;
        private int _iSoundVolume = 100;

        /// <summary>
        /// 刷新倍音器音量
        /// </summary>
        public void UpdateRoomSoundValue(AnchorLocalTaf.SoundValue value)
        {
            try
            {
                // The two assignments restart the debounce timer back to back, so one combined
                // send follows 150 ms after the second. Neither assignment is skipped when the
                // value is unchanged.
                iMicVoiceVolume = value.iMicValue;
                iSoundVolume = value.iSoundValue;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("异常:{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Zero means no session, and ReqMeetingPresenterAction sends nothing while it is 0.
        /// Nothing in this class assigns it.
        /// </summary>
        public long lSessionId { get; set; }

        /// <summary>
        /// Read from AnchorPageVM on every access rather than cached. The condition callbacks
        /// registered in DoRegisterSignal therefore see the flag's value at the moment they are
        /// invoked.
        /// </summary>
        public bool m_bIsJiaoyou
        {
            get { return AnchorPageVM.Instance.bIsJiaoYou; } 
        }

        /// <summary>
        /// Also read live from AnchorPageVM. A 0 here makes OPEN_LAYER_EDITOR fall back to a fixed
        /// game id.
        /// </summary>
        public int m_iGameId
        {
            get { return AnchorPageVM.Instance.m_iGameId; }
        }
        public int m_iSourceType
        {
            get { return AnchorPageVM.Instance.m_iSourceType; }
        }

        // <summary>
        //提前 设置观众人数、直播简介
        // </summary>
        bool bInitSignal = false;

        internal void DoRegisterSignal()
        {
            try
            {
                if ( !bInitSignal )
                {
                    // Set before the thread starts, so a second call returns at once even while
                    // registration is still running on the worker thread.
                    bInitSignal = true;
                    // Each RegisterSignal call passes a message id, a handler that receives the
                    // raw payload bytes, and a callback returning m_bIsJiaoyou. If any
                    // registration throws, the ones after it are skipped with no retry, because
                    // bInitSignal is already true.
                    System.Threading.Thread Thread = new System.Threading.Thread(() =>
                    {
                        try
                        {
                            //直播分享推送
                            NetService.Instance.RegisterSignal(0x0F42A8, (bytes) =>
                            {
                                try
                                {
                                    // Both share pushes add one and never read the payload.
                                    // iAddedSharedCount therefore counts pushes received since
                                    // registration, starting from 0.
                                    iAddedSharedCount += 1;
                                }
                                catch { }
                            }, () =>
                            {
                                return m_bIsJiaoyou;
                            });
                            //分享直播推送
                            NetService.Instance.RegisterSignal(0x0F42AC, (bytes) =>
                            {
                                try
                                {
                                    iAddedSharedCount += 1;
                                }
                                catch { }
                            }, () =>
                            {
                                return m_bIsJiaoyou;
                            });
                             //观众人数推送
                             NetService.Instance.RegisterSignal((uint)ZENTERIX.EWebYYPacketType.EWebLiveAttendanceCountPushID, (bytes) =>
                            {
                                try
                                {
                                    // Decodes the payload as a JCE AttendeeCountNotice and
                                    // overwrites the count. A decode failure is swallowed and the
                                    // previous count stays.
                                    Wup.Jce.JceInputStream input = new Wup.Jce.JceInputStream(bytes.ToArray());
                                    ZENTERIX.AttendeeCountNotice notice = new ZENTERIX.AttendeeCountNotice();
                                    notice.ReadFrom(input);
                                    iAttendeeCount = notice.iAttendeeCount;
                                }
                                catch { }
                            }, () =>
                            {
                                return m_bIsJiaoyou;
                            });


                            //粉丝数推送
                            NetService.Instance.RegisterSignal((uint)ZENTERIX.EWebYYPacketType.EWebSubscribeInfoNotifyPushID, (bytes) =>
                            {
                                try
                                {
                                    Wup.Jce.JceInputStream input = new Wup.Jce.JceInputStream(bytes.ToArray());
                                    ZENTERIX.SubscribeInfoNotify rsp = new ZENTERIX.SubscribeInfoNotify();
                                    rsp.ReadFrom(input);
                                    // The push carries iToCount, while ReqSubscribedCount reads
                                    // iCount from its reply. Both land in iSubscribe, so whichever
                                    // arrives later wins.
                                    iSubscribe = rsp.iToCount;
                                }
                                catch { }
                            }, () =>
                            {
                                return m_bIsJiaoyou;
                            });
#region

                            //取交友主播点火数，只显示第一次的值，后续的变化不通知
                            NetService.Instance.RegisterSignal((uint)ZENTERIX.EWebYYPacketType.EWebGetContributionPresenterReqID, (bytes) =>
                            {
                                try
                                {
                                    Wup.Jce.JceInputStream input = new Wup.Jce.JceInputStream(bytes.ToArray());
                                    ZENTERIX.ContributionPresenterRsp info = new ZENTERIX.ContributionPresenterRsp();
                                    info.ReadFrom(input);
                                    // Every push on this id overwrites lContribution, the same
                                    // property ReqFireCount fills from its reply with the same
                                    // response type. The value that arrives last is the one shown.
                                    lContribution = info.lScore;
                                }
                                catch { }
                            }, () =>
                            {
                                return m_bIsJiaoyou;
                            });
#endregion

                        }
                        catch { }
                    });
                    // A background thread does not keep the process alive, so registration never
                    // delays shutdown.
                    Thread.IsBackground = true;
                    Thread.Start();
                }

            }
            catch { }
        }


        /// <summary>
        /// 获取房间介绍
        /// </summary>

        public void FetchAnnouncement()
        {
            try
            {
          
                ZENTERIX.GetMakeFriendsAnnouncementReq req = new ZENTERIX.GetMakeFriendsAnnouncementReq();
                req.tId = FXService.Instance.UserId(false);
                req.lUid = FXService.Instance.UserId(false).lUid;
               
                BelvaTra.Net.TafReq tafReq = new BelvaTra.Net.TafReq();
                // Packs the request for the "mfui" servant's getMakeFriendsAnnouncement method.
                // The reply arrives later through OnCallRsp, possibly after this method has
                // returned.
                tafReq.reqPack = Wup.WupHelper.MakeupPacket(req, "mfui", "getMakeFriendsAnnouncement");
                tafReq.OnCallRsp = obj =>
                {
                    try
                    {
                        // A missing reply or packet leaves sAnnouncement as it was.
                        if (obj == null || obj.rspPack == null)
                        {
                            return;
                        }
                        ZENTERIX.GetMakeFriendsAnnouncementRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetMakeFriendsAnnouncementRsp>(obj.rspPack);
                        if (rsp == null)
                        {
                            return;
                        }
                        // When sMessage is non-empty the text is left unchanged. Otherwise an
                        // empty introduction resets to the placeholder, so a reply with
                        // sAnnouncement "" shows the default text. A null string here throws, and
                        // the catch below only logs it.
                        if (rsp.sMessage.Length <= 0)
                        {
                            if (rsp.sAnnouncement.Length > 0)
                            {
                                sAnnouncement = rsp.sAnnouncement;
                            }
                            else
                            {
                                // 设置默认的房间介绍
                                sAnnouncement = "主播暂未填写房间介绍哦";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(string.Format("异常:{0}", ex.ToString()));
                    }
                };
                    // The surrounding try only covers building and sending. Exceptions inside
                    // OnCallRsp occur later and must be caught in the callback itself, which is
                    // why the callback has its own catch.
                    BelvaTra.Net.NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format(" 异常：{0}", ex.Message));
            }

        }
        /// <summary>
        /// 修改房间介绍
        /// </summary>
        /// <param name="text"></param>
        public void ReqModifyAnnouncement(string text)
        {
            try
            {
                ZENTERIX.SetMakeFriendsAnnouncementReq req = new ZENTERIX.SetMakeFriendsAnnouncementReq();
                req.tId = FXService.Instance.UserId(false);
                // Only tId and the new text are sent; unlike the fetch, no lUid is set.
                req.sAnnouncement = text;

                BelvaTra.Net.TafReq tafReq = new BelvaTra.Net.TafReq();
                tafReq.reqPack = Wup.WupHelper.MakeupPacket(req, "mfui", "setMakeFriendsAnnouncement");
                // Only a non-zero iSuccess is logged, and sAnnouncement is not updated here. The
                // shown introduction changes only after FetchAnnouncement runs again.
                tafReq.OnCallRsp = obj =>
                {
                    if (obj.iSuccess != 0)
                    {

                        LogHelper.LogError(string.Format(string.Format("ReqModifyAnnouncement rsp iSuccess={0}", obj.iSuccess)));
                    }
                    var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.SetMakeFriendsAnnouncementRsp>(obj.rspPack);
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("异常:{0}", ex.ToString()));
            }
        }  
        /// <summary>
        /// 拉取直播公告
        /// </summary>
        public void FetchLiveAnnouncement()
        {
            try
            {
                ZENTERIX.LiveAnnouncementFetchReq req = new ZENTERIX.LiveAnnouncementFetchReq();
                req.tId = FXService.Instance.UserId(false);
                // Both identity fields come from UserId(false), as in FetchAnnouncement.
                req.lUId = FXService.Instance.UserId(false).lUid;

                BelvaTra.Net.TafReq tafReq = new BelvaTra.Net.TafReq();
                tafReq.reqPack = Wup.WupHelper.MakeupPacket(req, "liveui", "getPresenterLiveAnnouncement");
                tafReq.OnCallRsp += obj =>
                {
                    try
                    {
                        var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.LiveAnnouncementFetchRsp>(obj.rspPack);
                        if (rsp != null)
                        {
                            // An empty or null announcement from the server keeps the current
                            // sLiveAnnouncement, so earlier text stays in the edit window.
                            if (!string.IsNullOrEmpty(rsp.sLiveAnnouncement))
                            {
                                sLiveAnnouncement = rsp.sLiveAnnouncement;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(string.Format("异常:{0}", ex.ToString()));
                    }
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("异常:{0}", ex.ToString()));
            }
        }
        /// <summary>
        /// 修改直播公告
        /// </summary>
        /// <param name="text"></param>
        public void ReqModifyLiveAnnouncement(string text)
        {
            try
            {
                ZENTERIX.LiveAnnouncementSettingReq req = new ZENTERIX.LiveAnnouncementSettingReq();
                // Uses UserId(true), as ReqChangeLiveInfo does, where the fetch and count requests
                // pass false.
                req.tId = FXService.Instance.UserId(true);
                req.sLiveAnnouncement = text;

                BelvaTra.Net.TafReq tafReq = new BelvaTra.Net.TafReq();
                tafReq.reqPack = Wup.WupHelper.MakeupPacket(req, "liveui", "setPresenterLiveAnnouncement");
                tafReq.OnCallRsp = obj =>
                {
                    // The SDK is synced only on success. sLiveAnnouncement takes the saved text on
                    // success and is also refreshed by FetchLiveAnnouncement.
                    if (obj.iSuccess == 0)
                    {
                        // text is the captured argument, so the property shows exactly what was
                        // submitted. The edit window has usually closed by the time this runs,
                        // since Save does not wait.
                        sLiveAnnouncement = text;
                        // 修改直播公告后同步给JY
                        ProcessMgr.Instance.ToJYSDKLiveRoomParam();
                    }
                    else
                    {
                        LogHelper.LogError(string.Format("iSuccess={0}", obj.iSuccess));
                    }
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("异常:{0}", ex.ToString()));
            }
        }
        
        /// <summary>
        /// Changes only the description. iGameId and iNewGameId are both set to the current
        /// AnchorPageVM game id, so the game stays the same. On reply, a non-empty sMessage is
        /// shown in a message box and sLiveDesc keeps its old value; an empty one stores desc and
        /// forwards the room parameters through ProcessMgr.
        /// </summary>
        public void ReqChangeLiveInfo(String desc)
        {
            try
            {
                ZENTERIX.ChangeLiveInfoReq req = new ZENTERIX.ChangeLiveInfoReq();
                req.tId = FXService.Instance.UserId(true);
                req.sLiveDesc = desc;
                req.iGameId = AnchorPageVM.Instance.m_iGameId;
                req.iNewGameId = AnchorPageVM.Instance.m_iGameId;

                BelvaTra.Net.TafReq tafReq = new BelvaTra.Net.TafReq();
                tafReq.reqPack = Wup.WupHelper.MakeupPacket(req, "liveui", "changeLiveInfo");
                tafReq.OnCallRsp = obj =>
                {
                    var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.ChangeLiveInfoRsp>(obj.rspPack);
                    if (rsp == null)
                    {
                        return;
                    }
                    if (rsp.sMessage.Length > 0)
                    {
                        System.Windows.MessageBox.Show(rsp.sMessage);
                    }
                    else
                    {
                        sLiveDesc = desc;
                        // 修改简介后同步给JY
                        ProcessMgr.Instance.ToJYSDKLiveRoomParam();
                    }
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("异常:{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// 获取观众人数
        /// </summary>
        internal void ReqAttendeeCount()
        {
            try
            {
                ZENTERIX.LiveAttendeeByChannelReq req = new ZENTERIX.LiveAttendeeByChannelReq();
                req.tId = FXService.Instance.UserId(false);
                req.lChannelId = 0;
                req.lSubChannelId = 0;

                BelvaTra.Net.TafReq tafReq = new BelvaTra.Net.TafReq();
                tafReq.reqPack = Wup.WupHelper.MakeupPacket(req, "liveui", "getLiveAttendeeByChannelId");
                tafReq.OnCallRsp += obj =>
                {
                    try 
                    {
                        // Only a successful call updates the count. A failure, or a reply that
                        // cannot be read, leaves iAttendeeCount as it was, because the catch is
                        // empty.
                        if (obj.iSuccess == 0) 
                        {
                            ZENTERIX.LiveAttendeeByChannelRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.LiveAttendeeByChannelRsp>(obj.rspPack);
                            iAttendeeCount = rsp.iAttendeeCount;
                        }
                    }
                    catch { }
                };
                NetService.Instance.Req(tafReq);
            }
            catch { }
        }
        /// <summary>
        /// 获取关注数
        /// </summary>
        internal void ReqSubscribedCount()
        {
            try
            {
                ZENTERIX.SubscribedCountReq req = new ZENTERIX.SubscribedCountReq();
                req.tId = FXService.Instance.UserId(false);
                req.tTo = new ZENTERIX.Activity();
                // The target activity is keyed by the current user's uid as a string, with iType
                // 2, so the count requested is for the logged-in user's id.
                req.tTo.iType = 2;
                req.tTo.sKey = FXService.Instance.UserId(false).lUid.ToString();

                BelvaTra.Net.TafReq tafReq = new BelvaTra.Net.TafReq();
                tafReq.reqPack = Wup.WupHelper.MakeupPacket(req, "liveui", "getSubscribedCount");
                tafReq.OnCallRsp = obj =>
                {
                    try
                    {
                        if (obj.iSuccess == 0)
                        {
                            ZENTERIX.SubscribedCountResp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.SubscribedCountResp>(obj.rspPack);

                            if (rsp != null)
                            {
                                iSubscribe = rsp.iCount;
                            }
                        }
                    }
                    catch
                    {}
                };
                NetService.Instance.Req(tafReq);
            }
            catch
            {}
        }

        /// <summary>
        /// 获取交友主播点火数信息（只获取第一次的）
        /// </summary>
        internal void ReqFireCount()
        {
            try
            {
                ZENTERIX.ContributionPresenterReq req = new ZENTERIX.ContributionPresenterReq();
                // This request names its fields tUserId and lPid where the others use tId and
                // lUid. Both are filled from the current user.
                req.tUserId = FXService.Instance.UserId(false);
                req.lPid = FXService.Instance.UserId(false).lUid;

                BelvaTra.Net.TafReq tafReq = new BelvaTra.Net.TafReq();
                tafReq.reqPack = Wup.WupHelper.MakeupPacket(req, "liveui", "getContributionPresenterInfo");
                tafReq.OnCallRsp = obj =>
                {
                    try
                    {
                        if (obj.iSuccess == 0)
                        {
                            ZENTERIX.ContributionPresenterRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.ContributionPresenterRsp>(obj.rspPack);
                            if (rsp == null)
                            {
                                return;
                            }
                            // Same field as the contribution push handler, so a later push
                            // replaces this value.
                            lContribution = rsp.lScore;
                        }
                    }
                    catch
                    {}
                };
                NetService.Instance.Req(tafReq);
            }
            catch
            {}
        }

        /// <summary>
        /// 启动倍音器操作监听逻辑
        /// </summary>
        private void StartJYSoundOperateLogic()
        {
            try
            {
                // 修改音量时，稍微延迟 150ms 防止用户连续拖动时频繁同步
                soundVolumeChangeTimer = new System.Timers.Timer(150);

                // 单次触发
                soundVolumeChangeTimer.AutoReset = false;

                // Runs on a thread-pool thread 150 ms after the last volume change. Both
                // properties are read at that moment, so the latest values are sent even when
                // several changes were coalesced. Environment volume goes first, then microphone,
                // then the meeting action.
                soundVolumeChangeTimer.Elapsed += (s, e) =>
                {
                    try
                    {
                        // 设置环境音量
                        AnchorLocalTaf.VolumeValue volumeValue = new AnchorLocalTaf.VolumeValue();
                        volumeValue.iVolume = iSoundVolume;
                        ProcessMgr.Instance.DoJYSDKService(ActionType.SOUND_VOUME_SOUND, volumeValue);

                        // 设置麦克风音量
                        AnchorLocalTaf.VolumeValue micVolumeValue = new AnchorLocalTaf.VolumeValue();
                        micVolumeValue.iVolume = iMicVoiceVolume;
                        ProcessMgr.Instance.DoJYSDKService(ActionType.SOUND_VOUME_MIC, micVolumeValue);

                        /*同步SDK和互动两端聊天室的静音状态*/
                        ZENTERIX.MeetingActionReq meetingActionReq = new ZENTERIX.MeetingActionReq();
                        meetingActionReq.lUid = FXService.Instance.UserId(false).lUid;
                        // A mic volume of -1 maps to mute, and any other value, including 0, maps
                        // to unmute. ReqMeetingPresenterAction decides whether the request is
                        // actually sent.
                        meetingActionReq.iAction = iMicVoiceVolume == -1 ? (int)ZENTERIX.EMeetingUserAction.EMUA_MUTE : (int)ZENTERIX.EMeetingUserAction.EMUA_UNMUTE;
                        ReqMeetingPresenterAction(meetingActionReq);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(String.Format("SoundVolume:exception={0}", ex.ToString()));
                    }
                };
            }
            catch
            { }
        }

        #region 聊天室动作
        /// <summary>
        /// 同步面聊房间动作
        /// </summary>
        public void ReqMeetingPresenterAction(ZENTERIX.MeetingActionReq req)
        {
            try
            {
                // Returns silently on a null request, a negative iAction, no login, or lSessionId
                // 0. This lets the debounce handler call it on every volume change without
                // checking state first.
                if (req == null || req.iAction < 0)
                {
                    return;
                }

                if (!FXService.Instance.bLogined || lSessionId == 0)
                {
                    // 未开播状态无需同步
                    return;
                }

                // The identity fields are filled here and overwrite whatever the caller set. The
                // lUid from UserId(false) set in the debounce handler is replaced by
                // FXService.Instance.lUid.
                req.tId = FXService.Instance.UserId(false);
                req.lSessionId = lSessionId; ;
                req.lUid = FXService.Instance.lUid;

                BelvaTra.Net.TafReq tafReq = new BelvaTra.Net.TafReq();
                tafReq.reqPack = Wup.WupHelper.MakeupPacket(req, "mfui", "meetingPresenterAction");
                tafReq.OnCallRsp = (obj) =>
                {
                    try
                    {
                        if (obj.iSuccess == 0)
                        {
                            ZENTERIX.MeetingActionRsp resp = Wup.WupHelper.PacketToResp<ZENTERIX.MeetingActionRsp>(obj.rspPack);
                            // On success this only logs the session id, the uid from tId and the
                            // reply message; no state changes.
                            LogHelper.LogInfo(string.Format("Presenter heart beat：lSessionId={0},lPid={1},msg={2}.", lSessionId, req.tId.lUid, resp.sMessage));
                        }
                        else
                        {
                            LogHelper.LogError(string.Format("iSuccess={0}", obj.iSuccess));
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(string.Format("ReqMeetingPresenterAction exception={0}", ex.Message));
                    }
                };
                BelvaTra.Net.NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("22 " + ex.ToString());
            }
        }
        #endregion

        BelvaTra.UI.DelegateCommand _backLiveCmd;
        public BelvaTra.UI.DelegateCommand BackLiveCmd
        {
            get 
            {
                // Created on first get and then reused. The command sets AnchorPageVM's mode to
                // Anchor_OK before asking ProcessMgr to go to the anchor page, and any exception
                // is swallowed.
                return _backLiveCmd ?? (_backLiveCmd = new BelvaTra.UI.DelegateCommand(
                    o => {
                        try
                        {
                            AnchorPageVM.Instance.eAnchorMode = AnchorPageVM.AnchorMode.Anchor_OK;
                            DoGoToAnchorPage();
                        }
                        catch { }
                    }));
            }
        }

        /// <summary>
        /// 从获取到开播权限回到主播开始直播UI
        /// </summary>
        public void DoGoToAnchorPage()
        {
            // Sends the action with no payload. Only the action type tells ProcessMgr what to do.
            try
            {
                // 交友结束
                ProcessMgr.Instance.DoJYSDKService(ActionType.GO_TO_ANCHOR_PAGE, null);
            }
            catch { }
        }

        BelvaTra.UI.DelegateCommand _jySDKServerCmd;
        public BelvaTra.UI.DelegateCommand JYSDKServerCmd
        {
            get
            {
                // Created once on first get. The command parameter's ToString() text is compared
                // against fixed names, and the first match wins. An unmatched name does nothing,
                // and a null parameter throws into the empty catch.
                return _jySDKServerCmd ?? (_jySDKServerCmd = new BelvaTra.UI.DelegateCommand(
                    o =>
                    {
                        try
                        {
                            // 开始直播：通知SDK
                            if (o.ToString() == "LIVE_BEGIN")
                            {
                                AnchorLocalTaf.BeginLiveReq req = new AnchorLocalTaf.BeginLiveReq();
                                // The start request identifies the device as PC, carrying the
                                // fixed context "guidpc" and the value from GetDeviceID.
                                req.iType = (int)ZENTERIX.ELiveDevType.LIVE_DEVICE_IDENTIFY_PC;
                                req.context = "guidpc";
                                req.value = BelvaTra.Management.Utils.GetDeviceID();
                                ProcessMgr.Instance.DoJYSDKService(ActionType.LIVE_BEGIN, req);
                            }
                            // 结束直播：通知SDK
                            else if (o.ToString() == "LIVE_END")
                            {
                                ProcessMgr.Instance.DoJYSDKService(ActionType.LIVE_END, null);
                            }
                            // 跳转到设置
                            else if (o.ToString() == "TO_SETTING")
                            {
                                ProcessMgr.Instance.DoJYSDKService(ActionType.TO_SETTING, null);
                            }
                            // 跳转到礼物记录
                            else if (o.ToString() == "GIFT_HISTORY")
                            {
                                ProcessMgr.Instance.DoJYSDKService(ActionType.GIFT_HISTORY, null);
                            }
                            // 跳转到直播工具
                            else if (o.ToString() == "OPEN_LIVING_TOOLS")
                            {
                                ProcessMgr.Instance.DoJYSDKService(ActionType.OPEN_LIVING_TOOLS, null);
                            }
                            // 跳转到美颜
                            else if (o.ToString() == "BEAUTY_FUNCTION")
                            {
                                ProcessMgr.Instance.DoJYSDKService(ActionType.BEAUTY_FUNCTION, null);
                            }
                            // 跳转到pk页
                            else if (o.ToString() == "ON_PKGAME")
                            {
                                ProcessMgr.Instance.DoJYSDKService(ActionType.ON_PKGAME, null);
                            }
                            
                            //游戏直播
                            else if (o.ToString() == "OPEN_LAYER_EDITOR")
                            {
                                AnchorLocalTaf.OpenAppletWindow op = new AnchorLocalTaf.OpenAppletWindow();
                                // A non-zero m_iGameId is used as is. With 0, the id is 3205 when
                                // FXService reports a dev environment and 4079 otherwise; for
                                // example, m_iGameId 0 outside dev gives 4079.
                                op.iGameId = (int)(this.m_iGameId != 0 ? m_iGameId : ((this.m_iGameId == 0 && BelvaTra.FXService.Instance.bDevEnv) ? 3205 : 4079));
                                op.iGameType = this.m_iSourceType;
                                
                                ProcessMgr.Instance.DoJYSDKService(ActionType.OPEN_LAYER_EDITOR, op);
                            }
                            //电视直播->选频道
                            else if (o.ToString() == "ON_TVGAME")
                            {
                                OnTvGameActionReq req2 = new OnTvGameActionReq();
                                // The TV action always starts at the start-interface status; no
                                // other state is sent from here.
                                req2.iState = (int)ZENTERIX.EStartTvGameStatus.TV_GAME_START_STATUS_START_INTERFACE;
                                ProcessMgr.Instance.DoJYSDKService(ActionType.ON_TVGAME, req2);
                            }
                        }
                        catch { }
                    }));
            }
        }
    }
}
