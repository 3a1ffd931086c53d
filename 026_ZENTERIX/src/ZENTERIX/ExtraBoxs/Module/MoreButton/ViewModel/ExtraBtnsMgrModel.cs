/*
 * Keeps one shared, weight-ordered list of extra entry buttons for a room view and decides when
 * the button bar is redrawn. Updates come from the message bus (OnBusRecvMsg), from a
 * configuration map (SetBusData) or from direct ShowExtraButton calls. Each path builds an
 * ExtraButtonsInfo for ShowExtraButtons, which adds or removes entries in vButtonListSave,
 * re-sorts the list when it changes and reports the shown box. Redraw is not done inline:
 * CheckCanShowButtons restarts a 600 ms timer, and its tick calls ShowAllExtraButtons on the UI
 * thread through the control set by SetMgrCtrl. The same instance also posts open requests for
 * applets, custom buttons and web pages, with the top window as owner.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Interop;
using System.Timers;

using BelvaTra;
using BelvaTra.UI;
using Zenterix.ExtraBoxs;
using Zenterix.ExtraBoxs.Module.MoreButton.UI;
using Wup;
using Wup.Jce;
using BelvaTra.MsgBus;
using VelreNex.WelriVo;
using static Zenterix.ExtraBoxs.Module.MoreButton.UI.EntranceButtonViewModel;
using Zenterix.ExtraBoxs.Module.MoreButton.ViewModel;
using Zenterix.ExtraBoxs.Module.MoreButton;
using VelreNex.Applet;
using VelreNex.SolvoVo;
namespace Zenterix.ExtraBoxs.Module.MoreButton.ViewModel
{
    /// <summary>
    /// Reached through the lazily created Instance. Creating it also subscribes it to the message
    /// bus, so the first read of Instance starts message handling.
    /// </summary>
    public class ExtraBtnsMgrModel : ViewModelBase
    {
        /// <summary>
        /// Lazy&lt;T&gt; built from a factory defaults to thread-safe execution, so the constructor
        /// and its bus registration run once even if Instance is first read from several threads.
        /// </summary>
        static Lazy<ExtraBtnsMgrModel> lazeVM = new Lazy<ExtraBtnsMgrModel>(() =>
        {
            return new ExtraBtnsMgrModel();
        });

        internal static ExtraBtnsMgrModel Instance
        {
            get
            {
                return lazeVM.Value;
            }
        }

        /// <summary>
        /// Used by SetBusData and OnSetMiniProgramButtonsHot. It is separate from _mgrCtrl, which
        /// the timer tick uses, so both must be assigned for every path to reach a control.
        /// </summary>
        public ExtraBtnsMgrCtrl MgrCtrl { get; set; }
        /// <summary>
        /// Popup holding the overflow button list. OnSetMiniProgramButtonsHot walks it after the
        /// main list, so it must be set before hot-state messages arrive.
        /// </summary>
        public ExtraBtnsMorePopUpWnd MorePopupWnd { get; set; }
        /// <summary>
        /// Debounce timer for redrawing the bar. AutoReset keeps its default of true, so once
        /// started it fires every 600 ms until StopTimer is called.
        /// </summary>
        private System.Timers.Timer ShowTimeoutTimer;
        /// <summary>
        /// Bus endpoint registered in InitMsgBus; its InvokeBusRecv delegate routes incoming
        /// messages to OnBusRecvMsg.
        /// </summary>
        internal MsgBusImpl BusImpl { get; set; } = new MsgBusImpl();

        /// <summary>
        /// Holds the last mini-program update passed to OnUpdateMiniProgramButtons, whether it came
        /// from the bus or from SetBusData.
        /// </summary>
        private AppletButtonUpdate lastAppParam = null;
        /// <summary>
        /// Lets LoadActivityCtrls fill the registry only once. A second fill would throw, because
        /// Dictionary.Add rejects the repeated keys.
        /// </summary>
        private bool bHasLoadActivity = false;

        private int _oldToolBarWidth = 0;
        private bool _bBtnMoreHover = false;
        private bool _bMoreBtnWinHover = false;
        private bool _bMoreBtnWinFocus = false;
        public ExtraBtnsMgrCtrl _mgrCtrl;
        private bool _isPushExtraPropPanelBtn;

        public ObservableCollection<ExtraBtnsData> vButtonListShow { get; set; } = new ObservableCollection<ExtraBtnsData>();
        /// <summary>
        /// Holds the buttons that are currently active, ordered by weight descending and then id
        /// ascending after each change. Entries are matched by type plus dictionary key, not by
        /// reference.
        /// </summary>
        public List<ExtraBtnsData> vButtonListSave { get; set; } = new List<ExtraBtnsData>();
        /// <summary>
        /// Registry of the single-button types that GetExtraBtnsData accepts, keyed by the
        /// ExtraBtnsType value and holding each type's default weight. It stays empty until
        /// LoadActivityCtrls runs.
        /// </summary>
        private Dictionary<int, ActivityElementData> _dictActivityModule = new Dictionary<int, ActivityElementData>();
        /// <summary>
        /// Entrance view models for mini-program buttons, keyed by applet uuid. The first model
        /// created for a uuid is reused for all later updates.
        /// </summary>
        public Dictionary<string, EntranceButtonViewModel> _dictEntranceButton = new Dictionary<string, EntranceButtonViewModel>();
        /// <summary>
        /// Entrance view models for custom buttons, keyed by their integer id. Entries are only
        /// added, and reused the same way as mini-program models.
        /// </summary>
        public Dictionary<int, EntranceButtonViewModel> _dictDiyButtons = new Dictionary<int, EntranceButtonViewModel>();

        public static int kCanShowedBtnMaxCount = 4;
        /// <summary>
        /// Copied from the static default when the singleton is built, so changing
        /// kCanShowedBtnMaxCount afterwards leaves this instance value unchanged.
        /// </summary>
        private int _canShowedBtnMaxCount = kCanShowedBtnMaxCount;
        /// <summary>
        /// Applet launching starts enabled. EnterWatch messages turn it off, bus AppletButtonUpdate
        /// messages turn it back on, and ShowApplet posts nothing while it is false.
        /// </summary>
        private bool _bIsCanRunApplet = true;
        public int canShowedBtnMaxCount
        {
            get
            {
                return _canShowedBtnMaxCount;
            }
            set
            {
                Set("canShowedBtnMaxCount", ref _canShowedBtnMaxCount, value);
            }
        }
        public int oldToolBarWidth
        {
            get
            {
                return _oldToolBarWidth;
            }
            set
            {
                Set("oldToolBarWidth", ref _oldToolBarWidth, value);
            }
        }
        public bool bBtnMoreHover
        {
            get
            {
                return _bBtnMoreHover;
            }
            set
            {
                Set("bBtnMoreHover", ref _bBtnMoreHover, value);
            }
        }
        public bool bMoreBtnWinHover
        {
            get
            {
                return _bMoreBtnWinHover;
            }
            set
            {
                Set("bMoreBtnWinHover", ref _bMoreBtnWinHover, value);
            }
        }
        public bool bMoreBtnWinFocus
        {
            get
            {
                return _bMoreBtnWinFocus;
            }
            set
            {
                Set("bMoreBtnWinFocus", ref _bMoreBtnWinFocus, value);
            }
        }
        public bool bIsCanRunApplet
        {
            get
            {
                return _bIsCanRunApplet;
            }
            set
            {
                Set("bIsCanRunApplet", ref _bIsCanRunApplet, value);
            }
        }

        /// <summary>
        /// Room identity filled by HandleBeginLiving on entering a room and reset to 0 on leaving.
        /// Every show report is sent with these values.
        /// </summary>
        public long lRoomPid { get; set; }
        public long lRoomId { get; set; }
        public int iRoomGameId { get; set; }

        /// <summary>
        /// Sets the control that the timer tick redraws; until this is called, the tick does
        /// nothing.
        /// </summary>
        public void SetMgrCtrl(ExtraBtnsMgrCtrl mgrCtrl)
        {
            _mgrCtrl = mgrCtrl;
        }


        /// <summary>
        /// The 600 ms interval and the tick handler are set before bus registration, so the timer
        /// is ready before any bus message can start it.
        /// </summary>
        internal ExtraBtnsMgrModel()
        {
            if (ShowTimeoutTimer == null)
            {
                ShowTimeoutTimer = new System.Timers.Timer();
            }
            ShowTimeoutTimer.Interval = 600;
            ShowTimeoutTimer.Elapsed += OnShowTimeoutTimer;
            InitMsgBus();
        }

        /// <summary>
        /// Stops the repeating timer; a later CheckCanShowButtons call starts it again.
        /// </summary>
        public void StopTimer()
        {
            if (ShowTimeoutTimer != null)
            {
                ShowTimeoutTimer.Stop();
            }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the redraw is queued to
        /// the UI thread.
        /// </summary>
        private void OnShowTimeoutTimer(Object source, ElapsedEventArgs e)
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    if (_mgrCtrl != null)
                    {
                        _mgrCtrl.ShowAllExtraButtons();
                    }
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Stopping before starting resets the countdown, so a burst of changes gives one tick 600
        /// ms after the last change. For example, calls at 0, 300 and 500 ms give the first tick at
        /// 1100 ms.
        /// </summary>
        private void StartShowTimeoutTimer()
        {
            try
            {
                if (ShowTimeoutTimer == null)
                {
                    return;
                }
                if (ShowTimeoutTimer.Enabled)
                {
                    ShowTimeoutTimer.Stop();
                }
                ShowTimeoutTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        //订阅消息
        private void InitMsgBus()
        {
            // The receive delegate is set before Register, so the endpoint has a handler from the
            // moment it is on the bus.
            BusImpl.InvokeBusRecv = OnBusRecvMsg;

            MsgService.Register(BusImpl);
        }
        /// <summary>
        /// Dispatches by comparing uri with the full type name of each message class. Payloads are
        /// decoded on the bus thread and the button work is queued to the UI thread. A null decode
        /// result drops the message.
        /// </summary>
        private void OnBusRecvMsg(string uri, List<byte> data, IMsgBus sender = null, bool bcross = false, Dictionary<string, object> objMap = null)
        {
            try
            {
                if (uri == typeof(AppletButtonUpdate).ToString())
                {
                    AppletButtonUpdate buttonUpdate = WupHelper.ByteToResp<AppletButtonUpdate>(data.ToArray());
                    if (buttonUpdate == null)
                    {
                        return;
                    }
                    Helper.InvokeOnUIAsync(() =>
                    {
                        OnUpdateMiniProgramButtons(buttonUpdate);
                        // Runs after the list update on the UI thread, so applets become
                        // launchable again only once the new buttons are in place.
                        bIsCanRunApplet = true;
                    });
                }
                else if (uri == typeof(AppletButtonHotState).ToString())
                {
                    AppletButtonHotState buttonUpdate = WupHelper.ByteToResp<AppletButtonHotState>(data.ToArray());
                    if (buttonUpdate == null)
                    {
                        return;
                    }

                    Helper.InvokeOnUIAsync(() =>
                    {
                        OnSetMiniProgramButtonsHot(buttonUpdate);
                    });
                }
                else if (uri == typeof(ExtraDiyButtonsUpdate).ToString())
                {
                    ExtraDiyButtonsUpdate buttonUpdate = WupHelper.ByteToResp<ExtraDiyButtonsUpdate>(data.ToArray());
                    if (buttonUpdate == null)
                    {
                        return;
                    }

                    Helper.InvokeOnUIAsync(() =>
                    {
                        OnUpdateExtraDiyButtons(buttonUpdate);
                    });
                }
                else if (uri == typeof(ShowExtraBoxNotice).ToString())
                {
                    ShowExtraBoxNotice shake = WupHelper.ByteToResp<ShowExtraBoxNotice>(data.ToArray());
                    if (shake == null)
                    {
                        return;
                    }
                    // Only notices whose box type is 5 are acted on; they are forwarded as button
                    // type 8 with the notice's visibility and name, and other types are ignored.
                    if (shake.ExtraBoxType == 5)
                    {
                        Helper.InvokeOnUIAsync(() =>
                        {
                            ShowExtraButton(8, shake.ShouldShow, shake.ExtraName);
                        });
                    }
                }
                else if (uri == typeof(EnterWatch).ToString())
                {
                    EnterWatch beginWatch = WupHelper.ByteToResp<EnterWatch>(data.ToArray());
                    // Disables applet launching at once, on the bus thread. In this class only the
                    // next bus AppletButtonUpdate turns it back on.
                    bIsCanRunApplet = false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Handles one key per call: the checks form an else-if chain, so if cfg holds both
        /// BeginLiving and a button update, only BeginLiving is processed. The values are already
        /// JCE structs, so JceToResp is used instead of byte decoding.
        /// </summary>
        internal void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                if (cfg.ContainsKey(typeof(BeginLiving).ToString()))
                {
                    Wup.Jce.JceStruct jceStruct = cfg[typeof(BeginLiving).ToString()] as JceStruct;
                    BeginLiving living = WupHelper.JceToResp<BeginLiving>(jceStruct);
                    // Treasure-box entries are dropped and the room ids are set before the welfare
                    // module and the panel reset see the new room.
                    HandleBeginLiving(living);

                    //派发BeginLiving
                    Module.Welfare.WelfareManager.Instance.OnBeginLivingToWelfareModule(living);

                    // Uses the MgrCtrl property rather than _mgrCtrl, so that property must be
                    // assigned for the reset to run.
                    Helper.InvokeOnUIAsync(() =>
                    {
                        //更新运营按钮的权重
                        MgrCtrl.ResetExtraPanel();
                    });
                }
                else if (cfg.ContainsKey(typeof(AppletButtonUpdate).ToString()))
                {
                    //优先处理按钮数据
                    Wup.Jce.JceStruct jceStruct = cfg[typeof(AppletButtonUpdate).ToString()] as JceStruct;
                    AppletButtonUpdate cmd = WupHelper.JceToResp<AppletButtonUpdate>(jceStruct);
                    if (cmd != null)
                    {
                        Helper.InvokeOnUIAsync(() =>
                        {
                            // Unlike the bus path, this one does not set bIsCanRunApplet back to
                            // true.
                            OnUpdateMiniProgramButtons(cmd, false);
                        });
                    }
                }
                else if (cfg.ContainsKey(typeof(ExtraDiyButtonsUpdate).ToString()))
                {
                    //优先处理按钮数据
                    Wup.Jce.JceStruct jceStruct = cfg[typeof(ExtraDiyButtonsUpdate).ToString()] as JceStruct;
                    ExtraDiyButtonsUpdate cmd = WupHelper.JceToResp<ExtraDiyButtonsUpdate>(jceStruct);
                    if (cmd != null)
                    {
                        Helper.InvokeOnUIAsync(() =>
                        {
                            OnUpdateExtraDiyButtons(cmd);
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        #region 激活埋点入口
        /// <summary>
        /// With a positive weight, the button takes that weight, the given id and dictionary type
        /// 1, which keys it by its own type. With the default weight of -1 or with 0,
        /// GetExtraBtnsData later falls back to the registered weight for the type.
        /// </summary>
        public void ShowExtraButton(int iType, bool bShow, string name, int weight = -1, int id = 134217727)
        {
            try
            {
                ExtraButtonsInfo info = new ExtraButtonsInfo();
                info.extraBtnsType = (ExtraBtnsType)iType;
                info.activityData.bShow = bShow;
                info.activityData.sEnterName = name;
                if (weight > 0)
                {
                    info.activityData.weight = weight;
                    info.activityData.id = id;
                    info.activityData.iDictType = 1;
                }
                // Anchor-recommend buttons bypass the list: only the revenue bar flag changes, and
                // a report is sent only when the button is shown.
                if (iType == (int)ExtraBtnsType.KExtraAnchorRecommend)
                {
                    Module.RevenueBar.RevenueBarVM.Instance.bShowAnchorRecommend = bShow;
                    if (bShow)
                    {
                        ExtraBoxReportManager.Instance.ReportShowExtraBoxHandle(
                        info, lRoomPid, lRoomId, iRoomGameId);
                    }
                }
                else
                {
                    ShowExtraButtons(info);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        #endregion

        #region 激活埋点入口
        /// <summary>
        /// Handles two shapes of command. Ranking and mini-program commands carry a list, and each
        /// item becomes an ExtraBtnsData. Every other type is one button built by GetExtraBtnsData,
        /// and an unregistered type is dropped without a report. The redraw timer is restarted
        /// either way, and the report is sent for every command that passes the null checks.
        /// </summary>
        public void ShowExtraButtons(ExtraButtonsInfo cmd)
        {
            try
            {
                if (cmd != null)
                {
                    bool bChanged = false;
                    if (cmd.extraBtnsType == ExtraBtnsType.kExtraRanking || cmd.extraBtnsType == ExtraBtnsType.kExtraMiniPrograms)
                    {
                        for (int i = 0; i < cmd.ExtraBtnsDataList.Count; i++)
                        {
                            DIYExtraBtnsData data = cmd.ExtraBtnsDataList[i];
                            ExtraBtnsData btnData = new ExtraBtnsData();
                            btnData.ExtraBtnsType = cmd.extraBtnsType;
                            btnData.weight = data.weight;
                            btnData.id = data.id;
                            btnData.iDictType = data.iDictType;
                            // The dictionary type picks the key that identifies the button: 1 uses
                            // the command type itself, 2 the string id, and 3 the integer id from
                            // the item. FindActivityButtonExist compares all of these fields.
                            if (data.iDictType == 1)
                            {
                                btnData.iDictIntID = (int)cmd.extraBtnsType;
                            }
                            else if (data.iDictType == 2)
                            {
                                btnData.sDictStringID = data.sDictStringID;

                            }
                            else if (data.iDictType == 3)
                            {
                                btnData.iDictIntID = data.iDictIntID;
                            }
                            UpdateExtraButtonList(ref btnData, ref bChanged, data.bShow);
                        }

                    }
                    else
                    {
                        ExtraBtnsData btnData = GetExtraBtnsData(cmd);
                        if (btnData == null)
                        {
                            return;
                        }

                        UpdateExtraButtonList(ref btnData, ref bChanged, cmd.activityData.bShow);

                    }
                    // With no change, the order is still valid, so only the redraw timer is
                    // restarted.
                    if (!bChanged)
                    {
                        CheckCanShowButtons();
                    }
                    else
                    {
                        // Sorts by copying the entries out and re-adding them to the same list
                        // instance, so holders of vButtonListSave keep seeing it. For example,
                        // (weight 10, id 3), (20, 1), (10, 2) becomes (20, 1), (10, 2), (10, 3).
                        ObservableCollection<ExtraBtnsData> listData = new ObservableCollection<ExtraBtnsData>();
                        foreach (ExtraBtnsData data in vButtonListSave)
                        {
                            listData.Add(data);
                        }
                        vButtonListSave.Clear();
                        IEnumerable<ExtraBtnsData> query = listData.OrderByDescending(data => data.weight).ThenBy(data => data.id);
                        foreach (ExtraBtnsData data in query)
                        {
                            vButtonListSave.Add(data);
                        }

                        CheckCanShowButtons();
                    }

                    // Reported even when nothing changed, so a repeated show of the same button
                    // reports again.
                    ExtraBoxReportManager.Instance.ReportShowExtraBoxHandle(
                        cmd, lRoomPid, lRoomId, iRoomGameId);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }
        #endregion

        /// <summary>
        /// Returns null for any type not in _dictActivityModule, so before LoadActivityCtrls runs,
        /// every single-button type is ignored. A positive weight in the command wins and brings
        /// its id along; otherwise the registry weight is used and id keeps its default.
        /// </summary>
        private ExtraBtnsData GetExtraBtnsData(ExtraButtonsInfo cmd)
        {
            ExtraBtnsData btnData = null;
            if (cmd.extraBtnsType == ExtraBtnsType.kExtraJiaoYouReceptionCtrl)
            {
                string strLog = "kExtraJiaoYouReceptionCtrl start";
                if (cmd.activityData != null)
                {
                    strLog += String.Format(", cmd.activityData.bShow={0}", cmd.activityData.bShow);
                }
                LogHelper.LogInfo(strLog);
            }

            int iType = (int)cmd.extraBtnsType;
            if (_dictActivityModule.ContainsKey(iType))
            {
                btnData = new ExtraBtnsData();
                btnData.iDictType = cmd.activityData.iDictType;
                btnData.iDictIntID = (int)cmd.extraBtnsType;
                btnData.ExtraBtnsType = cmd.extraBtnsType;
                if (cmd.activityData.weight > 0)
                {
                    btnData.weight = cmd.activityData.weight;
                    btnData.id = cmd.activityData.id;
                }
                else
                {
                    btnData.weight = (int)_dictActivityModule[iType]._weight;
                }
            }
            return btnData;
        }

        /// <summary>
        /// Adds only when showing an entry that is not yet present, and removes only when hiding
        /// one that is. Showing an existing entry again keeps its stored weight, hiding an absent
        /// one does nothing, and in both cases bChanged keeps its previous value.
        /// </summary>
        private void UpdateExtraButtonList(ref ExtraBtnsData btnData, ref bool bChanged, bool bShow)
        {
            try
            {
                int iIndex = FindActivityButtonExist(btnData);
                if (bShow && iIndex == -1)
                {
                    //新加
                    vButtonListSave.Add(btnData);
                    bChanged = true;
                }
                else if (!bShow && iIndex >= 0)
                {
                    vButtonListSave.RemoveAt(iIndex);
                    bChanged = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Linear scan that returns the first index whose type, dictionary type, integer id and
        /// string id all match, or -1; null entries are skipped. Strings compare by value, so two
        /// null string ids match for integer-keyed buttons.
        /// </summary>
        private int FindActivityButtonExist(ExtraBtnsData btnData)
        {
            try
            {
                for (int i = 0; i < vButtonListSave.Count; i++)
                {
                    ExtraBtnsData vbData = vButtonListSave[i];
                    if (vbData == null)
                    {
                        continue;
                    }
                    if (btnData.ExtraBtnsType == vbData.ExtraBtnsType)
                    {
                        if (btnData.iDictType == vbData.iDictType
                            && btnData.iDictIntID == vbData.iDictIntID
                            && btnData.sDictStringID == vbData.sDictStringID)
                        {
                            return i;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return -1;
        }

        /// <summary>
        /// Redraw is always deferred through the debounce timer instead of being done here.
        /// </summary>
        internal void CheckCanShowButtons()
        {
            StartShowTimeoutTimer();
        }

        /// <summary>
        /// Registers six single-button types with default weights. Some share a weight (treasure
        /// box with system message box, and reserve panel with reception control), and tied entries
        /// are then ordered by id.
        /// </summary>
        public void LoadActivityCtrls()
        {
            try
            {
                if (!bHasLoadActivity)
                {
                    bHasLoadActivity = true;
                    ActivityElementData data1 = new ActivityElementData();
                    data1._weight = ExtraBtnsWeight.kExtraBtnsWeightGambleView;
                    _dictActivityModule.Add((int)ExtraBtnsType.kExtraGamble, data1);

                    ActivityElementData data2 = new ActivityElementData();
                    data2._weight = ExtraBtnsWeight.kExtraBtnsWeightTreasureBox;
                    _dictActivityModule.Add((int)ExtraBtnsType.kExtraTreasureBox, data2);

                    ActivityElementData data3 = new ActivityElementData();
                    data3._weight = ExtraBtnsWeight.kExtraBtnsWeightTreasureBox;
                    _dictActivityModule.Add((int)ExtraBtnsType.kExtraSysMessageBox, data3);

                    ActivityElementData data4 = new ActivityElementData();
                    data4._weight = ExtraBtnsWeight.kExtraBtnsWeightAccompanyOrder;
                    _dictActivityModule.Add((int)ExtraBtnsType.kExtraReservePanelCtrl, data4);

                    ActivityElementData data5 = new ActivityElementData();
                    data5._weight = ExtraBtnsWeight.kExtraBtnsWeightAccompanyOrder;
                    _dictActivityModule.Add((int)ExtraBtnsType.kExtraJiaoYouReceptionCtrl, data5);

                    ActivityElementData data6 = new ActivityElementData();
                    data6._weight = ExtraBtnsWeight.kExtraBtnsWeightTVView;
                    _dictActivityModule.Add((int)ExtraBtnsType.kExtraTVView, data6);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        #region 进入离开房间
        /// <summary>
        /// Treasure-box buttons are removed both on entering and on leaving a room. The filtered
        /// copy replaces vButtonListSave, so references taken to the old list no longer see later
        /// updates.
        /// </summary>
        public void HandleBeginLiving(BeginLiving beglive)
        {

            if (beglive == null)
            {
                return;
            }

            bool bEnter = beglive.bEnter;
            lock (vButtonListSave)
            {
                List<ExtraBtnsData> vSave = new List<ExtraBtnsData>();
                foreach (var it in vButtonListSave)
                {
                    if (it._ExtraBtnsType != ExtraBtnsType.kExtraTreasureBox)
                    {
                        vSave.Add(it);
                    }
                }
                vButtonListSave = vSave;
            }

            // Entering stores the room ids used by later reports. Leaving resets them to 0 and
            // clears the items held by the report manager.
            if (bEnter)
            {
                try
                {
                    lRoomPid = beglive.lPid;
                    lRoomId = beglive.iRoomId;
                    iRoomGameId = beglive.iGameId;
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            }
            else
            {
                lRoomPid = 0;
                lRoomId = 0;
                iRoomGameId = 0;
                ExtraBoxReportManager.Instance.ClearBoxReportItem();
            }
        }
        #endregion

        #region 运营按钮
        public bool IsPushExtraPropPanelBtn //推送运营按钮
        {
            get
            {
                return _isPushExtraPropPanelBtn;
            }
            set
            {
                Set("IsPushExtraPropPanelBtn", ref _isPushExtraPropPanelBtn, value);
            }
        }

        /// <summary>
        /// All custom buttons share the ranking type and are keyed by dictionary type 3 with their
        /// own id, so each id maps to one list entry. Ids missing from an update stay in the list;
        /// only items with bShow false are removed.
        /// </summary>
        public void OnUpdateExtraDiyButtons(ExtraDiyButtonsUpdate param)
        {
            try
            {
                ExtraButtonsInfo cmd = new ExtraButtonsInfo();
                cmd.extraBtnsType = ExtraBtnsType.kExtraRanking;
                foreach (ExtraDiyButtonsItem item in param.vButtonList)
                {
                    EntranceButtonViewModel btnItem = null;
                    // A view model is created the first time an id is seen and reused afterwards,
                    // so later changes to that item's fields do not rebuild its model here.
                    if (_dictDiyButtons.ContainsKey(item.id))
                    {
                        btnItem = _dictDiyButtons[item.id];
                    }
                    else
                    {
                        btnItem = new EntranceButtonViewModel(item);
                        _dictDiyButtons[item.id] = btnItem;
                    }
                    cmd.ExtraBtnsDataList.Add(new DIYExtraBtnsData()
                    { weight = item.weight, bShow = item.bShow, sEnterName = item.sName, id = item.id, iDictType = 3, iDictIntID = item.id });
                }

                ShowExtraButtons(cmd);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        #endregion


        /// <summary>
        /// Mini-program buttons are keyed by uuid with dictionary type 2 and carry no id, so equal
        /// weights keep their relative order after sorting. As with custom buttons, uuids absent
        /// from the update stay in the list.
        /// </summary>
        public void OnUpdateMiniProgramButtons(AppletButtonUpdate param, bool bPreHandle = false)
        {
            try
            {
                lastAppParam = param;

                ExtraButtonsInfo cmd = new ExtraButtonsInfo();
                cmd.extraBtnsType = ExtraBtnsType.kExtraMiniPrograms;


                Dictionary<string, bool> dictButtons = new Dictionary<string, bool>();

                foreach (AppletButtonItem item in param.vButtonList)
                {
                    EntranceButtonViewModel btnItem = null;
                    if (_dictEntranceButton.ContainsKey(item.sUuid))
                    {
                        btnItem = _dictEntranceButton[item.sUuid];

                    }
                    else
                    {
                        btnItem = new EntranceButtonViewModel(item);
                        _dictEntranceButton[item.sUuid] = btnItem;
                    }

                    cmd.ExtraBtnsDataList.Add(new DIYExtraBtnsData()
                    { bShow = item.bShow, sEnterName = item.sName, weight = item.iWeight, iDictType = 2, sDictStringID = item.sUuid });
                    String strDebug = string.Format("sName:{0}, sUuid:{1}, bShow:{2}, iWeight:{3}", item.sName, item.sUuid, item.bShow, item.iWeight);
                    LogHelper.LogInfo(strDebug);
                }

                ShowExtraButtons(cmd);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Depth-first, pre-order search: each child is tested before its descendants, and the
        /// first match in that order is returned, or null if there is none.
        /// </summary>
        public static T FindVisualChild<T>(DependencyObject obj)
            where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is T)
                {
                    return (T)child;
                }
                T childOfChild = FindVisualChild<T>(child);
                if (childOfChild != null)
                {
                    return childOfChild;
                }
            }

            return null;
        }

        /// <summary>
        /// Lazily yields every match in depth-first pre-order, including matches nested inside
        /// other matches. Nothing is walked until enumeration starts.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject obj)
            where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is T)
                {
                    yield return (T)child;
                }
                foreach (T childOfChild in FindVisualChildren<T>(child))
                {
                    yield return childOfChild;
                }
            }
        }

        /// <summary>
        /// Searches the main button list and then the popup list. In each, the first
        /// ItemsPresenter's first visual child is taken as the items panel, and every
        /// ContentPresenter under it is paired with its bound ExtraBtnsData. Every mini-program
        /// EntranceButton found in either list is switched to its hot state.
        /// </summary>
        public void OnSetMiniProgramButtonsHot(AppletButtonHotState param)
        {
            try
            {
                ItemsPresenter findBtn = Zenterix.ExtraBoxs.Module.MoreButton.ViewModel.ExtraBtnsMgrModel.FindVisualChild<ItemsPresenter>(MgrCtrl.ButtonListCtrl);
                if (findBtn != null)
                {
                    // Only the first visual child is tried, so if any other element sits between
                    // the presenter and the panel, itemsHost is null and that list is skipped.
                    System.Windows.Controls.Panel itemsHost = VisualTreeHelper.GetChild(findBtn, 0) as System.Windows.Controls.Panel;
                    if (itemsHost != null)
                    {
                        foreach (var item in Zenterix.ExtraBoxs.Module.MoreButton.ViewModel.ExtraBtnsMgrModel.FindVisualChildren<ContentPresenter>(itemsHost))
                        {
                            var extraBtnsData = item.Content as ExtraBtnsData;
                            EntranceButton btn = Zenterix.ExtraBoxs.Module.MoreButton.ViewModel.ExtraBtnsMgrModel.FindVisualChild<EntranceButton>(item);
                            if (btn != null && extraBtnsData.ExtraBtnsType == ExtraBtnsType.kExtraMiniPrograms)
                            {
                                btn.SetHotState();
                            }
                        }
                    }
                }


                // If MorePopupWnd is unset, the exception is caught and logged after the main list
                // has already been handled.
                ItemsPresenter findBtn1 = Zenterix.ExtraBoxs.Module.MoreButton.ViewModel.ExtraBtnsMgrModel.FindVisualChild<ItemsPresenter>(MorePopupWnd.MoreButtnListCtrl);
                if (findBtn1 != null)
                {
                    System.Windows.Controls.Panel itemsHost = VisualTreeHelper.GetChild(findBtn1, 0) as System.Windows.Controls.Panel;
                    if (itemsHost != null)
                    {
                        foreach (var item in Zenterix.ExtraBoxs.Module.MoreButton.ViewModel.ExtraBtnsMgrModel.FindVisualChildren<ContentPresenter>(itemsHost))
                        {
                            var extraBtnsData = item.Content as ExtraBtnsData;
                            EntranceButton btn = Zenterix.ExtraBoxs.Module.MoreButton.ViewModel.ExtraBtnsMgrModel.FindVisualChild<EntranceButton>(item);
                            if (btn != null && extraBtnsData.ExtraBtnsType == ExtraBtnsType.kExtraMiniPrograms)
                            {
                                btn.SetHotState();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }

        /// <summary>
        /// Posts only while applet launching is enabled. The request goes across processes and
        /// carries the top window's handle as owner, or IntPtr.Zero when there is no top window.
        /// </summary>
        public void ShowApplet(string uuid)
        {
            try
            {
                if (bIsCanRunApplet)
                {
                    OpenApplet oStruct = new OpenApplet()
                    {
                        extUuid = uuid,
                        ownerWindow = IntPtr.Zero
                    };
                    Window topWnd = FXService.Instance.GetTopWnd();
                    if (topWnd != null)
                    {
                        WindowInteropHelper wih = new WindowInteropHelper(topWnd);
                        oStruct.ownerWindow = wih.Handle;
                    }
                    MsgService.PostMsg(oStruct, BelvaTra.MsgBus.MsgBusCrossMode.kCrossProcess, null, null);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        //新增加运营按钮跳转
        public void ShowExtraDiyButton(int iDiyID)
        {
            // Unlike ShowApplet, this request is not gated by bIsCanRunApplet and is posted
            // cross-thread within the process.
            try
            {
                // OpenExtraDiyButton
                OpenExtraDiyButton oStruct = new OpenExtraDiyButton()
                {
                    iDiyId = iDiyID,
                    ownerWindow = IntPtr.Zero
                };
                Window topWnd = FXService.Instance.GetTopWnd();
                if (topWnd != null)
                {
                    WindowInteropHelper wih = new WindowInteropHelper(topWnd);
                    oStruct.ownerWindow = wih.Handle;
                }
                MsgService.PostMsg(oStruct, BelvaTra.MsgBus.MsgBusCrossMode.kCrossThread, null, null);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }

        public void ShowAppletRenraVelWeb(string cfgJson, string url)
        {
            // The request is built on the UI thread because reading the top window and its handle
            // touches WPF objects. The token flag is always set and the message goes across
            // processes.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    OpenRenraVelWeb oStruct = new OpenRenraVelWeb()
                    {
                        sH5ResourceJson = cfgJson,
                        sUrl = url,
                        bUseToken = true,
                        ownerWindow = IntPtr.Zero
                    };

                    Window topWnd = FXService.Instance.GetTopWnd();
                    if (topWnd != null)
                    {
                        WindowInteropHelper wih = new WindowInteropHelper(topWnd);
                        oStruct.ownerWindow = wih.Handle;
                    }
                    MsgService.PostMsg(oStruct, BelvaTra.MsgBus.MsgBusCrossMode.kCrossProcess, null, null);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }

        /// <summary>
        /// 打开接单结果统计页
        /// </summary>
        public void ShowReceptionResultWnd()
        {
            // Posts an empty request cross-thread within this process, with no owner window
            // attached.
            MsgService.PostMsg(new toShowReceptionResultWindow(), BelvaTra.MsgBus.MsgBusCrossMode.kCrossThread, null, null);
        }
    }

}
