/*
 * Backs a room page's seat, apply-queue, paring and background-effect state with bindable
 * properties, most of which raise change notifications through Set. Room exit runs through
 * ResetRoomData, which clears identity fields and seats and drops the cached seat snapshot
 * _lastRsp; LoadPlayersList reads that snapshot under the same _rspLock to tag seated users before
 * LoadPlayersAbilities fetches their skill list and fills vParingPlayersList on the UI thread.
 * Local audio settings round-trip through a JSON file, and SaveLocalSetting only writes after
 * LoadLocalConfig has run and the content hash changed. A timed background image is shown through
 * Disco_SetBackground and cleared by Reset from a 1-second timer, the shield property or room
 * enter/leave.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Timers;
using System.Windows;
using System.Windows.Media.Imaging;
using Zenterix.JiaoyouPage.Model;
using Zenterix.JiaoyouPage.Module.Apply;
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.Tools;
using BelvaTra.UI;
using System.Windows.Controls;
using Zenterix.JiaoyouPage.Module.ODRoom;
using static Wup.WupHelper;
using System.Net.Http;
using System.Text.Json.Serialization;

namespace Zenterix.JiaoyouPage.ViewModel
{
    public partial class JiaoyouVM : ViewModelBase
    {
        public ObservableCollection<StatItem> vStatItems
        {
            get { return _vStatItems; }
            set { Set(() => vStatItems, ref _vStatItems, value); }
        }

        public ObservableCollection<ApplyItem> vApplyItems
        {
            get { return _vApplyItems; }
            set { Set(() => vApplyItems, ref _vApplyItems, value); }
        }
        public int iApplyListCount
        {
            get { return _iApplyListCount; }
            // Each apply-count setter also raises ShowApplyList, because that getter derives its
            // value from these counts and the current seat type.
            set { Set(() => iApplyListCount, ref _iApplyListCount, value); RaisePropertyChanged(() => ShowApplyList); }
        }

        public int iApplyBossCount
        {
            get { return _iApplyBossCount; }
            set { Set(() => iApplyBossCount, ref _iApplyBossCount, value); RaisePropertyChanged(() => ShowApplyList); }
        }

        public int iApplyNormalCount
        {
            get { return _iApplyNormalCount; }
            set { Set(() => iApplyNormalCount, ref _iApplyNormalCount, value); RaisePropertyChanged(() => ShowApplyList); }
        }

        public int iApplyGuardCount
        {
            get { return _iApplyGuardCount; }
            set { Set(() => iApplyGuardCount, ref _iApplyGuardCount, value); RaisePropertyChanged(() => ShowApplyList); }
        }

        public int iApplyHighGuardCount
        {
            get { return _iApplyHighGuardCount; }
            set { Set(() => iApplyHighGuardCount, ref _iApplyHighGuardCount, value); RaisePropertyChanged(() => ShowApplyList); }
        }

        public bool bOneKeyToDisAgreeVis
        {
            get { return _bOneKeyToDisAgreeVis; }
            set { Set(() => bOneKeyToDisAgreeVis, ref _bOneKeyToDisAgreeVis, value); }
        }

        public bool bOneKeyToDisAgreeEnable
        {
            get { return _bOneKeyToDisAgreeEnable; }
            set
            {
                // The border change is posted to the UI thread and only touches the apply window
                // when it exists and is loaded; an enabled state shows a 1-unit border and a
                // disabled one shows none.
                Set(() => bOneKeyToDisAgreeEnable, ref _bOneKeyToDisAgreeEnable, value);
                Helper.InvokeOnUI(() => {
                    if (ApplyWindow.g_ApplyWnd != null && ApplyWindow.g_ApplyWnd.IsLoaded)
                    {
                        if (bOneKeyToDisAgreeEnable)
                        {
                            ApplyWindow.g_ApplyWnd.OneKeyDisEnable.BorderThickness = new Thickness(1);
                        }
                        else
                        {
                            ApplyWindow.g_ApplyWnd.OneKeyDisEnable.BorderThickness = new Thickness(0);
                        }
                    }
                });
            }
        }

        public bool bApplyMicrophoneEnable
        {
            get { return _bApplyMicrophoneEnable; }
            set { Set(() => bApplyMicrophoneEnable, ref _bApplyMicrophoneEnable, value); }
        }
        public bool bNormalTab
        {
            get { return _bNormalTab; }
            set { Set(() => bNormalTab, ref _bNormalTab, value); }
        }
        public bool bIsVideoMode
        {
            get { return _bIsVideoMode; }
            set
            {
                // Side effects run only on a real change, so assigning the same value again
                // neither re-requests living info nor stops video.
                if (_bIsVideoMode != value)
                {
                    LogHelper.LogInfo($"VideoMode change, bIsOpenVideo:{bIsOpenVideo}, bIsVirtualImagePK{bIsVirtualImagePK}");
                    if (value)
                    {
                        // Turning video mode on resets the living-info attempt counter before
                        // asking for fresh info; turning it off stops video and drops the current
                        // begin-live notice.
                        _getBeginLivingInfoCount = 0;
                        GetLivingInfo(true);
                    }
                    else
                    {
                        StopVideo();
                        CurBeginLiveNotice = null;
                    }
                }
                // The backing field is set after the side effects, so handlers of the change
                // notification see the work above already started.
                Set(() => bIsVideoMode, ref _bIsVideoMode, value);
            }
        }
        public bool bIsVirtualImagePK
        {
            get { return _bIsVirtualImagePK; }
            set { Set(() => bIsVirtualImagePK, ref _bIsVirtualImagePK, value); }
        }
        public bool bIsOpenVideo//直播开关
        {
            get { return _bIsOpenVideo; }
            set { Set(() => bIsOpenVideo, ref _bIsOpenVideo, value); }
        }
        public bool bOfficialType
        {
            get { return _bOfficialType; }
            set { Set(() => bOfficialType, ref _bOfficialType, value); }
        }
        public StatItem PresenterStat
        {
            get { return _presenterStat; }
            set { Set(() => PresenterStat, ref _presenterStat, value); }
        }
        public StatItem BossStat
        {
            get { return _bossStat; }
            set { Set(() => BossStat, ref _bossStat, value); }
        }

        public StatItem ReceptionSeat
        {
            get { return _receptionSeat; }
            set { Set(() => ReceptionSeat, ref _receptionSeat, value); }
        }

        public StatItem GuardSeat
        {
            get { return _guardSeat; }
            set { Set(() => GuardSeat, ref _guardSeat, value); }
        }

        public StatItem HighGuardSeat
        {
            get { return _highguardSeat; }
            set { Set(() => HighGuardSeat, ref _highguardSeat, value); }
        }

        /* 0 - normal, 1 - boss, 2 - guard */
        public int iCurApplySeatType
        {
            get { return _iCurApplySeatType; }
            set { Set(() => iCurApplySeatType, ref _iCurApplySeatType, value); RaisePropertyChanged(() => ShowApplyList); }
        }

        public bool bIsRoomOwner
        {
            get { return _bIsRoomOwner; }
            set
            {
                Set(() => bIsRoomOwner, ref _bIsRoomOwner, value);
            }
        }

        public bool bMyMaster
        {
            get
            {
                return _bMyMaster;
            }
            set
            {
                _bMyMaster = value;
                // The setter writes the field directly with no notification of its own; the change
                // reaches bindings only through bHasMgrAction, which mirrors this value.
                bHasMgrAction = bMyMaster;
            }
        }
        public bool bHasMgrAction
        {
            get { return _bHasMgrAction; }
            set
            {
                // The guard skips duplicate assignments, so the combined flag below is recomputed
                // only when this flag actually flips; it is true when either this or
                // bHasReceptionMgr is true.
                if (value != _bHasMgrAction)
                {
                    Set(() => bHasMgrAction, ref _bHasMgrAction, value);
                    bHasMgrOrReception = value || bHasReceptionMgr;
                }
            }
        }
        public bool bHasMgrOrReception
        {
            get { return _bHasMgrOrReception; }
            set
            {
                if (value != _bHasMgrOrReception)
                {
                    Set(() => bHasMgrOrReception, ref _bHasMgrOrReception, value);
                }
            }
        }

        public bool bUserOpenMike
        {

            get { return _bUserOpenMike; }
            set { Set(() => bUserOpenMike, ref _bUserOpenMike, value); }
        }

        public bool bAnncounceOpen
        {
            get { return _bAnncounceOpen; }
            set { Set(() => bAnncounceOpen, ref _bAnncounceOpen, value); }
        }

        public string sAnnouncement
        {
            get { return _sAnnouncement; }
            set { Set(() => sAnnouncement, ref _sAnnouncement, value); }
        }
        public bool bIsToastVisible
        {
            get { return _bIsToastVisible; }
            set
            {
                Set(() => bIsToastVisible, ref _bIsToastVisible, value);

                // Every assignment of true stops and restarts the timer, so the hide countdown is
                // measured from the latest show rather than the first.
                if (_bIsToastVisible)
                {
                    if (m_toastTimer.Enabled)
                    {
                        m_toastTimer.Stop();
                    }
                    m_toastTimer.Start();
                }
            }
        }

        public string sToastMessage
        {
            get { return _sToastMessage; }
            set
            {
                Set(() => sToastMessage, ref _sToastMessage, value);
                //有值才显示
                if (!string.IsNullOrEmpty(_sToastMessage))
                {
                    bIsToastVisible = true;
                }
            }
        }

        //点歌台申请上麦权限
        public int iJukeBoxApplySeatPrivilege
        {
            get { return _iJukeBoxApplySeatPrivilege; }
            set { Set(() => iJukeBoxApplySeatPrivilege, ref _iJukeBoxApplySeatPrivilege, value); }
        }


        //是否能够测试麦克风音量
        public bool SupportTestVoice { get { return _supportTestVoice; } set { Set(() => SupportTestVoice, ref _supportTestVoice, value); } }

        //主播音量
        public int iVoiceVolume { get { return _iVoiceVolume; } set { Set(() => iVoiceVolume, ref _iVoiceVolume, value); } }

        //用户音量
        public int iMikeVolume { get { return _iMikeVolume; } set { Set(() => iMikeVolume, ref _iMikeVolume, value); } }

        /// <summary>
        /// 开启回音消除
        /// </summary>
        public bool bAEC { get { return _bAEC; } set { Set(() => bAEC, ref _bAEC, value); } }

        /// <summary>
        /// 开启降噪
        /// </summary>
        public bool bDenoise { get { return _bDenoise; } set { Set(() => bDenoise, ref _bDenoise, value); } }

        public bool bVideoEffectShield
        {
            get => _bVideoEffectShield;
            set
            {
                #region  视频特效过滤器功能 

                // Turning the shield on calls Reset, which stops the timer and hides any
                // background currently shown; Disco_SetBackground also refuses new backgrounds
                // while this is true.
                if (value)
                {
                    Reset();
                }

                #endregion

                Set(() => bVideoEffectShield, ref _bVideoEffectShield, value);
            }
        }

        private void ToastTimerElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Runs on the timer's thread; it only flips visibility, and the try/catch keeps
                // any exception from a property-change handler inside this handler.
                if (bIsToastVisible)
                {
                    bIsToastVisible = false;
                }
            }
            catch { }
        }

        //退出房间
        private void ResetRoomData()
        {
            try
            {
                // Identity and permission fields are cleared synchronously; bMyMaster = false also
                // drives bHasMgrAction and, through it, bHasMgrOrReception.
                iJukeBoxApplySeatPrivilege = 0;
                bMyMaster = false;
                m_lPid = 0;
                sRoomPassward = "";
                bIsRoomOwner = false;

                eRoomType = RoomType.TYPE_JYRoom;

                //清空麦位
                Helper.InvokeOnUIAsync(
                    () =>
                    {
                        try
                        {
                            foreach (StatItem item in vStatItems)
                            {
                                item.bIsHas = false;
                                item.sNick = "";
                                item.sSeatUrl = "";
                                item.lUid = 0;
                                item.iNobleLevel = 0;
                                item.iIconLevel = 0;
                                item.bACIntimacy = false;
                                item.NamePlateUrl = "";
                            }
                            PresenterStat = new StatItem();
                            BossStat = new StatItem();
                            ReceptionSeat = new StatItem();
                            GuardSeat = new StatItem();
                            HighGuardSeat = new StatItem();
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }

                    });

                // Taken under _rspLock because LoadPlayersList reads the same snapshot under that
                // lock; after this, a paring list load finds no seats and does nothing.
                lock (_rspLock)
                {
                    _lastRsp = null;
                }

                HidePayGuradWnd();
                HideSeatApplyWindow();

                // Both heartbeat timers are stopped and the error counter zeroed so a later room
                // entry starts its heartbeat bookkeeping from a clean state.
                if (m_applyHeartTimer.Enabled)
                {
                    m_applyHeartTimer.Stop();
                }

                if (m_seatHeartTimer.Enabled)
                {
                    m_seatHeartTimer.Stop();
                }
                iInSeatHeartbeatErrorTime = 0;
            }
            catch
            { }
        }

        //监听禁麦状态
        void RegistMuteGroup(string sGroup)
        {
            try
            {
                //先取消掉原有的
                UnRegistMuteGroup();
                if (!string.IsNullOrEmpty(sGroup))
                {
                    NetService.Instance.RegGlobalGroup(sGroup, true);

                    sMuteGroup = sGroup;

                    LogHelper.LogInfo($"RegJiayouMuteGroup {sGroup}");
                }
            }
            catch { }
        }
        //取消监听
        private void UnRegistMuteGroup()
        {
            try
            {
                // sMuteGroup is cleared after unregistering, so a second call returns early
                // instead of unregistering the same group again.
                if (string.IsNullOrEmpty(sMuteGroup))
                {
                    return;
                }

                NetService.Instance.RegGlobalGroup(sMuteGroup, false);

                LogHelper.LogInfo($"UnRegJiayouMuteGroup {sMuteGroup}");

                sMuteGroup = "";
            }
            catch { }
        }

        private void LoadLocalConfig()
        {
            try
            {
                //读取配置信息
                string filePath = Path.Combine(FXService.Instance.AppConfigPath, "Watch", "JiaoYouSetting.json");

                // A missing file returns early, but the finally block still marks the config as
                // loaded, which lets SaveLocalSetting create the file later.
                if (!File.Exists(filePath))
                {
                    return;
                }

                string text = "";

                using (StreamReader sr = new StreamReader(filePath))
                {
                    text = sr.ReadToEnd();
                }

                if (!string.IsNullOrEmpty(text))
                {
                    // The MD5 of the raw file text is kept so SaveLocalSetting can skip writing
                    // when the serialized settings have not changed.
                    sSettingMd5 = StringTools.GetStringMD5(ref text);
                }

                localSetting = JsonSerializer.Deserialize<LocalSetting>(text);

                iOldVoice = localSetting.OldVolume;
                iVoiceVolume = localSetting.LastVolume;
                iMikeVolume = localSetting.MikeVolume;
                bAEC = localSetting.EnableAEC;
                bDenoise = localSetting.EnableDenoise;
            }
            catch { }
            finally
            {
                // Set on every path, including a failed read or parse, because SaveLocalSetting
                // refuses to run until this flag is true.
                bLoadCfg = true;
            }
        }

        private void SaveLocalSetting()
        {
            try
            {
                // Guards against saving before the file has been read, so defaults could not
                // overwrite stored values.
                if (!bLoadCfg)
                {
                    return;
                }
                localSetting.OldVolume = iOldVoice;
                localSetting.LastVolume = iVoiceVolume;
                localSetting.MikeVolume = iMikeVolume;
                localSetting.EnableAEC = bAEC;
                localSetting.EnableDenoise = bDenoise;

                string text = JsonSerializer.Serialize(localSetting);
                string sMd5 = StringTools.GetStringMD5(ref text);

                // If the freshly serialized JSON hashes the same as the last loaded or saved text,
                // nothing is written; note that reformatted file text hashes differently from
                // serializer output, so the first save after loading a hand-edited file writes
                // even with equal values.
                if (sMd5 == sSettingMd5)
                {
                    return;
                }

                //保存到应用数据目录
                string folerPath = Path.Combine(FXService.Instance.AppConfigPath, "Watch");

                if (!Directory.Exists(folerPath))
                {
                    Directory.CreateDirectory(folerPath);
                }

                // File.CreateText truncates any existing file, and the hash is only updated after
                // a successful write so a failed write will be retried next time.
                using (StreamWriter sw = File.CreateText(Path.Combine(folerPath, "JiaoYouSetting.json")))
                {
                    sw.Write(text);
                    sw.Flush();
                }

                sSettingMd5 = sMd5;
            }
            catch { }
        }

        public bool ShowApplyList
        {
            get
            {
                // A zero or negative total hides the list regardless of tab; otherwise the count
                // for the current seat type decides, e.g. iCurApplySeatType = 1 with
                // iApplyBossCount = 0 hides it even when iApplyListCount is 5.
                if (iApplyListCount <= 0)
                {
                    return false;
                }

                switch (iCurApplySeatType)
                {
                    case 0: return (iApplyNormalCount > 0);
                    case 1: return (iApplyBossCount > 0);
                    case 2: return (iApplyGuardCount > 0);
                    // Type 3 maps to the high-guard count; any value outside 0 to 3 hides the
                    // list.
                    case 3: return (iApplyHighGuardCount > 0);
                    default: return false;
                }
            }
        }

        #region TV特效

        public bool ShowDiscoBackground
        {
            get => _showDiscoBackground;
            set
            {
                Set(() => ShowDiscoBackground, ref _showDiscoBackground, value);
            }
        }

        public string BackgroundPath
        {
            set
            {
                // Write-only: a non-empty path to an existing file becomes a frozen bitmap, and
                // anything else, including the empty string passed by Reset, clears the image.
                if (!string.IsNullOrEmpty(value) && File.Exists(value))
                {
                    var bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    bitmap.UriSource = new Uri(value);
                    // OnLoad reads the whole file during EndInit and releases it, so the file can
                    // be replaced or deleted while the image is displayed.
                    bitmap.CacheOption = BitmapCacheOption.OnLoad; //可更换文件
                    bitmap.EndInit();
                    // Freezing makes the bitmap usable from threads other than the one that
                    // created it, which matters because Reset can run from the timer's thread.
                    bitmap.Freeze();
                    BackGroundImage = bitmap;
                }
                else
                {
                    BackGroundImage = null;
                }
            }
        }



        public BitmapImage BackGroundImage
        {
            get => _backgroundImage;
            set
            {
                Set(() => BackGroundImage, ref _backgroundImage, value);
            }
        }

        private void Disco_RoomInit()
        {
            // Guarded so the Elapsed handler is attached only once; repeated calls would otherwise
            // make TimerElapsed run several times per tick.
            if (_discoInited)
            {
                return;
            }
            _discoInited = true;

            // The timer only polls once a second; the display length itself is Duration, checked
            // against the stopwatch in TimerElapsed.
            _timer.Interval = 1000;

            _timer.Elapsed += TimerElapsed;

            if (File.Exists("c:\\test_disco.test"))
            {
                // When that local file exists the display time is set to 30 * 1000 ms, i.e. 30
                // seconds.
                Duration = 30 * 1000;
            }
        }

        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {

            // Each 1000 ms tick compares the stopwatch to Duration; with Duration = 30000 a
            // background set at 0 ms is cleared on the first tick at or after 30000 ms, so it may
            // stay up to about one tick longer.
            if (_stopwatch.ElapsedMilliseconds < Duration)
                return;

            Reset();
        }

        public void Disco_SetBackground(string filepath)
        {

            // Requests are ignored outside a room (m_lPid not positive), for a null or missing
            // file, and while the video effect shield is on; each case only logs.
            if (m_lPid <= 0)
            {
                LogHelper.LogError("m_lPid < 0");
                return;
            }

            if (filepath == null)
            {
                LogHelper.LogError("filepath is null");
                return;
            }

            if (!File.Exists(filepath))
            {
                LogHelper.LogError($"filepath={filepath}, not exists");
                return;
            }

            if (bVideoEffectShield)
            {
                LogHelper.LogInfo("video effect filter is open");
                return;
            }

            // The lock serializes concurrent calls so the shown/not-shown check and the stopwatch
            // start or restart happen as one step.
            lock (_setLock)
            {
                try
                {
                    // If a background is already up, only the image is swapped and the stopwatch
                    // restarted, which extends the display to a full Duration from now; the timer
                    // is already running.
                    if (ShowDiscoBackground)
                    {
                        BackgroundPath = filepath;
                        LogHelper.LogInfo($"reset disco background, filepath={filepath}, stopwatch ElapsedMilliseconds = {_stopwatch.ElapsedMilliseconds}");
                        _stopwatch.Restart();
                    }
                    else
                    {
                        LogHelper.LogInfo($"set disco background, filepath={filepath}");
                        BackgroundPath = filepath;
                        ShowDiscoBackground = true;
                        // First display: the stopwatch is started from zero after Reset and the
                        // polling timer begins.
                        _stopwatch.Start();
                        _timer.Start();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            }
        }

        // 进入房间时调用
        private void Disco_EnterRoom()
        {
            Reset();
        }

        // 离开房间时调用
        private void Disco_LeaveRoom()
        {
            Reset();
        }

        private void Reset()
        {
            // Shared by room enter, room leave, the shield setter and the timer; it hides the
            // background and zeroes the stopwatch so the next Disco_SetBackground starts a fresh
            // period.
            if (_timer.Enabled)
            {
                _timer.Stop();
            }
            ShowDiscoBackground = false;
            BackgroundPath = string.Empty;
            _stopwatch.Stop();
            _stopwatch.Reset();
        }
        #endregion
        #region 点唱台
        /// <summary>
        /// Plain auto-property with no change notification; OrderParingNoticePushEvent reads it to
        /// decide whether to update the visible view or only the next one.
        /// </summary>
        public bool bParingWndShowing { get; set; } = false;
        public bool bConfigShowParingEntry
        {
            get { return _bConfigShowParingEntry; }
            set { Set(() => bConfigShowParingEntry, ref _bConfigShowParingEntry, value); }
        }
        public ParingView eParingViewMode
        {
            get { return _eParingViewMode; }
            set { Set(() => eParingViewMode, ref _eParingViewMode, value); }
        }
        public ObservableCollection<ParingListSeatItem> vParingPlayersList
        {
            get { return _vParingPlayersList; }
            set { Set(() => vParingPlayersList, ref _vParingPlayersList, value); }
        }
        public ParingListSeatItem SelectedPlayer
        {
            get { return _SelectedPlayer; }
            set { Set(() => SelectedPlayer, ref _SelectedPlayer, value); }
        }

        public AbilityInfo SelectedAbility
        {
            get { return _SelectedAbility; }
            set { Set(() => SelectedAbility, ref _SelectedAbility, value); }
        }

        public void ShowParingWindow(long selectedUid)
        {
            try
            {
                // The window is created lazily once and reused for later calls, each time shown
                // with the requested user id.
                if (ParingWnd == null)
                {
                    ParingWnd = new OrderParingWnd();
                }
                ParingWnd.ShowWnd(selectedUid);
            }
            catch { }
        }



        public string sBossName
        {
            get { return _sBossName; }
            set { Set(() => sBossName, ref _sBossName, value); }
        }
        public string sBossAvatar
        {
            get { return _sBossAvatar; }
            set { Set(() => sBossAvatar, ref _sBossAvatar, value); }
        }
        public string sPlayerName
        {
            get { return _sPlayerName; }
            set { Set(() => sPlayerName, ref _sPlayerName, value); }
        }
        public string sPlayerAvatar
        {
            get { return _sPlayerAvatar; }
            set { Set(() => sPlayerAvatar, ref _sPlayerAvatar, value); }
        }
        public string sParingAbility
        {
            get { return _sParingAbility; }
            set { Set(() => sParingAbility, ref _sParingAbility, value); }
        }
        public string sInvitationCount
        {
            get { return _sInvitationCount; }
            set { Set(() => sInvitationCount, ref _sInvitationCount, value); }
        }
        public string sParingTime
        {
            get { return _sParingTime; }
            set { Set(() => sParingTime, ref _sParingTime, value); }
        }
        private void InitOrderParingAction()
        {
            try
            {
                // Registers the notice handler under a fixed signal id together with a condition
                // that is true only while in a room (m_lPid > 0) and seated as MFSeat_RECEPTION.
                NetService.Instance.RegisterSignal(
                1060017,
                OrderParingNoticePushEvent,
                () => { return m_lPid > 0 && iMySeatType == ZENTERIX.MFSeatType.MFSeat_RECEPTION; });
            }
            catch { }

        }
        private void OrderParingNoticePushEvent(List<byte> bytes)
        {
            try
            {
                var resp = ByteToResp<ACSendPairingInvitationResultNotice>(bytes);
                if (resp == null)
                {
                    LogHelper.LogError("ACSendPairingInvitationResultNotice is null");
                    return;
                }

                LogHelper.LogInfo($"ACSendPairingInvitationResultNotice arrive, id={resp.sInvitationId}, status={resp.iStatus}, playerUid={resp.lMasterUid}, bossUid={resp.lCustomerUid}, message={resp.sMessage}, time={resp.lSendInvitationTime}");

                // Notices are ignored unless they carry a non-empty id equal to the invitation
                // this view model is tracking in sParingInvitationId.
                if (!string.IsNullOrEmpty(resp.sInvitationId) && sParingInvitationId == resp.sInvitationId)
                {

                    // Status 1 always sets the next view to Waiting and also shows Waiting now
                    // when the window is open on a view other than Paring.
                    if (resp.iStatus == 1)
                    {
                        if (bParingWndShowing && eParingViewMode != ParingView.Paring)
                        {
                            eParingViewMode = ParingView.Waiting;
                            ParingViewToShowNextTime = ParingView.Waiting;
                        }
                        else
                        {
                            ParingViewToShowNextTime = ParingView.Waiting;
                        }
                    }
                    else if (resp.iStatus == 2)
                    {
                        // Status 2 with the window open on a non-Paring view shows Success now and
                        // prepares Paring as the next view; otherwise Success is remembered for
                        // the next time the window opens.
                        if (bParingWndShowing && eParingViewMode != ParingView.Paring)
                        {
                            eParingViewMode = ParingView.Success;
                            ParingViewToShowNextTime = ParingView.Paring;
                        }
                        else
                        {
                            ParingViewToShowNextTime = ParingView.Success;
                        }
                    }
                    else if (resp.iStatus == 3)
                    {
                        // Status 3 works the same way with Rejected: shown now and Paring queued
                        // next if the window is open off the Paring view, else stored for next
                        // time; any other status changes no view but still refreshes the fields
                        // below.
                        if (bParingWndShowing && eParingViewMode != ParingView.Paring)
                        {
                            eParingViewMode = ParingView.Rejected;
                            ParingViewToShowNextTime = ParingView.Paring;
                        }
                        else
                        {
                            ParingViewToShowNextTime = ParingView.Rejected;
                        }
                    }
                    sBossName = resp.sCustomerNickName;
                    sBossAvatar = resp.sCustomerAvatarUrl;
                    sPlayerName = resp.sMasterNickName;
                    sPlayerAvatar = resp.sMasterAvatarUrl;
                    // Builds display strings, e.g. a card count of 3 becomes "x3", and skill "A"
                    // with order count 2 becomes "A x2" followed by sParingAbilityUnit.
                    sInvitationCount = "x" + resp.lInvitationCardNum.ToString();
                    sParingAbility = resp.sSkillName + " x" + resp.iOrderNum.ToString() + sParingAbilityUnit;
                    long t = resp.lSendInvitationTime;
                    // lSendInvitationTime is treated as seconds since the Unix epoch in UTC,
                    // converted to the local time zone and formatted as year-month-day
                    // hour:minute:second.
                    DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    DateTime dt = TimeZoneInfo.ConvertTime((start.AddSeconds(t)), TimeZoneInfo.Local);
                    sParingTime = dt.ToString("yyyy-MM-dd HH:mm:ss");

                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        public void LoadPlayersList(long selectedUid)
        {
            try
            {
                // Maps user id to a seat tag; the presenter is added first, so if the presenter
                // also appears in the seat list the presenter tag is kept because later duplicates
                // are skipped.
                Dictionary<long, string> dictSeatName = new Dictionary<long, string>();

                if (PresenterStat.bIsHas)
                {
                    dictSeatName.Add(PresenterStat.lUid, "主播");

                }
                ZENTERIX.LiveMeetingSyncNotice c = null;
                // Copies the reference under _rspLock, the same lock ResetRoomData uses to clear
                // it, and then works on the local copy outside the lock.
                lock (_rspLock)
                {
                    c = _lastRsp;
                }

                if (c != null && c.vSeats != null)
                {
                    foreach (var seat in c.vSeats)
                    {
                        // Only occupied seats (uid above zero) get a tag; the seat name is copied
                        // and has the characters "位" and "号" removed before use.
                        if (seat.lUid > 0)
                        {
                            string n = new string(seat.sName);
                            n = n.Replace("位", "");
                            n = n.Replace("号", "");
                            if (!dictSeatName.ContainsKey(seat.lUid))
                            {
                                dictSeatName.Add(seat.lUid, n);
                            }
                        }
                    }
                    // The abilities request is only sent when a seat snapshot with a seat list
                    // exists, so after ResetRoomData or before any snapshot arrives this method
                    // does nothing.
                    LoadPlayersAbilities(selectedUid, dictSeatName);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void LoadPlayersAbilities(long selectedUid, Dictionary<long, string> dictSeatName)
        {
            try
            {
                // The request carries the current user id and the presenter uid of the room; the
                // response arrives later through the OnCallRsp callback.
                ZENTERIX.MasterProfileInRoomReq req = new ZENTERIX.MasterProfileInRoomReq();
                req.tId = FXService.Instance.UserId();
                req.lPresenterUid = m_lPid;
                TafReq tafReq = new TafReq();
                tafReq.reqPack = MakeupPacket(req, "accompanyui", "getMasterProfileInRoom");
                tafReq.OnCallRsp += (obj) =>
                {
                    try
                    {
                        // A transport failure returns silently, while a non-zero service return
                        // code is logged before returning; in both cases the existing list is left
                        // untouched.
                        if (obj.iSuccess != 0)
                        {
                            return;
                        }
                        if (obj.retCode != 0)
                        {
                            LogHelper.LogError($"getMasterProfileInRoom error: {obj.retCode}");
                            return;
                        }

                        var resp = obj.rspPack.PacketToResp<ZENTERIX.MasterProfileInRoomRsp>();
                        if (resp != null)
                        {
                            // The list rebuild is posted to the UI thread because
                            // vParingPlayersList is a bound ObservableCollection; the dictionary
                            // built earlier is captured for tagging.
                            Helper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    // The list and selection are cleared before refilling, so the
                                    // result reflects only this response; players not found in the
                                    // seat dictionary get an empty tag.
                                    vParingPlayersList.Clear();
                                    SelectedPlayer = null;
                                    foreach (var item in resp.vMaster)
                                    {
                                        string sSeatName = "";
                                        if (dictSeatName.ContainsKey(item.tUserBase.lUid))
                                        {
                                            sSeatName = dictSeatName[item.tUserBase.lUid];
                                        }
                                        ParingListSeatItem listSeatItem = new ParingListSeatItem()
                                        {
                                            lUid = item.tUserBase.lUid,
                                            sName = item.tUserBase.sNickName,
                                            sAvatarUrl = item.tUserBase.sAvatarUrl,
                                            sTag = sSeatName,
                                            vAbilities = new ObservableCollection<AbilityInfo>(),
                                        };
                                        foreach (var i in item.vSkill)
                                        {
                                            try
                                            {
                                                listSeatItem.vAbilities.Add(new AbilityInfo()
                                                {
                                                    sAbilityLogoUrl = i.tBase.sIcon,
                                                    sAbilityName = i.tBase.sName,
                                                    iAbilityId = i.tBase.iId,
                                                    sUnit = string.IsNullOrEmpty(i.tBase.sUnit) ? "币/局" : "币/" + i.tBase.sUnit,
                                                    sAbilityUnit = string.IsNullOrEmpty(i.tBase.sUnit) ? "局" : i.tBase.sUnit,
                                                    sPrice = (i.tStat.iPrice / 100).ToString(),
                                                    sAbilityBio = i.tStat.sLevel
                                                });
                                            }
                                            catch { }
                                        }
                                        vParingPlayersList.Add(listSeatItem);
                                        // The player whose uid equals selectedUid becomes the
                                        // selection, with its first ability selected, or no
                                        // ability if it has none.
                                        if (listSeatItem.lUid == selectedUid)
                                        {
                                            SelectedPlayer = listSeatItem;
                                            SelectedAbility = listSeatItem.vAbilities.Count > 0 ? listSeatItem.vAbilities[0] : null;
                                        }
                                    }
                                    // When no player matches selectedUid, the first player in the
                                    // list is selected instead; an empty response leaves both
                                    // selections null.
                                    if (SelectedPlayer == null && vParingPlayersList.Count > 0)
                                    {
                                        SelectedPlayer = vParingPlayersList[0];
                                        SelectedAbility = SelectedPlayer.vAbilities.Count > 0 ? SelectedPlayer.vAbilities[0] : null;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogHelper.LogError(ex.Message);
                                }
                            });
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                };
                // Sent asynchronously; this method returns right away and the list is filled only
                // when the callback runs.
                NetService.Instance.Req(tafReq);
            }
            catch { }
        }

        #endregion
    }
}
