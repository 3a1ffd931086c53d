/*
 * Keeps the fan-badge state of the chat view in one lazily created singleton view model. Entering
 * a room resets state and asks for the room's badge item. That reply, when logged in, asks for the
 * user's badge list, whose handler chains the guardian, trial-badge and super-fan-day checks. The
 * trial reply moves the staged _vAllFansBadgeList into the bound CurFansBadgeList on the UI
 * thread. Pushed notices registered in the constructor patch these same models, compared against
 * m_lCurPid and CurBadgeInfo. CreateElement must run before any popup loads, and one-second timers
 * drive the discount and score-multiplier countdowns.
 */
extern alias teamplay;
extern alias order;
extern alias recharge;

using ZENTERIX;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.NobleAgent;
using BelvaTra.UI.Controls.VirtualizingWrapPanel;
using VelreNex.WelriVo;
using Zenterix.ChatView.Model;
using Zenterix.ChatView.Module.Chat;
using Zenterix.ChatView.Module.FansBadgeEx.UI;
using Zenterix.ChatView.Module.Speak;
using BelvaTra.Scheduler;
using BelvaTra.UI;
using BelvaTra.Login;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Timers;
using Wup;
using Wup.Jce;
using BeginPropList = teamplay::VelreNex.WelriVo.BeginPropList;
using PropItem = teamplay::VelreNex.WelriVo.PropItem;
using SendGift = order::VelreNex.WelriVo.SendGift;
using GuardPresenterInfo = recharge::ZENTERIX.GuardPresenterInfo;
using Zenterix.ChatView.ViewModel;
namespace Zenterix.ChatView.Module.FansBadgeEx.ViewModel;

public class FansBadgeVMEx : ViewModelBase
{
    /// <summary>
    /// Staging list that response handlers append to. IncreaseFansBadgeItems copies and then clears
    /// it, so afterwards it holds only items added since the last flush. ChangeBadgeWearingStatus
    /// and ChangeCurBadgeListInfo search it only when a badge is not found in CurFansBadgeList.
    /// </summary>
    private readonly List<BadgeInfoModel> _vAllFansBadgeList = new();
    /// <summary>
    /// Bound list whose slot instances are reused. HandleSwitchBadgeInfo copies values into the
    /// existing slots instead of replacing them. Code in this class only adds slots and never
    /// removes them; surplus slots are overwritten with blank values.
    /// </summary>
    private ObservableCollection<BadgeInfoModel> _curFansBadgeList = new();
    public ObservableCollection<BadgeInfoModel> CurFansBadgeList
    {
        get => _curFansBadgeList;
        set => Set(ref _curFansBadgeList, value);
    }

    /// <summary>
    /// Called from the finally of OnQueryBadgeInfoListAction, so the regular badges are already
    /// staged and bHaveCurrentAnchorBadge is decided when the trial reply arrives. If building the
    /// request throws, the exception is only logged; the callback then never runs, and nothing is
    /// flushed to the bound list this round.
    /// </summary>
    private void QueryTrialFansInfo()
    {
        try
        {
            var req = new TrialFansBadgeInfoListReq
            {
                tUserId = FXService.Instance.UserId()
            };
            var reqTaf = new TafReq
            {
                reqPack = WupHelper.MakeupPacket(req, "revenueui", "getTrialFansBadgeInfoList"),
                OnCallRsp = OnQueryTrialFansBadgeInfoList
            };
            NetService.Instance.Req(reqTaf);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// The finally block runs even after the early returns for a failed or empty reply. Regular
    /// badges staged by OnQueryBadgeInfoListAction therefore still reach the bound list when the
    /// user has no trial badges.
    /// </summary>
    private void OnQueryTrialFansBadgeInfoList(TafRsp obj)
    {
        try
        {
            if (obj.iSuccess != (int)TafCallRet.eCallSucc || obj.rspPack == null)
            {
                LogHelper.LogError($"obj.iSuccess == {obj.iSuccess} or obj.rspPack == null:{obj.rspPack == null}");
                return;
            }

            var rsp = WupHelper.PacketToResp<TrialFansBadgeInfoListRsp>(obj.rspPack);

            if (rsp == null || rsp.vInfo == null || rsp.vInfo.Count == 0)
            {
                LogHelper.LogError("rsp == null or rsp.vInfo == null or rsp.vInfo.Count=0");
                return;
            }


            // Trace: m_lCurPid = 100, vInfo ids {100, 200}, lUsingTrialBadgeId = 100, user without
            // the room's regular badge. Badge 100 becomes CurBadgeInfo, is marked in use, is
            // staged, and sets bZeroFansBadge. Badge 200 is staged but disabled.
            foreach (var trialInfo in rsp.vInfo)
            {
                var newBadgeItemModel = GetBadgeInfoByTrialFans(trialInfo);
                if (trialInfo.tCompactInfo.lBadgeId == m_lCurPid)//当前房间是粉丝牌
                {
                    // Only the current room's trial badge can become the worn badge here; a worn
                    // trial badge from another room is not selected.
                    if (rsp.lUsingTrialBadgeId == trialInfo.tCompactInfo.lBadgeId)
                    {
                        ChangeCurBadgeInfo(newBadgeItemModel);
                        newBadgeItemModel.bFansBadgeIsUsing = true;
                    }

                    // When the user already owns this room's regular badge, the trial badge for
                    // the same id is not staged, so the list never shows two entries for one
                    // presenter. It still counts for bZeroFansBadge below.
                    if (!bHaveCurrentAnchorBadge)
                    {
                        _vAllFansBadgeList.Add(newBadgeItemModel);
                    }

                    bZeroFansBadge = true;
                }
                else
                {
                    // Trial badges from other rooms are listed but marked disabled.
                    newBadgeItemModel.bIsEnable = false;
                    _vAllFansBadgeList.Add(newBadgeItemModel);
                }
            }

            LogHelper.LogInfo($"trial badge count:{rsp.vInfo.Count}");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
        finally
        {
            // Must run before IncreaseFansBadgeItems, because that call clears _vAllFansBadgeList.
            // The count here still includes both the regular and the trial badges.
            bHaveFansBadge = _vAllFansBadgeList?.Count > 0;
            LogHelper.LogInfo($"bHaveFansBadge={bHaveFansBadge}, _vAllFansBadgeList.Count={_vAllFansBadgeList?.Count}");
            IncreaseFansBadgeItems();
        }
    }
    /// <summary>
    /// 向业务拉取粉丝牌信息
    /// </summary>
    public void ReqFansBadgeInfoListAsync()
    {
        try
        {
            if (!FXService.Instance.bLogined)
            {
                return;
            }

            BadgeInfoListReq req = new()
            {
                tUserId = FXService.Instance.UserId()
            };

            TafReq reqTaf = new()
            {
                reqPack = WupHelper.MakeupPacket(req, "liveui", "queryBadgeInfoList"),
                OnCallRsp = OnQueryBadgeInfoListAction
            };

            NetService.Instance.Req(reqTaf);

            LogHelper.LogInfo($"Req Is Sended: Uid={req.tUserId.lUid},");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// 查询粉丝徽章返回信息处理
    /// </summary>
    /// <param name="obj"></param>
    private void OnQueryBadgeInfoListAction(TafRsp obj)
    {
        try
        {
            if (obj.iSuccess != (int)TafCallRet.eCallSucc || obj.rspPack == null)
            {
                LogHelper.LogError($"obj.iSuccess == {obj.iSuccess} or obj.rspPack == null:{obj.rspPack == null}");
                return;
            }

            var rsp = WupHelper.PacketToResp<BadgeInfoListRsp>(obj.rspPack);

            if (rsp == null || rsp.vBadgeInfo == null || rsp.vBadgeInfo.Count == 0)
            {
                LogHelper.LogError("rsp == null or rsp.vBadgeInfo == null or rsp.vBadgeInfo.Count=0");
                return;
            }

            // These collect super-fan data only from the current room's regular badge. They decide
            // HasRoomSuperFansBadge and feed the log line; other badges' super-fan data is ignored
            // here.
            var iSFFlag = 0;
            long lSFExpiredTS = 0;
            long lSFAnnualTS = 0;
            foreach (var info in rsp.vBadgeInfo)
            {
                var badgeItemModel = GetBadgeItemModel(info);

                // A badge id is compared directly with the room's presenter id to decide whether
                // it belongs to this room. Super-fan type entries are excluded, so only a normal
                // badge for this room marks ownership, switches the entry button to FansGroup and
                // fills AnchorBadgeInfo.
                if (badgeItemModel.iBadgeType != (int)EmFanBadgeType.Badge_Type_SuperFan && info.lBadgeId == m_lCurPid)
                {
                    bHaveCurrentAnchorBadge = true;
                    EnterBtnStatus = EnterFansStatus.FansGroup;
                    InsertAnchorFansBadgeInfo(info);

                    if (info.tSuperFansInfo != null && info.tSuperFansInfo.iSFFlag > 0)
                    {
                        lSFExpiredTS = info.tSuperFansInfo.lSFExpiredTS;
                        lSFAnnualTS = info.tSuperFansInfo.lSFAnnualTS;

                        iSFFlag = info.tSuperFansInfo.iSFFlag;
                    }
                }

                // The worn badge is chosen by the server's lUsingBadgeId, whichever room it
                // belongs to. If no badge matches, CurBadgeInfo keeps the blank model set by
                // Cleanup on room entry.
                if (rsp.lUsingBadgeId == badgeItemModel.lBadgeId)
                {
                    badgeItemModel.bFansBadgeIsUsing = true;
                    ChangeCurBadgeInfo(badgeItemModel);
                }

                // Every regular badge is staged, including the room's own and super-fan entries,
                // and in server order.
                _vAllFansBadgeList.Add(badgeItemModel);
            }

            // bHaveCurrentAnchorBadge was reset by Cleanup on room entry, so at this point it
            // reflects only this reply and any pushed notice that arrived meanwhile.
            bNeedShowDiscountInfo = !bHaveCurrentAnchorBadge;//未拥有当前房间主播粉丝牌时，显示优惠的粉丝牌信息
            HasRoomSuperFansBadge = iSFFlag > 0;
            LogHelper.LogInfo($"badge count:{rsp.vBadgeInfo.Count}, sfflag type:{iSFFlag}, SFExpired time:{lSFExpiredTS}, AnnualSFExpired time:{lSFAnnualTS}");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
        finally
        {
            // Order matters. The guardian reply reads HasRoomSuperFansBadge, set just above, to
            // pick the fallback identity. The trial query must follow the regular badges and
            // flushes the staged list. The super-fan-day check reads FansSupportList, filled by
            // the room-badge reply that started this chain.
            GetOneUserGuardian(); //请求后才知道自己是不是huya守护
            QueryTrialFansInfo();
            CheckShowSuperFansDayWnd();
        }
    }

    /// <summary>
    /// Appends one trailing placeholder (shown, bottom tips), copies the staged items and clears
    /// the staging list synchronously. It then reconciles the bound list on the UI thread. Items
    /// that handlers stage after the clear wait for the next call.
    /// </summary>
    public void IncreaseFansBadgeItems()
    {
        try
        {
            if (_vAllFansBadgeList == null) return;

            var addItem = new BadgeInfoModel
            {
                bShowFansbadgeItem = true,
                bBottomTips = true
            };

            _vAllFansBadgeList.Add(addItem);
            // The copy is what the UI-thread closure uses, so clearing the staging list on the
            // next line cannot empty it before the closure runs.
            var vAddItem = _vAllFansBadgeList.ToList();
            _vAllFansBadgeList.Clear();

            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    //需要增加的排行榜item项数
                    if (CurFansBadgeList != null)
                    {
                        // Trace, current 2 and new 4: two blank slots are added, then slots 0..3
                        // receive the new values. Trace, current 5 and new 3: slots 0..2 receive
                        // the new values and slots 3..4 are overwritten with a blank model. The
                        // collection keeps its size either way.
                        var iCurItemCount = CurFansBadgeList.Count;
                        var iNewItemCount = vAddItem.Count;

                        //首次增加排行榜列表
                        if (iCurItemCount == 0)
                        {
                            for (var i = 0; i < iNewItemCount; i++)
                            {
                                // The first fill creates slots of its own and copies into them, so
                                // the bound list never holds the staged model instances
                                // themselves.
                                var curNewItem = new BadgeInfoModel();
                                CurFansBadgeList.Add(curNewItem);
                                // Every incoming item, placeholder included, is forced visible
                                // before the copy. Only slots filled from blank models take the
                                // default value of a new BadgeInfoModel for this flag.
                                // AddNewFansBadge2List later looks for those slots.
                                vAddItem[i].bShowFansbadgeItem = true;
                                HandleSwitchBadgeInfo(CurFansBadgeList[i], vAddItem[i]);
                            }
                        }
                        else
                        {
                            //两个数组条目不一样后，需要新增一些节点
                            if (iNewItemCount > iCurItemCount)
                            {
                                var iAddCount = iNewItemCount - iCurItemCount;
                                for (var j = 0; j < iAddCount; j++)
                                {
                                    var curNewItem = new BadgeInfoModel();
                                    CurFansBadgeList.Add(curNewItem);
                                }
                            }

                            int i;
                            for (i = 0; i < iNewItemCount; i++)
                            {
                                vAddItem[i].bShowFansbadgeItem = true;
                                HandleSwitchBadgeInfo(CurFansBadgeList[i], vAddItem[i]);
                            }

                            // The count is re-read because slots may have been appended above. The
                            // loop then continues from the first index past the new data.
                            iCurItemCount = CurFansBadgeList.Count;
                            var tmpItem = new BadgeInfoModel();
                            for (; i < iCurItemCount; i++)
                            {
                                // Reusing one blank source clears stale badge values from surplus
                                // slots without removing the slots.
                                HandleSwitchBadgeInfo(CurFansBadgeList[i], tmpItem);
                            }
                        }

                        vAddItem.Clear();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Host control for all popups. The Load methods add each popup control to a named panel of
    /// this host. If the host is still null at that moment, the popup is created and cached but
    /// never attached, and later loads reuse the unattached instance. CreateElement must therefore
    /// run first.
    /// </summary>
    public FansChatUserControl FansWndParent;
    /// <summary>
    /// Creates the host once and adds it to the first non-null grid given. Later calls, even with
    /// another grid, change nothing, and a null grid is ignored.
    /// </summary>
    public void CreateElement(Grid parent = null)
    {
        if (parent == null)
        {
            return;
        }

        if (FansWndParent == null)
        {
            FansWndParent = new();
            parent.Children.Add(FansWndParent);
        }
    }
    /// <summary>
    /// Only clears the visibility flags. The popup controls stay cached and attached, and the next
    /// Load call reuses them.
    /// </summary>
    private void CloseFansWnd()
    {
        ShowNewFansBadgeWnd = false;
        ShowNewTrialFansBadge = false;
        ShowFansBadgeUpgrade = false;
        ShowSuperFansDayWindow = false;
    }

    private GetNewFansBadgeEx _newFansBadgeWndEx = null;
    private bool _showNewFansBadgeWnd = false;
    public bool ShowNewFansBadgeWnd
    {
        get => _showNewFansBadgeWnd;
        set => Set(ref _showNewFansBadgeWnd, value);
    }

    public bool ShowWearingNewFansBadgeBtn
    {
        get => _showWearingNewFansBadgeBtn;
        set => Set(ref _showWearingNewFansBadgeBtn, value);
    }
    private bool _showWearingNewFansBadgeBtn = false;

    public BadgeInfoModel NewBadgeInfo
    {
        get => _newBadgeInfo;
        set => Set(ref _newBadgeInfo, value);
    }

    private BadgeInfoModel _newBadgeInfo = new();

    /// <summary>
    /// Reuse path: the control exists, so only the flags change on the calling thread, and the wear
    /// button is shown. Creation path: the control is built on the UI thread. Both paths hide the
    /// trial-badge popup, so the two badge popups never show together.
    /// </summary>
    public void LoadNewFansBadgeWndEx()
    {
        if (_newFansBadgeWndEx != null)
        {
            ShowNewTrialFansBadge = false;
            ShowWearingNewFansBadgeBtn = true;
            ShowNewFansBadgeWnd = true;
            return;
        }

        Helper.InvokeOnUIAsync(() =>
        {
            try
            {
                if (_newFansBadgeWndEx == null)
                {
                    _newFansBadgeWndEx = new GetNewFansBadgeEx();
                    FansWndParent?.GetNewFansBadge?.Children.Add(_newFansBadgeWndEx);
                }

                ShowNewTrialFansBadge = false;
                ShowNewFansBadgeWnd = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        });
    }

    private UI.GetNewTrialFansBadgeEx _newTrialFansBadgeEx = null;
    private bool _showNewTrialFansBadge = false;
    public bool ShowNewTrialFansBadge
    {
        get => _showNewTrialFansBadge;
        set => Set(ref _showNewTrialFansBadge, value);
    }

    /// <summary>
    /// Hint mode for the trial popup. OnCallTrialFansBadgeScoreChangedNotice sets 1 for a newly
    /// gained trial badge and 2 for a level-up.
    /// </summary>
    private int _trialFansHintState = 1;
    public int TrialFansHintState
    {
        get => _trialFansHintState;
        set => Set(ref _trialFansHintState, value);
    }

    BadgeInfoModel _trialFansNoticeBadge = new();
    public BadgeInfoModel TrialFansNoticeBadge
    {
        get => _trialFansNoticeBadge;
        set => Set(ref _trialFansNoticeBadge, value);
    }

    /// <summary>
    /// Same lazy pattern as LoadNewFansBadgeWndEx. Only the first call builds and attaches the
    /// control on the UI thread; later calls just raise the flag.
    /// </summary>
    public void LoadNewTrialFansBadgeWndEx()
    {
        if (_newTrialFansBadgeEx != null)
        {
            ShowNewTrialFansBadge = true;
            return;
        }
        Helper.InvokeOnUIAsync(() =>
        {
            try
            {
                if (_newTrialFansBadgeEx == null)
                {
                    _newTrialFansBadgeEx = new UI.GetNewTrialFansBadgeEx();
                    FansWndParent?.GetNewTrialFansBadge?.Children.Add(_newTrialFansBadgeEx);
                }

                ShowNewTrialFansBadge = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        });
    }

    /// <summary>
    /// A new command object is built on each get. A notice badge with id 0 is never worn, but the
    /// popup closes in every case.
    /// </summary>
    public DelegateCommand WearTrialFansBadgeCmd => new DelegateCommand(p =>
        {
            if (TrialFansNoticeBadge.lBadgeId != 0)
            {
                ChangeFansBadgeToWear(TrialFansNoticeBadge);
                EnterBtnStatus = EnterFansStatus.FansBadge;
            }
            ShowNewTrialFansBadge = false;
        });

    private FansBadgeUpgrade _fansBadgeUpgradeWnd = null;
    private bool _showFansBadgeUpgrade = false;
    /// <summary>
    /// Backs LastBadgeLevel, which holds the level before an upgrade, for the upgrade popup.
    /// </summary>
    private int _lastBadgeLevel = 0;
    /// <summary>
    /// Created once by InitBadgeUpgradeTimer, and its interval is fixed at that moment. Example: if
    /// the first upgrade creates it with 5 s, a later upgrade asking for 3 s still hides after 5 s.
    /// </summary>
    private System.Timers.Timer _timerBadgeUpgrade;

    /// <summary>
    /// Showing restarts the countdown (Stop then Start resets the elapsed time), and hiding stops
    /// it. The timer's Elapsed handler sets this property to false, which also stops the timer, so
    /// the popup hides once per show. Before the timer exists only the flag changes, and nothing
    /// hides the popup.
    /// </summary>
    public bool ShowFansBadgeUpgrade
    {
        get => _showFansBadgeUpgrade;
        set
        {
            Set(ref _showFansBadgeUpgrade, value);
            if (_timerBadgeUpgrade != null)
            {
                if (value)
                {
                    if (_timerBadgeUpgrade.Enabled)
                    {
                        _timerBadgeUpgrade.Stop();
                    }

                    _timerBadgeUpgrade.Start();
                }
                else
                {
                    _timerBadgeUpgrade.Stop();
                }
            }
        }
    }

    public int LastBadgeLevel
    {
        get => _lastBadgeLevel;
        set => Set(ref _lastBadgeLevel, value);
    }
    BadgeInfoModel _upgradeBadgeModel = new();
    public BadgeInfoModel UpgradeBadgeModel
    {
        get => _upgradeBadgeModel;
        set => Set(ref _upgradeBadgeModel, value);
    }
    private BitmapImage _upgradeWndBmpImage = null;
    public BitmapImage UpgradeWndBmpImage
    {
        get => _upgradeWndBmpImage;
        set => Set(ref _upgradeWndBmpImage, value);
    }

    /// <summary>
    /// Text color for the upgrade popup. HandleFansBadgeLevelUpPopUp switches between two values
    /// depending on whether the new level is 14 or more.
    /// </summary>
    private string _upgradeTxtColor = "#FF6380";
    public string UpgradeTxtColor
    {
        get => _upgradeTxtColor;
        set => Set(ref _upgradeTxtColor, value);
    }

    /// <summary>
    /// Fallback upgrade images, where index 0 is used below level 14 and index 1 from level 14.
    /// HandleFansBadgeLevelUpPopUp uses them only when the remote image fails to load and the array
    /// has exactly two entries.
    /// </summary>
    private static BitmapImage[] _defaultUpgradeWndBmpImg = null;
    private void InitFansUpgradeImages()
    {
        try
        {
            _defaultUpgradeWndBmpImg = new[] { new BitmapImage(new Uri("pack://application:,,,/Zenterix.ChatView;Component/Resources/FansBadgeEx/IconFansUpgradeLowLevel.png")),
                                            new BitmapImage(new Uri("pack://application:,,,/Zenterix.ChatView;Component/Resources/FansBadgeEx/IconFansUpgradeHighLevel.png"))};
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Converts seconds to milliseconds, for example 3 to 3000. Elapsed fires on a thread-pool
    /// thread, so the property change it raises comes from that thread.
    /// </summary>
    private void InitBadgeUpgradeTimer(long tmpInterval)
    {
        if (_timerBadgeUpgrade == null)
        {
            _timerBadgeUpgrade = new System.Timers.Timer();
            _timerBadgeUpgrade.Interval = tmpInterval * 1000; // milliseconds
            _timerBadgeUpgrade.Elapsed += (s, args) =>
            {
                ShowFansBadgeUpgrade = false;
            };
        }
    }

    /// <summary>
    /// Setting ShowFansBadgeUpgrade to true (re)starts the hide timer, so InitBadgeUpgradeTimer
    /// must have run first, as HandleFansBadgeLevelUpPopUp does. Without it the popup never hides
    /// on its own. Reuse refreshes the existing control through InitFansBadgeUpgrade instead of
    /// building a new one.
    /// </summary>
    public void LoadFansBadgeUpgrade()
    {
        Helper.InvokeOnUIAsync(() =>
        {
            try
            {
                if (_fansBadgeUpgradeWnd != null)
                {
                    _fansBadgeUpgradeWnd.InitFansBadgeUpgrade();
                }
                else
                {
                    _fansBadgeUpgradeWnd = new FansBadgeUpgrade();
                    FansWndParent?.FansBadgeUpgrade?.Children.Add(_fansBadgeUpgradeWnd);
                }
                ShowFansBadgeUpgrade = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        });
    }

    private SuperFansDayEx _superFansDayWindow = null;
    private bool _showSuperFansDayWindow = false;

    public bool ShowSuperFansDayWindow
    {
        get => _showSuperFansDayWindow;
        set => Set(ref _showSuperFansDayWindow, value);
    }

    private string _roomPresenterAvatar = "";
    public string RoomPresenterAvatar
    {
        get => _roomPresenterAvatar;
        set => Set(ref _roomPresenterAvatar, value);
    }

    /// <summary>
    /// Keyed by date text "yyyyMMdd", then by presenter uid, to the user uids already shown the
    /// super-fan-day tip. CheckShowSuperFansDayWnd drops every other day's key, so only today's
    /// entry remains. The constructor ensures it is non-null.
    /// </summary>
    public Dictionary<string, Dictionary<long, List<long>>> DictSuperFansDayTips { get; set; }
    /// <summary>
    /// Set from the badge list reply and from score notices for the current room. The guardian
    /// reply reads it to choose super-fan identity when the user is not a guard.
    /// </summary>
    public bool HasRoomSuperFansBadge = false;
    /// <summary>
    /// Limits the super-fan-day check to one decision per room entry; Cleanup resets it.
    /// </summary>
    private bool _hasShowSuperFansDayWnd = false;

    /// <summary>
    /// Same reuse-or-create pattern as the other popups: an existing control is re-initialised and
    /// reshown, otherwise it is built and attached once.
    /// </summary>
    public void LoadSuperFansDayTips()
    {
        Helper.InvokeOnUIAsync(() =>
        {
            try
            {
                if (_superFansDayWindow != null)
                {
                    _superFansDayWindow.InitSuperFansDayWnd();
                }
                else
                {
                    _superFansDayWindow = new SuperFansDayEx();
                    FansWndParent?.SuperFansDayCtrl?.Children.Add(_superFansDayWindow);
                }

                ShowSuperFansDayWindow = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        });
    }

    /// <summary>
    /// Trace, presenter 100: user 7 sees the tip, and {100:[7]} is recorded for today. User 8 in
    /// the same room that day also sees it, and 8 is appended. User 7 again sees nothing. The
    /// once-per-entry flag is set only when the room runs a super-fan day, so an earlier call made
    /// before FansSupportList arrived does not block a later one.
    /// </summary>
    private void CheckShowSuperFansDayWnd()
    {
        try
        {
            // Returns outside a room (presenter id 0) and after the decision was already made for
            // this entry.
            if (_hasShowSuperFansDayWnd || m_lCurPid == 0)
            {
                return;
            }

            var presenterUid = m_lCurPid;
            var userUid = FXService.Instance.UserId().lUid;

            if (FansSupportList is { tSuperFansConfig: { } } && FansSupportList.tSuperFansConfig.iIsSFDay > 0)
            {
                var today = DateTime.Now.ToString("yyyyMMdd");

                // A new day wipes every older day's record, so the dictionary never grows past one
                // date.
                if (!DictSuperFansDayTips.ContainsKey(today))
                {
                    DictSuperFansDayTips.Clear();
                    DictSuperFansDayTips.Add(today, new Dictionary<long, List<long>>());
                }

                var dictPresenter2UserUids = DictSuperFansDayTips[today];
                if (!dictPresenter2UserUids.ContainsKey(presenterUid) ||
                    !dictPresenter2UserUids[presenterUid].Contains(userUid))
                {
                    LoadSuperFansDayTips();

                    if (!dictPresenter2UserUids.ContainsKey(presenterUid))
                    {
                        var lstUserUids = new List<long>();
                        lstUserUids.Add(userUid);
                        DictSuperFansDayTips[today].Add(presenterUid, lstUserUids);
                    }
                    else
                    {
                        DictSuperFansDayTips[today][presenterUid].Add(userUid);
                    }
                }

                // Set even when the tip was skipped because this user already saw it today.
                _hasShowSuperFansDayWnd = true;
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Text shown last time. ToastShow compares against it to decide whether to extend the 3 s
    /// display.
    /// </summary>
    private string _lastToastText = "";
    private string _toastText = "";
    private System.Timers.Timer _toastTimer = new System.Timers.Timer(3000);
    private bool _toastShow = false;

    /// <summary>
    /// The ToastText setter calls this before storing the new text in _lastToastText, so the
    /// comparison is with the previous text. Same text, for example "A" again while "A" is showing:
    /// a running timer is left alone and the display is not extended. New text: the timer restarts
    /// for a full 3 s.
    /// </summary>
    public bool ToastShow
    {
        get => _toastShow;
        set
        {
            Set(ref _toastShow, value);
            if (value)
            {
                if (_lastToastText == ToastText)
                {
                    if (_toastTimer?.Enabled == false)
                    {
                        _toastTimer?.Start();
                    }
                }
                else
                {
                    if (_toastTimer?.Enabled ?? false)
                    {
                        _toastTimer?.Stop();
                    }
                    _toastTimer?.Start();
                }
            }
            else
            {
                _toastTimer?.Stop();
            }
        }
    }

    /// <summary>
    /// Order matters. Null or empty text hides the toast and stops the timer, and _lastToastText is
    /// updated only after ToastShow has compared against it.
    /// </summary>
    public string ToastText
    {
        get => _toastText;
        set
        {
            Set(ref _toastText, value);
            ToastShow = !string.IsNullOrEmpty(value);
            _lastToastText = value;
        }
    }

    /// <summary>
    /// The Elapsed handler clears the text, which sets ToastShow to false and stops the timer, so
    /// each toast hides once. Each call adds another subscription.
    /// </summary>
    public void InitToastTimer()
    {
        if (_toastTimer == null)
        {
            _toastTimer = new System.Timers.Timer(3000);
        }

        _toastTimer.Elapsed += (s, args) =>
        {
            ToastText = "";
        };
    }

    /// <summary>
    /// Layout and scrolling settings for the virtualizing wrap panel that shows the badge list. The
    /// cache holds one page of items.
    /// </summary>
    private VirtualizationCacheLengthUnit _cacheUnit = VirtualizationCacheLengthUnit.Page;
    private VirtualizationCacheLength _cacheLength = new(1);

    public VirtualizationCacheLengthUnit CacheUnit
    {
        get => _cacheUnit;
        set => Set(ref _cacheUnit, value);
    }

    public VirtualizationCacheLength CacheLength
    {
        get => _cacheLength;
        set => Set(ref _cacheLength, value);
    }

    private ScrollUnit _scrollUnit;

    public ScrollUnit ScrollUnit
    {
        get => _scrollUnit;
        set => Set(ref _scrollUnit, value);
    }

    private ScrollBarVisibility _horizontalScrollBarVisibility = ScrollBarVisibility.Auto;

    public ScrollBarVisibility HorizontalScrollBarVisibility
    {
        get => _horizontalScrollBarVisibility;
        set => Set(ref _horizontalScrollBarVisibility, value);
    }

    private ScrollBarVisibility _verticalScrollBarVisibility = ScrollBarVisibility.Auto;

    public ScrollBarVisibility VerticalScrollBarVisibility
    {
        get => _verticalScrollBarVisibility;
        set => Set(ref _verticalScrollBarVisibility, value);
    }

    private Orientation _orientation = Orientation.Vertical;

    public Orientation Orientation
    {
        get => _orientation;
        set => Set(ref _orientation, value);
    }

    private SpacingMode _spacingMode = SpacingMode.Uniform;

    public SpacingMode SpacingMode
    {
        get => _spacingMode;
        set => Set(ref _spacingMode, value);
    }

    private bool _stretchItems = true;

    public bool StretchItems
    {
        get => _stretchItems;
        set => Set(ref _stretchItems, value);
    }

    private double _scrollLineDelta = 16;

    public double ScrollLineDelta
    {
        get => _scrollLineDelta;
        set => Set(ref _scrollLineDelta, value);
    }

    private double _mouseWheelDelta = 48;

    public double MouseWheelDelta
    {
        get => _mouseWheelDelta;
        set => Set(ref _mouseWheelDelta, value);
    }

    private int _scrollLineDeltaItem = 1;

    public int ScrollLineDeltaItem
    {
        get => _scrollLineDeltaItem;
        set => Set(ref _scrollLineDeltaItem, value);
    }

    private int _mouseWheelDeltaItem = 3;

    public int MouseWheelDeltaItem
    {
        get => _mouseWheelDeltaItem;
        set => Set(ref _mouseWheelDeltaItem, value);
    }

    /// <summary>
    /// Lazy creation with the default thread-safe mode builds the instance once, on first access to
    /// Instance. The constructor registers timers, bus and signal handlers, so each extra instance
    /// would register them again.
    /// </summary>
    private static readonly Lazy<FansBadgeVMEx> Lazy = new(() => new FansBadgeVMEx());
    public static FansBadgeVMEx Instance => Lazy.Value;

    #region 徽章粉丝群相关

    /// <summary>
    /// The layout control that holds the fan tabs and the join popup. Tab switching and popup
    /// methods check it for null and then do nothing without it.
    /// </summary>
    public FansPhotoCtrlEx _FansPhotoCtrlLayout;

    public EnterFansStatus EnterBtnStatus
    {
        get => _EnterBtnStatus;
        set => Set(ref _EnterBtnStatus, value);
    }

    /// <summary>
    /// Order: fallback images, the tip dictionary, the one-second countdown handlers, and then the
    /// one-shot 3 s status timer. After that the bus subscription is made. Push handlers are
    /// registered on TaskService.Current, each with a condition: the guardian notice needs a room,
    /// and the badge notices need chat reception and room entry. The toast timer handler comes
    /// last.
    /// </summary>
    public FansBadgeVMEx()
    {
        try
        {
            InitFansUpgradeImages();
            DictSuperFansDayTips ??= new Dictionary<string, Dictionary<long, List<long>>>();
            InitTimer();
            // The status timer is not started here; room entry and login restart it, and its
            // handler stops it after one run.
            _timerCheckFansBadgeStatus = new System.Timers.Timer();
            _timerCheckFansBadgeStatus.Interval = 3000;
            _timerCheckFansBadgeStatus.Elapsed += CheckFansBadgeStatusTimer_Elapsed;
            mChatMsgBus.InvokeBusRecv = OnInvokeBusRecv;
            mChatMsgBus.RegiserMsg();
            Task.Factory.StartNew(() => {
                try
                {
                    NetService.Instance.RegisterSignal((int)EWupCmd.kSecPackGuardianPresenterInfoNotice,
                        OnCallGuardianPresenterInfoNotice,
                        () => m_lCurPid > 0);
                    NetService.Instance.RegisterSignal((int)EWupCmd.kSecPackFansUsingBadgeInfoNotice,
                        OnCallFansUsingBadgeInfoNotice,
                        () => ChatViewVM.Instance.bRecvChat && ChatViewVM.Instance.bEnterRoom);
                    NetService.Instance.RegisterSignal((int)EWupCmd.kSecPackFansBadgeScoreChangedNotice,
                        OnCallFansBadgeScoreChangedNotice,
                        () => ChatViewVM.Instance.bRecvChat && ChatViewVM.Instance.bEnterRoom);
                    NetService.Instance.RegisterSignal((int)EWupCmd.kSectTrialFansBadgeScoreChangedNotice,
                        OnCallTrialFansBadgeScoreChangedNotice,
                        () => ChatViewVM.Instance.bRecvChat && ChatViewVM.Instance.bEnterRoom);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
            InitToastTimer();
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Runs once per Start, because it stops itself first. Wearing any badge: FansBadge state, with
    /// discount text only for a worn trial badge. Not owning this room's badge: BeFans with
    /// discount. Otherwise: FansGroup without discount. Logged out or no room badge forces the
    /// discount off. Example: wearing badge 200 in room 100 gives FansBadge.
    /// </summary>
    private void CheckFansBadgeStatusTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
        try
        {
            if (_timerCheckFansBadgeStatus.Enabled)
            {
                _timerCheckFansBadgeStatus.Stop();
            }

            if (CurBadgeInfo.lBadgeId > 0)
            {
                bNeedShowDiscountInfo = CurBadgeInfo.bZeroBadge;
                EnterBtnStatus = EnterFansStatus.FansBadge;
            }
            else if (!bHaveCurrentAnchorBadge)
            {
                bNeedShowDiscountInfo = true;
                EnterBtnStatus = EnterFansStatus.BeFans;
            }
            else
            {
                bNeedShowDiscountInfo = false;
                EnterBtnStatus = EnterFansStatus.FansGroup;
            }

            if (!FXService.Instance.bLogined || !IsOpenFansBadge)
            {
                bNeedShowDiscountInfo = false;
            }
        }
        catch
        {
            //ignored
        }
    }

    /// <summary>
    /// States of the room's fan entry button: not a member, member of the group, or wearing a
    /// badge.
    /// </summary>
    public enum EnterFansStatus
    {
        BeFans,
        FansGroup,
        FansBadge,
    }

    /// <summary>
    /// Which tab of the fan panel is selected, set by the tab commands.
    /// </summary>
    public enum FansItemType
    {
        FansGroupInfo,
        MyBadgeInfo,
    }

    public FansItemType eSelItemType
    {
        get => _eSelItemType;
        set => Set(ref _eSelItemType, value);
    }

    public bool bHaveFansBadge
    {
        get => _bHaveFansBadge;
        set => Set(ref _bHaveFansBadge, value);
    }

    public string sCurBadgeFansKey
    {
        get => _sCurBadgeFansKey;
        set => Set(ref _sCurBadgeFansKey, value);
    }

    public bool IsOpenFansBadge
    {
        get => _isOpenFansBadge;
        set => Set(ref _isOpenFansBadge, value);
    }

    public BadgeInfoModel CurBadgeInfo
    {
        get => _curBadgeInfo;
        set => Set(ref _curBadgeInfo, value);
    }

    /// <summary>
    /// Presenter id of the current room, 0 outside a room. Badge ids are compared with it to decide
    /// whether a badge, notice or reply belongs to this room.
    /// </summary>
    public long m_lCurPid { get; set; }

    public int iCurGameId { get; set; }

    public int lRoomId { get; set; } = 0;
    private ChatMsgBusImpl mChatMsgBus = new ChatMsgBusImpl();
    private string _sCurBadgeFansKey = "";
    private BadgeInfoModel _curBadgeInfo = new BadgeInfoModel();
    /// <summary>
    /// Latest room badge reply. An empty sBadgeName means the room has no fan badge.
    /// CheckShowSuperFansDayWnd and DoGetLocalBadgeInfo read its super-fan config.
    /// </summary>
    private BadgeItemRsp _fansSupportList = new BadgeItemRsp();
    public BadgeItemRsp FansSupportList
    {
        get => _fansSupportList;
        set => Set(ref _fansSupportList, value);
    }
    private string _sAnchorAvatarUri = string.Empty;
    private string _sAnchorNickName = string.Empty;
    private string _sAvatarUri = string.Empty;

    /// <summary>
    /// The first logged-in state change after start skips the refresh branch of
    /// HandleLoginStateChange. Entering a room while logged out also clears it, so the login that
    /// follows goes through the full refresh.
    /// </summary>
    private bool bFirstLoginState = true;
    public bool bHaveCurrentAnchorBadge
    {
        get => _bHaveCurrentAnchorBadge;
        set => Set(ref _bHaveCurrentAnchorBadge, value);
    }

    public bool bNeedShowDiscountInfo
    {
        get => _bNeedShowDiscountInfo;
        set => Set(ref _bNeedShowDiscountInfo, value);
    }
    private readonly string sBusinessName = "chatView";

    public string sAnchorAvatarUri
    {
        get => _sAnchorAvatarUri;
        set => Set(ref _sAnchorAvatarUri, value);
    }

    public string sAnchorNickName
    {
        get => _sAnchorNickName;
        set => Set(ref _sAnchorNickName, value);
    }

    public string sAvatarUri
    {
        get => _sAvatarUri;
        set => Set(ref _sAvatarUri, value);
    }
    /// <summary>
    /// Value comes from GetBadgeItemModel for the current room's badge: 0 normal, 1 about to go
    /// dark, 2 dark, 3 score falling. It is mirrored to SpeakVM, so Cleanup's reset to 0 also
    /// resets it there.
    /// </summary>
    public int iFansBadgeExtinguishStatus
    {
        get => _iFansBadgeExtinguishStatus;
        set
        {
            try
            {
                Set(ref _iFansBadgeExtinguishStatus, value);
                SpeakVM.Instance.iFansBadgeStatus = iFansBadgeExtinguishStatus;
            }
            catch
            {
                //ignored
            }
        }
    }
    /// <summary>
    /// Logged in: the avatar is refreshed every time, and the first call stops there. A different
    /// uid than the last one resets all state and refetches sign-in and badges; the same uid only
    /// recomputes the discount and button. The 3 s status check then restarts. Logged out:
    /// everything resets to BeFans and the popups close. Example: user 7 logs in within a room
    /// while m_lLastUid is 0, so the full refresh runs.
    /// </summary>
    public void HandleLoginStateChange()
    {
        try
        {
            // Cached for SetFansBadgeBeginLiving, which decides the sign-in query and the
            // first-login flag from it.
            _bLoginStatus = FXService.Instance.bLogined;
            if (FXService.Instance.bLogined)
            {
                // Cleared before the request so the previous account's avatar is not shown while
                // the reply is pending.
                sAvatarUri = string.Empty;
                GetUserProfileAsync();

                if (!bFirstLoginState)
                {
                    if (FXService.Instance.lUid != m_lLastUid)
                    {
                        // 先处理清空逻辑，解决主播开播时setfansbadge再login的问题
                        Cleanup();
                        //清除退出直播间时重置徽章信息
                        ResetFansInfoByLeaveRoom();
                        // 查询自己的打卡信息
                        GetFansSign();
                        // 用户切换时重新获取徽章后远程通知会主动改变显示
                        ReqFansBadgeInfoListAsync();
                        m_lLastUid = FXService.Instance.lUid;
                    }
                    else if (!bHaveCurrentAnchorBadge)
                    {
                        bNeedShowDiscountInfo = true;
                    }
                    else
                    {
                        bNeedShowDiscountInfo = false;
                        EnterBtnStatus = EnterFansStatus.FansGroup;
                    }

                    if (_timerCheckFansBadgeStatus.Enabled)
                    {
                        _timerCheckFansBadgeStatus.Stop();
                    }

                    _timerCheckFansBadgeStatus.Start();
                }
                else
                {
                    bFirstLoginState = false;
                }
            }
            else
            {
                if (_timerCheckFansBadgeStatus.Enabled)
                {
                    _timerCheckFansBadgeStatus.Stop();
                }

                bNeedShowDiscountInfo = false;
                EnterBtnStatus = EnterFansStatus.BeFans;
                bZeroFansBadge = false;
                CloseFansWnd();
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// 获取用户信息
    /// </summary>
    private void GetUserProfileAsync()
    {
        try
        {
            GetUserProfileReq req = new()
            {
                tId = FXService.Instance.UserId(),
                lUid = FXService.Instance.lUid
            };
            var reqTaf = new TafReq
            {
                reqPack = WupHelper.MakeupPacket(req, "huyauserui", "getUserProfile"),
                reqContext = req,
                OnCallRsp = OnGetUserProfileAction
            };
            NetService.Instance.Req(reqTaf);

            LogHelper.LogInfo($"req user profile: uid={req.lUid}");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// 处理请求用户信息返回处理过程
    /// </summary>
    /// <param name="obj"></param>
    private void OnGetUserProfileAction(TafRsp obj)
    {
        try
        {
            if (obj == null || obj.retCode != (int)TafCallRet.eCallSucc || obj.rspPack == null)
            {
                var err = "user profile rsp is null! ";

                if (obj != null)
                {
                    err = string.Format("user profile rsp parm error! , retCode:{0}", obj.retCode);
                }

                LogHelper.LogError(err);

                return;
            }

            //修复登录登出导致头像显示不对的问题。（问题：登出后，请求用户信息-》登入流程）
            if (((GetUserProfileReq)obj.reqContext).lUid != FXService.Instance.lUid)
            {
                return;
            }

            GetUserProfileRsp rsp = WupHelper.PacketToResp<GetUserProfileRsp>(obj.rspPack);

            if (rsp == null || rsp.tUserProfile == null || rsp.tUserProfile.tUserBase == null)
            {
                LogHelper.LogError("rsp error!");

                return;
            }

            sAvatarUri = rsp.tUserProfile.tUserBase.sAvatarUrl;

            LogHelper.LogInfo("UserIcon=" + sAvatarUri);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Builds a snapshot for callers outside this class. Level and V flag are filled only when the
    /// user owns this room's badge and AnchorBadgeInfo matches the room with a positive id;
    /// otherwise they become 0 and false. Without ownership they keep LocalBadgeInfo's defaults.
    /// Exceptions are logged and the partly filled snapshot is returned.
    /// </summary>
    public LocalBadgeInfo DoGetLocalBadgeInfo()
    {
        LocalBadgeInfo config = new LocalBadgeInfo();
        try
        {
            config.bOpenFansBadge = this.IsOpenFansBadge;
            config.bIsSuperFan = HasRoomSuperFansBadge;
            config.bFansSign = bFansSign;

            if (bHaveCurrentAnchorBadge)
            {
                config.bHaveBadgeOfAnchor = true;

                //判断设置的是不是本房间的徽章
                if (AnchorBadgeInfo != null && AnchorBadgeInfo.lBadgeId == m_lCurPid && AnchorBadgeInfo.lBadgeId > 0)
                {
                    config.iBadgeLevel = AnchorBadgeInfo.iBadgeLevel;
                    config.bVFan = AnchorBadgeInfo.iVFlag != 0;
                }
                else
                {
                    config.iBadgeLevel = 0;
                    config.bVFan = false;
                }
            }

            if (FansSupportList.tSuperFansConfig != null)
            {
                config.bAnchorOpenSuperFansBadge = FansSupportList.tSuperFansConfig.iSFFlag > 0;
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }

        return config;
    }

    /// <summary>
    /// Logged out: opens login and returns, so the tab is not switched. Logged in: fan data is
    /// requested only when the room differs from the last clicked one. Repeated clicks in the same
    /// room therefore never requery, unlike the 10 s window of GetFansInfoCmdByProtect.
    /// LastClickPid goes back to 0 when leaving a room.
    /// </summary>
    public DelegateCommand FanGroupCmd
    {
        get
        {
            return new DelegateCommand(p =>
            {
                {
                    if (!FXService.Instance.bLogined)
                    {
                        LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                        return;
                    }
                    else
                    {
                        if (m_lCurPid != LastClickPid)
                        {
                            LastClickPid = m_lCurPid;
                            GetFansInfoCmd();
                        }
                    }
                    eSelItemType = FansItemType.FansGroupInfo;
                }
            });
        }
    }

    public DelegateCommand MyBadgeInfoCmd
    {
        get
        {
            return new DelegateCommand(p =>
            {
                eSelItemType = FansItemType.MyBadgeInfo;
            });
        }
    }

    /// <summary>
    /// Resets badge ownership state, and the blank CurBadgeInfo gives the key "0@0". The bound
    /// CurFansBadgeList is not touched here; the next IncreaseFansBadgeItems overwrites its slots.
    /// </summary>
    private void Cleanup()
    {
        ChangeCurBadgeInfo(new BadgeInfoModel());

        _vAllFansBadgeList?.Clear();
        bHaveFansBadge = false;
        bHaveCurrentAnchorBadge = false;
        bNeedShowDiscountInfo = false;
        EnterBtnStatus = EnterFansStatus.BeFans;
        _hasShowSuperFansDayWnd = false;
        iFansBadgeExtinguishStatus = 0;
    }

    /// <summary>
    /// Owners land on the group tab and others on the join tab. The fetch that follows is throttled
    /// by the 10 s per-room window.
    /// </summary>
    public void ChangeTab2FansGroup()
    {
        eSelItemType = FansItemType.FansGroupInfo;
        if (_FansPhotoCtrlLayout != null)
        {
            if (bHaveCurrentAnchorBadge)
            {
                _FansPhotoCtrlLayout.tabFansGroup.IsChecked = true;
            }
            else
            {
                _FansPhotoCtrlLayout.tabFans.IsChecked = true;
            }

            _FansPhotoCtrlLayout.tabBadge.IsChecked = false;
        }

        GetFansInfoCmdByProtect();
    }

    /// <summary>
    /// Only acts when the popup is closed, so calls made while it is open do not refetch.
    /// </summary>
    public void OpenFansGroupPopup()
    {
        if (_FansPhotoCtrlLayout != null && !_FansPhotoCtrlLayout.FansGroupHintPopup.IsOpen)
        {
            _FansPhotoCtrlLayout.FansGroupHintPopup.IsOpen = true;
            ChangeTab2FansGroup();
        }
    }

    private void ChangeCurBadgeInfo(BadgeInfoModel info)
    {
        if (info == null)
        {
            return;
        }

        CurBadgeInfo = info;
        if (info.lBadgeId == 0)
        {
            sCurBadgeFansKey = $"0@0";
        }
        else if (info.bZeroBadge)
        {
            sCurBadgeFansKey = "0@0@0@true";
        }
        else
        {
            sCurBadgeFansKey = $"{info.iBadgeLevel}@{info.iSFFlag}@{info.lBadgeId}@{info.bZeroBadge}@{info.iCustomBadgeFlag}@{info.sFloorExter}@{info.iExtinguished}";
        }
    }

    /// <summary>
    /// Entering: the room is recorded and state reset, the presenter profile is fetched when
    /// needed, and the room-badge chain starts. Sign-in is queried only when logged in, and the 3 s
    /// status check restarts. A presenter whose stream is out clears the room again after these
    /// requests go out, so their replies meet a presenter id of 0. Leaving zeroes the room, resets
    /// fan info and closes popups.
    /// </summary>
    public void SetFansBadgeBeginLiving(EnterToLiveChat it)
    {
        try
        {
            _bLoginStatus = FXService.Instance.bLogined;
            if (it.bEnter)
            {
                // Entering a room while logged out consumes the first-login flag, so the later
                // login runs the full refresh in HandleLoginStateChange.
                if (bFirstLoginState && !_bLoginStatus)
                {
                    bFirstLoginState = false;
                }
                m_lCurPid = it.lPid;
                iCurGameId = it.iGameId;
                lRoomId = it.iRoomId;
                RoomPresenterAvatar = it.sAvatarUri;

                Cleanup();
                sAnchorAvatarUri = it.sAvatarUri;
                sAnchorNickName = it.sPNick;

                // 主播本人用户的粉丝徽章，可能因为开播顺序的问题在直播间事件推送后才知道饭会的存在，因此需要主动查询一次。
                if ((it.iLiving != (int)EmLivingType.LIVING_IN) || (it.bAnchor == true))
                {
                    HandleRequestAnchorInfo();
                }

                //拉取粉丝排行榜
                ReqFansRankList(false);

                // 查询自己的打卡信息
                if (_bLoginStatus)
                {
                    GetFansSign();
                }


                if (_timerCheckFansBadgeStatus.Enabled)
                {
                    _timerCheckFansBadgeStatus.Stop();
                }

                _timerCheckFansBadgeStatus.Start();

                if (it.bAnchor && it.iLiving == (int)EmLivingType.LIVING_OUT)
                {
                    m_lCurPid = 0;
                    m_lLastUid = 0;
                    iCurGameId = 0;
                    lRoomId = 0;
                    //清除退出直播间时重置徽章信息
                    ResetFansInfoByLeaveRoom();
                    CloseFansWnd();
                }
            }
            else
            {
                m_lCurPid = 0;
                m_lLastUid = 0;
                iCurGameId = 0;
                lRoomId = 0;
                RoomPresenterAvatar = "";
                //清除退出直播间时重置徽章信息
                ResetFansInfoByLeaveRoom();
                CloseFansWnd();
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// The callback overwrites the presenter avatar and nickname with profile data. A reply without
    /// tUserProfile or tUserBase throws inside its try and is only logged, which leaves the
    /// previous values in place.
    /// </summary>
    private void HandleRequestAnchorInfo()
    {
        try
        {
            GetUserProfileReq req = new GetUserProfileReq();
            req.tId = FXService.Instance.UserId(true);
            req.lUid = m_lCurPid;

            TafReq reqTaf = new TafReq();
            reqTaf.reqPack = WupHelper.MakeupPacket(req, "huyauserui", "getUserProfile");
            reqTaf.OnCallRsp = obj => {
                if ((obj == null || obj.rspPack == null) || (obj.iSuccess != 0))
                {
                    LogHelper.LogError("obj.iSuccess != 0 or obj.rspPack == null or obj == null");
                    return;
                }

                try
                {
                    GetUserProfileRsp rsp = WupHelper.PacketToResp<GetUserProfileRsp>(obj.rspPack);

                    if (rsp == null)
                    {
                        LogHelper.LogError("rsp == null");

                        return;
                    }

                    sAnchorAvatarUri = rsp.tUserProfile.tUserBase.sAvatarUrl;

                    sAnchorNickName = rsp.tUserProfile.tUserBase.sNickName;
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            };

            NetService.Instance.Req(reqTaf);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// 请求当前房间粉丝信息
    /// </summary>
    private void ReqFansRankList(bool bOnlyRefreshFansInfo)
    {
        try
        {
            IsOpenFansBadge = false;

            BadgeItemReq req = new BadgeItemReq();
            req.tUserId = FXService.Instance.UserId();
            req.lPid = m_lCurPid;

            TafReq reqTaf = new TafReq();
            reqTaf.reqPack = WupHelper.MakeupPacket(req, "liveui", "getBadgeItem");

            if (bOnlyRefreshFansInfo)
            {
                reqTaf.OnCallRsp = OnGeqFansRankListFinishOnlyFresh;
            }
            else
            {
                reqTaf.OnCallRsp = OnGeqFansRankListFinish;
            }

            NetService.Instance.Req(reqTaf);
            LogHelper.LogInfo($"ZENTERIX.BadgeItemReq lPid={req.lPid}, only refresh:{bOnlyRefreshFansInfo}");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// 请求当前房间粉丝信息返回处理过程
    /// </summary>
    /// <param name="obj"></param>
    private void OnGeqFansRankListFinish(TafRsp obj)
    {
        try
        {
            if (obj == null || obj.iSuccess != 0 || obj.rspPack == null)
            {
                LogHelper.LogError("obj == null or obj.rspPack == null or obj.iSuccess != 0");
                return;
            }

            var rsp = WupHelper.PacketToResp<BadgeItemRsp>(obj.rspPack);

            if (rsp == null)
            {
                LogHelper.LogError("rsp == null");
                return;
            }

            LogHelper.LogInfo($"ZENTERIX.BadgeItemReq lPid={rsp.lPid},sBadgeName={rsp.sBadgeName}");

            FansSupportList = rsp;

            if (FansSupportList != null && FansSupportList.sBadgeName != "")
            {
                IsOpenFansBadge = true;
                sFansBadgeName = FansSupportList.sBadgeName;
                // Fills the discount, package and extra-score data used by the join section.
                InsertFansDisCountInfo(rsp);
            }
            else
            {
                IsOpenFansBadge = false;
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
        finally
        {
            if (FXService.Instance.bLogined)
            {
                ReqFansBadgeInfoListAsync();
            }
        }
    }

    /// <summary>
    /// 请求当前房间粉丝信息返回处理过程
    /// </summary>
    /// <param name="obj"></param>
    private void OnGeqFansRankListFinishOnlyFresh(TafRsp obj)
    {
        try
        {
            if (obj == null || obj.rspPack == null)
            {
                return;
            }

            var rsp = WupHelper.PacketToResp<BadgeItemRsp>(obj.rspPack);

            if (rsp == null)
            {
                return;
            }

            FansSupportList = rsp;

            if (FansSupportList != null && FansSupportList.sBadgeName != "")
            {
                IsOpenFansBadge = true;
                sFansBadgeName = FansSupportList.sBadgeName;
                InsertFansDisCountInfo(rsp);
            }
            else
            {
                IsOpenFansBadge = false;
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private bool _isOpenFansBadge = false;
    private bool _bHaveFansBadge = false;
    private bool _bHaveCurrentAnchorBadge = false;
    private bool _bNeedShowDiscountInfo = false;

    #endregion

    /// <summary>
    /// 改变排行榜中我的粉丝徽章佩戴状态
    /// </summary>
    private void ChangeBadgeWearingStatus(long curIsUsingBadgeId)
    {
        try
        {
            var isOnCurFansBadgeList = false;
            if (CurFansBadgeList != null)
            {
                foreach (var curBadge in CurFansBadgeList)
                {
                    if (curBadge.lBadgeId == curIsUsingBadgeId)
                    {
                        isOnCurFansBadgeList = true;
                        curBadge.bFansBadgeIsUsing = true;
                    }
                    else
                    {
                        curBadge.bFansBadgeIsUsing = false;
                    }
                }
            }

            if (_vAllFansBadgeList != null && !isOnCurFansBadgeList)
            {
                foreach (var curBadge in _vAllFansBadgeList)
                {
                    curBadge.bFansBadgeIsUsing = curBadge.lBadgeId == curIsUsingBadgeId;
                }
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Copies score and state fields only. Name, presenter, type, V flag, uid, enable, worn and
    /// slot visibility of the destination stay, so a slot keeps its identity and display flags. The
    /// key and change text are recomputed from the copied values.
    /// </summary>
    private void RefreshBadgeInfo(BadgeInfoModel dstBadge, BadgeInfoModel srcBadge)
    {
        dstBadge.iScore = srcBadge.iScore;
        dstBadge.iNextScore = srcBadge.iNextScore;
        dstBadge.iQuotaUsed = srcBadge.iQuotaUsed;
        dstBadge.iQuota = srcBadge.iQuota;
        dstBadge.iTotalQuota = srcBadge.iTotalQuota;
        dstBadge.iDayScore = srcBadge.iDayScore;
        dstBadge.iBadgeLevel = srcBadge.iBadgeLevel;
        dstBadge.iSFFlag = srcBadge.iSFFlag;
        dstBadge.lSFExpiredTS = srcBadge.lSFExpiredTS;
        dstBadge.lSFAnnualTS = srcBadge.lSFAnnualTS;
        dstBadge.sSFExpiredTS = srcBadge.sSFExpiredTS;
        dstBadge.sSFAnnualTS = srcBadge.sSFAnnualTS;
        dstBadge.lBadgeId = srcBadge.lBadgeId;
        dstBadge.bZeroBadge = srcBadge.bZeroBadge;
        dstBadge.iCustomBadgeFlag = srcBadge.iCustomBadgeFlag;
        dstBadge.iCurBadgeScorePercentage = srcBadge.iCurBadgeScorePercentage;
        dstBadge.sFloorExter = srcBadge.sFloorExter;
        dstBadge.iExtinguished = srcBadge.iExtinguished;
        dstBadge.iAgingDays = srcBadge.iAgingDays;
        dstBadge.iExtinguishDays = srcBadge.iExtinguishDays;
        dstBadge.sFansBadgeStatusTips = srcBadge.sFansBadgeStatusTips;
        dstBadge.eFansBadgeStatus = srcBadge.eFansBadgeStatus;
        dstBadge.bCurRoom = srcBadge.bCurRoom;
        dstBadge.bBottomTips = srcBadge.bBottomTips;
        if (srcBadge.bZeroBadge)
        {
            dstBadge.sBadgeFansKey = $"0@0@0@true";
        }
        else
        {
            dstBadge.sBadgeFansKey = $"{srcBadge.iBadgeLevel}@{srcBadge.iSFFlag}@{srcBadge.lBadgeId}@{srcBadge.bZeroBadge}@{srcBadge.iCustomBadgeFlag}@{srcBadge.sFloorExter}@{srcBadge.iExtinguished}";
        }
        // Trace: day score 30 and used quota 20 give "+50"; -10 and 0 give "-10"; zero gives "+0".
        // The color is the same in every case.
        var iChangeValue = dstBadge.iDayScore + dstBadge.iQuotaUsed;

        if (iChangeValue > 0)
        {
            dstBadge.sBadgeQuotaColor = "#FF737A";
            dstBadge.sBadgeQuotaText = string.Format("+{0}", iChangeValue);
        }
        else if (iChangeValue < 0)
        {
            dstBadge.sBadgeQuotaColor = "#FF737A";
            dstBadge.sBadgeQuotaText = string.Format("{0}", iChangeValue);
        }
        else
        {
            dstBadge.sBadgeQuotaColor = "#FF737A";
            dstBadge.sBadgeQuotaText = string.Format("+{0}", iChangeValue);
        }
    }
    /// <summary>
    /// Updates the first matching slot of the bound list, else a staged item. It never adds an
    /// entry, and null input is ignored.
    /// </summary>
    private void ChangeCurBadgeListInfo(BadgeInfoModel badgeModel)
    {
        try
        {
            if (badgeModel == null)
            {
                return;
            }

            var isOnCurFansBadgeList = false;

            if (CurFansBadgeList != null)
            {
                foreach (var curBadge in CurFansBadgeList)
                {
                    if (curBadge.lBadgeId == badgeModel.lBadgeId)
                    {
                        RefreshBadgeInfo(curBadge, badgeModel);
                        isOnCurFansBadgeList = true;
                        break;
                    }
                }
            }

            if (!isOnCurFansBadgeList && _vAllFansBadgeList != null)
            {
                var badgeInfo = _vAllFansBadgeList.Find(item =>
                {
                    if (item.lBadgeId != badgeModel.lBadgeId)
                        return false;

                    return true;
                });

                if (badgeInfo != null)
                {
                    RefreshBadgeInfo(badgeInfo, badgeModel);
                }
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Turns a server badge into a list model. Total quota is quota plus day score. The percentage
    /// is computed in long so score times 100 cannot overflow int: score 250 with next 1000 gives
    /// 25. For the current room's badge it also sets the class-level extinguish status, which is
    /// pushed to SpeakVM.
    /// </summary>
    private BadgeInfoModel GetBadgeItemModel(BadgeInfo badgeInfo)
    {
        BadgeInfoModel tmpModel = new BadgeInfoModel();

        try
        {
            tmpModel.sBadgeName = badgeInfo.sBadgeName;
            tmpModel.iBadgeLevel = badgeInfo.iBadgeLevel;
            tmpModel.iScore = badgeInfo.iScore;
            tmpModel.iNextScore = badgeInfo.iNextScore;
            tmpModel.iDayScore = badgeInfo.iDayScore;
            tmpModel.iQuotaUsed = badgeInfo.iQuotaUsed;
            tmpModel.iQuota = badgeInfo.iQuota;
            tmpModel.iTotalQuota = badgeInfo.iQuota + badgeInfo.iDayScore;

            // A zero or negative score or next score gives 0, which keeps the division below from
            // dividing by zero.
            if (tmpModel.iScore <= 0 || tmpModel.iNextScore <= 0)
                tmpModel.iCurBadgeScorePercentage = 0;
            else
            {
                var tmpNum = (long)tmpModel.iScore;
                tmpNum *= 100;
                tmpModel.iCurBadgeScorePercentage = (uint)(tmpNum / tmpModel.iNextScore);
            }

            if (badgeInfo.tSuperFansInfo != null)
            {
                tmpModel.iSFFlag = badgeInfo.tSuperFansInfo.iSFFlag;
                tmpModel.lSFExpiredTS = badgeInfo.tSuperFansInfo.lSFExpiredTS;
                tmpModel.lSFAnnualTS = badgeInfo.tSuperFansInfo.lSFAnnualTS;

                // Super-fan timestamps are Unix seconds, converted to local time and shown as
                // "yyyy/MM/dd". Only the date that matches the flag is formatted; the other text
                // is left empty.
                if (tmpModel.iSFFlag == (int)EmSuperFanFlag.SF_EXPIRED_TIME)
                {
                    var dtStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    var timeDest = dtStart.AddSeconds(tmpModel.lSFExpiredTS);
                    var localTimeDest = TimeZoneInfo.ConvertTime(timeDest, TimeZoneInfo.Local);
                    tmpModel.sSFExpiredTS = localTimeDest.ToString("yyyy/MM/dd");
                }
                else if (tmpModel.iSFFlag == (int)EmSuperFanFlag.SF_ANNUAL_TIME)
                {
                    var dtStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    var timeDest = dtStart.AddSeconds(tmpModel.lSFAnnualTS);
                    var localTimeDest = TimeZoneInfo.ConvertTime(timeDest, TimeZoneInfo.Local);
                    tmpModel.sSFAnnualTS = localTimeDest.ToString("yyyy/MM/dd");
                }
            }

            tmpModel.lBadgeId = badgeInfo.lBadgeId;
            // Regular badges are never trial badges, which keeps the key's fourth part "False".
            tmpModel.bZeroBadge = false;
            tmpModel.iCustomBadgeFlag = badgeInfo.iCustomBadgeFlag;
            tmpModel.sPresenterLogo = badgeInfo.sPresenterLogo;
            tmpModel.sPresenterNickName = badgeInfo.sPresenterNickName;
            tmpModel.iBadgeType = badgeInfo.iBadgeType;
            tmpModel.iVFlag = badgeInfo.iVFlag;
            tmpModel.lUid = badgeInfo.lUid;
            tmpModel.bIsEnable = true;

            if (badgeInfo.tExternal != null)
            {
                tmpModel.sFloorExter = badgeInfo.tExternal.sFloorExter;
            }

            tmpModel.iExtinguished = badgeInfo.iExtinguished;
            tmpModel.iAgingDays = badgeInfo.iAgingDays;
            tmpModel.iExtinguishDays = badgeInfo.iExtinguishDays;
            // The same id comparison as elsewhere decides whether this badge belongs to the
            // current room.
            tmpModel.bCurRoom = badgeInfo.lBadgeId == m_lCurPid;

            // 组装粉丝徽章唯一键
            var iSFFlag = tmpModel.iSFFlag;
            tmpModel.sBadgeFansKey = $"{badgeInfo.iBadgeLevel}@{iSFFlag}@{badgeInfo.lBadgeId}@{tmpModel.bZeroBadge}@{badgeInfo.iCustomBadgeFlag}@{tmpModel.sFloorExter}@{tmpModel.iExtinguished}";

            var iChangeValue = badgeInfo.iDayScore + badgeInfo.iQuotaUsed;

            if (iChangeValue > 0)
            {
                tmpModel.sBadgeQuotaColor = "#FF737A";
                tmpModel.sBadgeQuotaText = string.Format("+{0}", iChangeValue);
            }
            else if (iChangeValue < 0)
            {
                tmpModel.sBadgeQuotaColor = "#FF737A";
                tmpModel.sBadgeQuotaText = string.Format("{0}", iChangeValue);
            }
            else
            {
                tmpModel.sBadgeQuotaColor = "#FF737A";
                tmpModel.sBadgeQuotaText = string.Format("+{0}", iChangeValue);
            }

            // A local value that shadows the property and is copied to it only for the current
            // room's badge below.
            int iFansBadgeExtinguishStatus = 0;
            // Non-negative change, not dark, with 1..4 days left: warning tip with the day count
            // (a different wording for 1 day) and status 1. For example 3 days shows the tip and
            // gives 1, while 0 or 5 days show none. Dark gives a relight tip and status 2. A
            // negative change gives status 3 with a hidden notice. Any other dark value leaves
            // status 0.
            if (iChangeValue >= 0)
            {
                if (tmpModel.iExtinguished == (int)EmFansBadgeExtinguished.Badge_IsExtinguished_no)
                {
                    if (tmpModel.iExtinguishDays > 0 && tmpModel.iExtinguishDays <= 4)
                    {
                        if (tmpModel.iExtinguishDays > 1)
                        {
                            tmpModel.sFansBadgeStatusTips = string.Format("{0}天内不增加，徽章会熄灭哦", tmpModel.iExtinguishDays);
                        }
                        else if (tmpModel.iExtinguishDays == 1)
                        {
                            tmpModel.sFansBadgeStatusTips = "今天内不增加，徽章会熄灭哦";
                        }

                        tmpModel.eFansBadgeStatus = FANSBADGE_STATUS.FansBadge_Notice_Visible;
                        iFansBadgeExtinguishStatus = 1;
                    }
                    else
                    {
                        tmpModel.sFansBadgeStatusTips = "";
                        tmpModel.eFansBadgeStatus = FANSBADGE_STATUS.FansBadge_Notice_UnVisible;
                    }
                }
                else if (tmpModel.iExtinguished == (int)EmFansBadgeExtinguished.Badge_IsExtinguished_yes)
                {
                    tmpModel.sFansBadgeStatusTips = "增加亲密度重新点亮徽章吧";
                    tmpModel.eFansBadgeStatus = FANSBADGE_STATUS.FansBadge_Notice_Visible;
                    iFansBadgeExtinguishStatus = 2;
                }
            }
            else
            {
                tmpModel.sFansBadgeStatusTips = "降到0时会失去徽章";
                tmpModel.eFansBadgeStatus = FANSBADGE_STATUS.FansBadge_Notice_UnVisible;
                iFansBadgeExtinguishStatus = 3;
            }

            if (tmpModel.bCurRoom)
            {
                this.iFansBadgeExtinguishStatus = iFansBadgeExtinguishStatus;
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }

        return tmpModel;
    }

    /// <summary>
    /// Trial badges are always zero badges with super-fan flag 0 and a fixed key. Total quota is
    /// just the quota, and the change text uses only used quota. bIsEnable is left to the callers.
    /// A missing tCompactInfo, or a zero iNextScore with a positive score, throws. The exception is
    /// logged and the model is returned partly filled.
    /// </summary>
    private BadgeInfoModel GetBadgeInfoByTrialFans(TrialFansBadgeInfo trialFansInfo)
    {
        var tmpModel = new BadgeInfoModel();

        try
        {
            tmpModel.iBadgeLevel = trialFansInfo.tCompactInfo.iBadgeLevel;
            tmpModel.iSFFlag = 0;
            tmpModel.lBadgeId = trialFansInfo.tCompactInfo.lBadgeId;
            tmpModel.sBadgeName = trialFansInfo.sBadgeName;
            tmpModel.sPresenterNickName = trialFansInfo.sPresenterNickName;
            tmpModel.iScore = trialFansInfo.tCompactInfo.iScore;
            tmpModel.iNextScore = trialFansInfo.iNextScore;
            tmpModel.bZeroBadge = true;
            tmpModel.iQuotaUsed = trialFansInfo.iQuotaUsed;
            tmpModel.iQuota = trialFansInfo.iQuota;
            tmpModel.iTotalQuota = trialFansInfo.iQuota;
            tmpModel.sPresenterLogo = trialFansInfo.sPresenterLogo;
            tmpModel.sBadgeFansKey = $"0@0@0@true";
            tmpModel.bCurRoom = tmpModel.lBadgeId == m_lCurPid;

            if (trialFansInfo.tCompactInfo.iScore <= 0)
                tmpModel.iCurBadgeScorePercentage = 0;
            else
            {
                var tmpNum = (long)trialFansInfo.tCompactInfo.iScore;
                tmpNum *= 100;
                tmpModel.iCurBadgeScorePercentage = (uint)(tmpNum / trialFansInfo.iNextScore);
            }

            if (tmpModel.iQuotaUsed > 0)
            {
                tmpModel.sBadgeQuotaColor = "#FF737A";
                tmpModel.sBadgeQuotaText = string.Format("+{0}", tmpModel.iQuotaUsed);
            }
            else if (tmpModel.iQuotaUsed < 0)
            {
                tmpModel.sBadgeQuotaColor = "#FF737A";
                tmpModel.sBadgeQuotaText = string.Format("{0}", tmpModel.iQuotaUsed);
            }
            else
            {
                tmpModel.sBadgeQuotaColor = "#FF737A";
                tmpModel.sBadgeQuotaText = string.Format("+{0}", tmpModel.iQuotaUsed);
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }

        return tmpModel;
    }


    /// <summary>
    /// Updates local state first: the worn badge and the list flags change before the server is
    /// asked. Null input and the already-worn badge are ignored, so no request goes out for them.
    /// </summary>
    public void ChangeFansBadgeToWear(BadgeInfoModel badgeItemModel)
    {
        try
        {
            if (badgeItemModel == null)
            {
                return;
            }

            if (badgeItemModel.lBadgeId == CurBadgeInfo.lBadgeId)
            {
                return;
            }

            ChangeCurBadgeInfo(badgeItemModel);
            ChangeBadgeWearingStatus(badgeItemModel.lBadgeId);
            NotifyServerToChangeFansBadgeAsync(badgeItemModel);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }

        return;
    }

    /// <summary>
    /// 通知服务器修改徽章请求
    /// </summary>
    public void NotifyServerToChangeFansBadgeAsync(BadgeInfoModel badgeInfo)
    {
        try
        {
            if (!FXService.Instance.bLogined || badgeInfo == null)
                return;

            //处理向业务请求时，“零粉牌” 2020.02.28
            if (!badgeInfo.bZeroBadge)
            {
                UseBadgeReq req = new UseBadgeReq();

                req.tUserId = FXService.Instance.UserId(true);
                req.lBadgeId = badgeInfo.lBadgeId;
                req.iBadgeType = badgeInfo.iBadgeType;

                TafReq reqTaf = new TafReq();
                reqTaf.reqPack = WupHelper.MakeupPacket(req, "liveui", "useBadgeV2");
                reqTaf.OnCallRsp = this.OnUseBadgeAction;
                NetService.Instance.Req(reqTaf);
                LogHelper.LogInfo($"useBadgeV2,badgeId:{badgeInfo.lBadgeId},badgeType:{badgeInfo.iBadgeType}");
            }
            else
            {
                UseTrialFansBadgeReq req = new UseTrialFansBadgeReq();

                req.tUserId = FXService.Instance.UserId(true);
                req.lBadgeId = badgeInfo.lBadgeId;

                TafReq reqTaf = new TafReq();
                reqTaf.reqPack = WupHelper.MakeupPacket(req, "revenueui", "useTrialFansBadge");
                reqTaf.OnCallRsp = OnUseTrialBadgeAction;
                NetService.Instance.Req(reqTaf);
                LogHelper.LogInfo($"useTrialFansBadge,badgeId:{badgeInfo.lBadgeId},badgeType:{badgeInfo.iBadgeType}");
            }


        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// 请求修改徽章请求返回处理
    /// </summary>
    /// <param name="obj"></param>
    private void OnUseBadgeAction(TafRsp obj)
    {
        try
        {
            if (obj == null || obj.rspPack == null)
                return;

            BadgeInfo rsp = WupHelper.PacketToResp<BadgeInfo>(obj.rspPack);

            if (rsp == null || rsp.iBadgeLevel == 0)
                return;

            if (rsp.lBadgeId != 0)
            {
                var badgeItemModel = GetBadgeItemModel(rsp);
                ChangeCurBadgeInfo(badgeItemModel);
            }
            else if (rsp.lUid == 0)
            {
                ChangeCurBadgeInfo(new BadgeInfoModel());
            }


            ChangeBadgeWearingStatus(rsp.lBadgeId);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Only decodes the reply, so the state set by ChangeFansBadgeToWear stays as chosen locally.
    /// </summary>
    private void OnUseTrialBadgeAction(TafRsp obj)
    {
        try
        {
            if (obj == null || obj.rspPack == null)
                return;

            UseTrialFansBadgeRsp rsp = WupHelper.PacketToResp<UseTrialFansBadgeRsp>(obj.rspPack);

        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    #region 徽章排行榜/粉丝徽章服务器远程通知

    /// <summary>
    /// 处理粉丝徽章正在 使用中的 远程通知
    /// </summary>
    /// <param name="vData"></param>
    internal void OnCallFansUsingBadgeInfoNotice(List<byte> vData)
    {
        try
        {
            var _InputStream = new JceInputStream(vData.ToArray());

            var InfoNotice = new BadgeInfo();

            InfoNotice.ReadFrom(_InputStream);

            HandleFansUsingBadgeInfoNotice(InfoNotice);

            LogHelper.LogInfo("kSecPackFansUsingBadgeInfoNotice Is Arrived");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Only notices for the logged-in uid count. It also acts only while some badge is already
    /// worn, so a notice that arrives while nothing is worn changes nothing.
    /// </summary>
    private void HandleFansUsingBadgeInfoNotice(BadgeInfo InfoNotice)
    {
        try
        {
            if (!FXService.Instance.bLogined || (InfoNotice.lUid != FXService.Instance.UserId().lUid))
                return;

            if (CurBadgeInfo != null && CurBadgeInfo.lBadgeId != 0)//当前有徽章
            {
                var badgeItemModel = GetBadgeItemModel(InfoNotice);
                ChangeCurBadgeInfo(badgeItemModel);
                ChangeBadgeWearingStatus(InfoNotice.lBadgeId);
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// 处理粉丝徽章亲密值发送变更的推送
    /// </summary>
    /// <param name="vData"></param>
    internal void OnCallFansBadgeScoreChangedNotice(List<byte> vData)
    {
        try
        {
            var _InputStream = new JceInputStream(vData.ToArray());

            var ChangeInfo = new BadgeScoreChanged();

            ChangeInfo.ReadFrom(_InputStream);

            HandleFansBadgeScoreChangedNotice(ChangeInfo);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Steps: build the model, handle a newly gained badge or refresh an existing one, and update
    /// the super-fan identity and the worn badge. For the current room it then refreshes
    /// AnchorBadgeInfo and shows the new-badge or level-up popup.
    /// </summary>
    private void HandleFansBadgeScoreChangedNotice(BadgeScoreChanged ChangeInfo)
    {
        try
        {
            if (ChangeInfo == null) return;

            var strLogInfo =
                string.Format("fans badge score change. iNewBadge:{0}, iScoreChanged:{1}, iSuperFansInfoChanged:{2}, curPid:{3}, iBadgeLevelChanged:{4}, iPopWindow:{5}, sPopWindowRsourUrl:{6}",
                 ChangeInfo.iNewBadge, ChangeInfo.iScoreChanged, ChangeInfo.iSuperFansInfoChanged, m_lCurPid, ChangeInfo.iBadgeLevelChanged,
                 ChangeInfo.iPopWindow, ChangeInfo.sPopWindowRsourUrl);

            var changeBadgeInfoMode = GetBadgeItemModel(ChangeInfo.tBadgeInfo);

            if (ChangeInfo.tBadgeInfo == null)
                return;
            strLogInfo =
                    string.Format("{0} ,iQuotoUsed:{1}, iQuoto:{2}, iDayScore={3}, iScore={4}, iNextScore={5}, iExtinguished:{6}, iAgingDays:{7}, iExtinguishDays:{8},iFansBadgeExtinguishStatus:{9}",
                         strLogInfo, changeBadgeInfoMode.iQuotaUsed, changeBadgeInfoMode.iQuota, changeBadgeInfoMode.iDayScore,
                         changeBadgeInfoMode.iScore, changeBadgeInfoMode.iNextScore, changeBadgeInfoMode.iExtinguished,
                         changeBadgeInfoMode.iAgingDays, changeBadgeInfoMode.iExtinguishDays, iFansBadgeExtinguishStatus);
            //新获取到的徽章
            if (ChangeInfo.iNewBadge > 0)
            {
                //本直播间主播粉丝身份 变更
                if (!bHaveCurrentAnchorBadge && ChangeInfo.tBadgeInfo.lBadgeId == m_lCurPid)
                {
                    bHaveCurrentAnchorBadge = true;
                    bNeedShowDiscountInfo = false;

                    if (EnterBtnStatus == EnterFansStatus.BeFans)
                    {
                        EnterBtnStatus = EnterFansStatus.FansGroup;
                    }
                }

                try
                {
                    // 在排行榜的可见区域中，找到需要修改的排行榜对象，进行UI数据修改
                    bool bFoundInEnabledRank = false;
                    foreach (var curBadge in CurFansBadgeList)
                    {
                        if (curBadge.lBadgeId == ChangeInfo.tBadgeInfo.lBadgeId)
                        {
                            RefreshBadgeInfo(curBadge, changeBadgeInfoMode);
                            bFoundInEnabledRank = true;
                            break;
                        }
                    }

                    // 根据铭牌搜索排行榜里不能距离区域的粉丝徽章，进行数据修改
                    bool bFoundInDisableRank = false;
                    // The staging list is searched only when the bound list has no match.
                    if (!bFoundInEnabledRank && _vAllFansBadgeList.Count > 0)
                    {
                        var badgeInfo = _vAllFansBadgeList.Find(item =>
                        {
                            if (item.lBadgeId != ChangeInfo.tBadgeInfo.lBadgeId)
                                return false;

                            return true;
                        });
                        if (badgeInfo != null)
                        {
                            bFoundInDisableRank = true;
                            RefreshBadgeInfo(badgeInfo, changeBadgeInfoMode);
                        }
                    }

                    // 在排行榜中未搜索到的情况下，增加排行榜节点
                    if (!bFoundInEnabledRank && !bFoundInDisableRank && CurFansBadgeList != null)
                    {
                        Helper.InvokeOnUIAsync(() =>
                        {
                            //增加本房间粉丝徽章信息（注意，之前 排行榜内一直没有加入自己的粉丝徽章信息，本次加入）2018.7.16讨论决定
                            AddNewFansBadge2List(changeBadgeInfoMode);
                            bHaveFansBadge = true;
                        });
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            }
            else
            {
                //修改排行榜时的粉丝徽章信息
                ChangeCurBadgeListInfo(changeBadgeInfoMode);
            }

            //解析本房间粉丝 是否是超粉身份( iSuperFansInfoChanged： 1：徽章大类信息变化，2：超粉信息变化 )
            var iSFFlag = 0;
            long lSFExpiredTS = 0;
            long lSFAnnualTS = 0;
            if (ChangeInfo.tBadgeInfo.tSuperFansInfo != null)
            {
                iSFFlag = ChangeInfo.tBadgeInfo.tSuperFansInfo.iSFFlag;
                lSFExpiredTS = ChangeInfo.tBadgeInfo.tSuperFansInfo.lSFExpiredTS;
                lSFAnnualTS = ChangeInfo.tBadgeInfo.tSuperFansInfo.lSFAnnualTS;
                // A positive super-fan flag on any badge, not only this room's, makes the user a
                // super fan unless already a guard. It also clears LastClickTime so the next
                // protected click refetches.
                if (iSFFlag > 0)
                {
                    if (iUserIdentity != UserIdentity.Type_Guard)
                    {
                        iUserIdentity = UserIdentity.Type_SuperFans;
                    }

                    LastClickTime = 0;
                }
            }
            strLogInfo = $"{strLogInfo}, badge id:{ChangeInfo.tBadgeInfo.lBadgeId}, iSFFlag:{iSFFlag}, SFExpired time:{lSFExpiredTS}, AnnualExpired time:{lSFAnnualTS}, custom flage:{ChangeInfo.tBadgeInfo.iCustomBadgeFlag}";
            LogHelper.LogInfo(strLogInfo);

            // 处理修改的情况（粉丝徽章的信息是佩戴修改用，不区分是不是本房间的）
            if (CurBadgeInfo != null && CurBadgeInfo.lBadgeId != 0 && CurBadgeInfo.lBadgeId == ChangeInfo.tBadgeInfo.lBadgeId)
            {
                ChangeCurBadgeInfo(changeBadgeInfoMode);
            }

            //本直播间粉丝身份信息
            if (m_lCurPid == ChangeInfo.tBadgeInfo.lBadgeId)
            {
                InsertAnchorFansBadgeInfo(ChangeInfo.tBadgeInfo);

                //解析本房间粉丝 是否是超粉身份( iSuperFansInfoChanged： 1：徽章大类信息变化，2：超粉信息变化 )
                if (ChangeInfo.tBadgeInfo.tSuperFansInfo != null)
                {
                    HasRoomSuperFansBadge = ChangeInfo.tBadgeInfo.tSuperFansInfo.iSFFlag > 0;
                }
            }

            // 弹出新增徽章通知窗口,当前房间粉丝功能开启时才显示 2018-07-10
            if (ChangeInfo.iNewBadge > 0 && ChangeInfo.tBadgeInfo.lBadgeId == m_lCurPid)
            {
                NewBadgeInfo = changeBadgeInfoMode;
                LoadNewFansBadgeWndEx();
            }

            // 1级粉丝直接突破4级不弹升级提示
            if (ChangeInfo.iPopWindow == 1 && ChangeInfo.tBadgeInfo.lBadgeId == m_lCurPid && ChangeInfo.iBadgeLevelChanged == 1)
            {
                HandleFansBadgeLevelUpPopUp(
                    changeBadgeInfoMode,
                    ChangeInfo.iBadgeOldLevel,
                    ChangeInfo.sPopWindowRsourUrl,
                    ChangeInfo.iPopTime);
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// async void with its own try, so failures are only logged. The upgraded badge is copied into
    /// UpgradeBadgeModel, the image loaded, and the display time chosen. Then the hide timer is
    /// created and the popup loaded, in that order. Example: iPopTime 0 at level 15 gives 5 s, and
    /// at level 9 gives 3 s.
    /// </summary>
    private async void HandleFansBadgeLevelUpPopUp(
        BadgeInfoModel newBadge,
        int iBadgeOldLevel,
        string sPopWindowRsourUrl,
        int iPopTime)
    {
        try
        {
            LastBadgeLevel = iBadgeOldLevel;
            HandleSwitchBadgeInfo(UpgradeBadgeModel, newBadge);
            UpgradeTxtColor = UpgradeBadgeModel.iBadgeLevel >= 14 ? "#CA7E0E" : "#FF6380";

            // The resource URL is rewritten before loading: the webp suffix becomes png
            // (case-insensitive) and the "<ua>" placeholder is replaced.
            sPopWindowRsourUrl = Regex.Replace(sPopWindowRsourUrl, ".webp", ".png", RegexOptions.IgnoreCase);
            sPopWindowRsourUrl = sPopWindowRsourUrl.Replace("<ua>", "13");
            const int errDefaultWidth = 347;
            UpgradeWndBmpImage = await ImageFunc.GetPCDNImageAsync(sBusinessName, sPopWindowRsourUrl, errDefaultWidth, true, false, 6000);

            // A failed load falls back to the bundled image for the level range, 14 being the
            // cut-off. This happens only if both fallback images were built.
            if (UpgradeWndBmpImage == null)
            {
                if (_defaultUpgradeWndBmpImg != null && _defaultUpgradeWndBmpImg.Length == 2)
                {
                    UpgradeWndBmpImage = UpgradeBadgeModel.iBadgeLevel >= 14
                        ? _defaultUpgradeWndBmpImg[1]
                        : _defaultUpgradeWndBmpImg[0];
                }
            }

            // A positive server time in seconds wins; otherwise 5 s from level 14 and 3 s below.
            var iShowUpgradeWindowSeconds = iPopTime;
            if (iShowUpgradeWindowSeconds <= 0)
            {
                iShowUpgradeWindowSeconds = newBadge.iBadgeLevel >= 14 ? 5 : 3;
            }

            InitBadgeUpgradeTimer(iShowUpgradeWindowSeconds);
            LoadFansBadgeUpgrade();

        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Builds TrialFansNoticeBadge and refreshes CurBadgeInfo when it is the worn badge. New badge
    /// or level-up in this room: popup with hint 1 or 2. A new badge elsewhere is disabled, and a
    /// new badge is added to the list with bZeroFansBadge set for this room. Level-ups and plain
    /// score changes enable the entry only for this room and refresh the existing entry.
    /// </summary>
    internal void OnCallTrialFansBadgeScoreChangedNotice(List<byte> vData)
    {
        try
        {
            var _InputStream = new JceInputStream(vData.ToArray());
            var rsp = new TrialFansBadgeScoreChanged();
            rsp.ReadFrom(_InputStream);

            if (rsp == null ||rsp.tNewInfo == null) return;
            long lChangedBadgeId = 0;
            var iChangedScore = 0;
            var iLevel = 0;
            if (rsp.tNewInfo.tCompactInfo != null)
            {
                lChangedBadgeId = rsp.tNewInfo.tCompactInfo.lBadgeId;
                iChangedScore = rsp.tNewInfo.tCompactInfo.iScore;
                iLevel = rsp.tNewInfo.tCompactInfo.iBadgeLevel;
            }

            LogHelper.LogInfo(
                $"TrialScore NewBadge={rsp.iNewBadge}, iLevelUp={rsp.iIsLevelUp}, curPid={m_lCurPid}, badgeId={lChangedBadgeId}, " +
                $"iScore={iChangedScore}, iNextScore={rsp.tNewInfo.iNextScore}, iLevel={iLevel}, iQuota={rsp.tNewInfo.iQuota}, iQuotaUsed={rsp.tNewInfo.iQuotaUsed}");

            TrialFansNoticeBadge = GetBadgeInfoByTrialFans(rsp.tNewInfo);
            // A worn trial badge is marked enabled before it replaces CurBadgeInfo with the fresh
            // values.
            if (CurBadgeInfo != null && CurBadgeInfo.lBadgeId != 0 && CurBadgeInfo.lBadgeId == TrialFansNoticeBadge.lBadgeId)
            {
                TrialFansNoticeBadge.bIsEnable = true;
                ChangeCurBadgeInfo(TrialFansNoticeBadge);
            }

            if (rsp.iNewBadge != 0 || rsp.iIsLevelUp > 0) //新获取已开播粉丝会提示
            {
                if (TrialFansNoticeBadge.lBadgeId == m_lCurPid)
                {
                    TrialFansHintState = rsp.iNewBadge != 0 ? 1 : 2;
                    LoadNewTrialFansBadgeWndEx();
                }
                else if (rsp.iNewBadge != 0) //关注但没开播 粉丝徽章默认挂载
                {
                    TrialFansNoticeBadge.bIsEnable = false;
                }

                // A level-up without a new badge only refreshes existing entries, and the new slot
                // below is skipped.
                if (rsp.iNewBadge == 0)
                {
                    TrialFansNoticeBadge.bIsEnable = TrialFansNoticeBadge.lBadgeId == m_lCurPid;
                    ChangeCurBadgeListInfo(TrialFansNoticeBadge);
                }

                if (rsp.iNewBadge != 0)
                {
                    if (TrialFansNoticeBadge.lBadgeId == m_lCurPid)
                    {
                        bZeroFansBadge = true;
                    }

                    if (CurFansBadgeList != null)
                    {
                        Helper.InvokeOnUIAsync(() =>
                        {
                            //增加本房间粉丝徽章信息（注意，之前 排行榜内一直没有加入自己的粉丝徽章信息，本次加入）2021.4.19新增零牌
                            AddNewFansBadge2List(TrialFansNoticeBadge);
                            bHaveFansBadge = true;

                        });
                    }

                }
            }
            else
            {
                // A plain score change: enabled only for this room, and only existing entries are
                // refreshed.
                TrialFansNoticeBadge.bIsEnable = TrialFansNoticeBadge.lBadgeId == m_lCurPid;
                ChangeCurBadgeListInfo(TrialFansNoticeBadge);
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }
    #endregion
    /// <summary>
    /// The list layout is: shown items, then the bottom-tips placeholder, then possibly blank
    /// slots. Trace with two badges plus the placeholder and no blanks: no blank slot is found, so
    /// j is 3 and a slot is appended. The new badge goes into slot 2 (the old placeholder) and slot
    /// 3 becomes the placeholder. With an empty list: slot 0 gets the badge and a placeholder is
    /// appended. Callers marshal this onto the UI thread.
    /// </summary>
    void AddNewFansBadge2List(BadgeInfoModel newFansBadgeInfo)
    {
        try
        {
            int j = 0;

            for (j = 0; j < CurFansBadgeList.Count; j++)
            {
                if (!CurFansBadgeList[j].bShowFansbadgeItem)
                {
                    break;
                }

            }

            if (j >= CurFansBadgeList.Count)
            {
                BadgeInfoModel curNewItem = new BadgeInfoModel();
                CurFansBadgeList.Add(curNewItem);
            }

            if (j < CurFansBadgeList.Count)
            {

                if (CurFansBadgeList.Count > 1)
                {
                    newFansBadgeInfo.bShowFansbadgeItem = true;
                    HandleSwitchBadgeInfo(CurFansBadgeList[j - 1], newFansBadgeInfo);
                    CurFansBadgeList[j].bShowFansbadgeItem = true;
                    CurFansBadgeList[j].bBottomTips = true;
                }
                else if (CurFansBadgeList.Count == 1)
                {
                    newFansBadgeInfo.bShowFansbadgeItem = true;
                    HandleSwitchBadgeInfo(CurFansBadgeList[j], newFansBadgeInfo);
                    BadgeInfoModel curNewItem = new BadgeInfoModel();
                    curNewItem.bShowFansbadgeItem = true;
                    curNewItem.bBottomTips = true;
                    CurFansBadgeList.Add(curNewItem);
                }
            }

        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Copies every field, identity and display flags included, unlike RefreshBadgeInfo. The
    /// destination instance stays the same, so whatever is bound to that slot or to
    /// UpgradeBadgeModel sees the new values.
    /// </summary>
    void HandleSwitchBadgeInfo(BadgeInfoModel dstBadgeInfo, BadgeInfoModel srcBadgeInfo)
    {
        dstBadgeInfo.sBadgeName = srcBadgeInfo.sBadgeName;
        dstBadgeInfo.iBadgeLevel = srcBadgeInfo.iBadgeLevel;
        dstBadgeInfo.iScore = srcBadgeInfo.iScore;
        dstBadgeInfo.iNextScore = srcBadgeInfo.iNextScore;
        dstBadgeInfo.iNeedScore = srcBadgeInfo.iNeedScore;
        dstBadgeInfo.iQuotaUsed = srcBadgeInfo.iQuotaUsed;
        dstBadgeInfo.iQuota = srcBadgeInfo.iQuota;
        dstBadgeInfo.iTotalQuota = srcBadgeInfo.iTotalQuota;
        dstBadgeInfo.iCurBadgeScorePercentage = srcBadgeInfo.iCurBadgeScorePercentage;
        dstBadgeInfo.iSFFlag = srcBadgeInfo.iSFFlag;
        dstBadgeInfo.lBadgeId = srcBadgeInfo.lBadgeId;
        dstBadgeInfo.bZeroBadge = srcBadgeInfo.bZeroBadge;
        dstBadgeInfo.iCustomBadgeFlag = srcBadgeInfo.iCustomBadgeFlag;
        dstBadgeInfo.sBadgeQuotaColor = srcBadgeInfo.sBadgeQuotaColor;
        dstBadgeInfo.sBadgeQuotaText = srcBadgeInfo.sBadgeQuotaText;
        dstBadgeInfo.lSFExpiredTS = srcBadgeInfo.lSFExpiredTS;
        dstBadgeInfo.sSFExpiredTS = srcBadgeInfo.sSFExpiredTS;
        dstBadgeInfo.lSFAnnualTS = srcBadgeInfo.lSFAnnualTS;
        dstBadgeInfo.sSFAnnualTS = srcBadgeInfo.sSFAnnualTS;
        dstBadgeInfo.sPresenterLogo = srcBadgeInfo.sPresenterLogo;
        dstBadgeInfo.sPresenterNickName = srcBadgeInfo.sPresenterNickName;
        dstBadgeInfo.iBadgeType = srcBadgeInfo.iBadgeType;
        dstBadgeInfo.iVFlag = srcBadgeInfo.iVFlag;
        dstBadgeInfo.lUid = srcBadgeInfo.lUid;
        dstBadgeInfo.bIsEnable = srcBadgeInfo.bIsEnable;
        dstBadgeInfo.bFansBadgeIsUsing = srcBadgeInfo.bFansBadgeIsUsing;
        dstBadgeInfo.sBadgeFansKey = srcBadgeInfo.sBadgeFansKey;
        dstBadgeInfo.iDayScore = srcBadgeInfo.iDayScore;
        dstBadgeInfo.bShowFansbadgeItem = srcBadgeInfo.bShowFansbadgeItem;
        dstBadgeInfo.sFloorExter = srcBadgeInfo.sFloorExter;
        dstBadgeInfo.iExtinguished = srcBadgeInfo.iExtinguished;
        dstBadgeInfo.iAgingDays = srcBadgeInfo.iAgingDays;
        dstBadgeInfo.iExtinguishDays = srcBadgeInfo.iExtinguishDays;
        dstBadgeInfo.sFansBadgeStatusTips = srcBadgeInfo.sFansBadgeStatusTips;
        dstBadgeInfo.eFansBadgeStatus = srcBadgeInfo.eFansBadgeStatus;
        dstBadgeInfo.bCurRoom = srcBadgeInfo.bCurRoom;
        dstBadgeInfo.bBottomTips = srcBadgeInfo.bBottomTips;
    }
    #region 粉丝徽章任务部分

    /// <summary>
    /// One-shot 3 s status check, created in the constructor and restarted on room entry and login.
    /// CheckFansBadgeStatusTimer_Elapsed stops it after one run.
    /// </summary>
    private readonly System.Timers.Timer _timerCheckFansBadgeStatus;
    private EnterFansStatus _EnterBtnStatus = EnterFansStatus.BeFans;
    private FansItemType _eSelItemType = FansItemType.FansGroupInfo;
    private string _sHotValue = "";

    /// <summary>
    /// Set returns true only on a real change. The hot icon is hidden only for the exact text "0",
    /// and an empty value keeps it shown.
    /// </summary>
    public string sHotValue
    {
        get => _sHotValue;
        set
        {
            if (Set(ref _sHotValue, value))
            {
                bHotIcon = sHotValue != "0";
            }
        }
    }

    private bool _bHotIcon = true;

    public bool bHotIcon
    {
        get => _bHotIcon;
        set => Set(ref _bHotIcon, value);
    }

    /// <summary>
    /// 控制挑战任务是否可见
    /// </summary>
    private bool _bShowFansTask;
    public bool bShowFansTask
    {
        get => _bShowFansTask;
        set => Set(ref _bShowFansTask, value);
    }

    /// <summary>
    /// Uid of the account last refreshed after a login. HandleLoginStateChange compares it to
    /// decide between a full reset and a flag update. Leaving a room sets it back to 0.
    /// </summary>
    private long m_lLastUid;
    private bool _bLoginStatus = false;

    /// <summary>
    /// 摄像头的FansNum
    /// </summary>
    private int _iFanNum = 0;
    public int iFanNum
    {
        get => _iFanNum;
        set => Set(ref _iFanNum, value);
    }

    /// <summary>
    /// 超级粉丝的FanNum
    /// </summary>
    private string _sSuperFanNum = "";
    public string sSuperFanNum
    {
        get => _sSuperFanNum;
        set => Set(ref _sSuperFanNum, value);
    }

    /// <summary>
    /// 守护数量
    /// </summary>
    private string _sGuardNum = "";
    public string sGuardNum
    {
        get => _sGuardNum;
        set => Set(ref _sGuardNum, value);
    }

    private BadgeInfoModel _anchorBadgeInfo = new BadgeInfoModel();
    public BadgeInfoModel AnchorBadgeInfo
    {
        get => _anchorBadgeInfo;
        set => Set(ref _anchorBadgeInfo, value);
    }
    //用于标志当前粉丝徽章为零牌
    private bool _bZeroFansBadge = false;
    public bool bZeroFansBadge
    {
        get => _bZeroFansBadge;
        set => Set(ref _bZeroFansBadge, value);
    }

    /// <summary>
    /// 粉丝徽章名字
    /// </summary>
    private string _sFansBadgeName = "";
    public string sFansBadgeName
    {
        get => _sFansBadgeName;
        set => Set(ref _sFansBadgeName, value);
    }

    /// <summary>
    /// 粉丝徽章图片
    /// </summary>
    private BitmapImage _sAnBadgeFansImage = null;
    public BitmapImage sAnBadgeFansImage
    {
        get => _sAnBadgeFansImage;
        set => Set(ref _sAnBadgeFansImage, value);
    }

    /// <summary>
    /// 未加入徽章的图片
    /// </summary>
    private BitmapImage _sOneBadgeImage = null;
    public BitmapImage sOneBadgeImage
    {
        get => _sOneBadgeImage;
        set => Set(ref _sOneBadgeImage, value);
    }

    /// <summary>
    /// 优惠亲密值信息
    /// </summary>
    /// 
    private bool _bIsFullLevel = false;
    public bool bIsFullLevel
    {
        get => _bIsFullLevel;
        set => Set(ref _bIsFullLevel, value);
    }

    /// <summary>
    /// One-second discount countdown. Setting iDisCount to a non-zero value starts it, and 0 stops
    /// it. Each tick decrements lLeftTime, and InitTimer's handler ends the offer when the time
    /// drops below 0.
    /// </summary>
    private System.Timers.Timer m_DisCountTimer = new System.Timers.Timer(1000);
    private int _iDisCount = 0;
    public int iDisCount
    {
        get => _iDisCount;
        set
        {
            Set(ref _iDisCount, value);
            if (value == 0)
            {
                m_DisCountTimer.Stop();
            }
            else
            {
                m_DisCountTimer.Start();
            }
        }
    }

    private string _sDisContent = "";
    public string sDisContent
    {
        get => _sDisContent;
        set => Set(ref _sDisContent, value);
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    private string _sLeftTime = "";
    public string sLeftTime
    {
        get => _sLeftTime;
        set => Set(ref _sLeftTime, value);
    }

    //由于lua可能传入负数，导致倒计时显示反向倒计时，真是醉了------------2020-10-21
    private long _lLeftTime = 0;
    /// <summary>
    /// The field is written directly, so only sLeftTime raises a change. Hours may exceed 24: 90061
    /// s gives "25:01:01". A negative value is stored but leaves the last non-negative text.
    /// </summary>
    public long lLeftTime
    {
        get => _lLeftTime;
        set
        {
            this._lLeftTime = value;
            if (this.lLeftTime >= 0)
            {
                var t = TimeSpan.FromSeconds(this.lLeftTime);
                var hours = (int)t.TotalHours;
                this.sLeftTime = $"{hours:D2}:{t.Minutes:D2}:{t.Seconds:D2}";
            }
        }
    }

    /// <summary>
    /// 粉丝徽章信息
    /// </summary>
    private FansGiftInfoModel _vFansGiftInfoModel = new FansGiftInfoModel();
    public FansGiftInfoModel vFansGiftInfoModel
    {
        get => _vFansGiftInfoModel;
        set => Set(ref _vFansGiftInfoModel, value);
    }

    /// <summary>
    /// Guards _mapPropTable, which SetPropList replaces and GetPropUrl reads from other callers.
    /// </summary>
    private readonly object _propTableLock = new object();
    private Dictionary<int, PropItem> _mapPropTable = new Dictionary<int, PropItem>();

    public FansQuotaType iFansQuotaType
    {
        get => _iFansQuotaType;
        set => Set(ref _iFansQuotaType, value);
    }

    /// <summary>
    /// 亲密度翻倍
    /// </summary>
    private readonly System.Timers.Timer m_QuotaCountTimer = new System.Timers.Timer(1000);
    private string _sScoreTime = "";
    private string _sScoreTimes = "";
    /// <summary>
    /// Like lLeftTime, the field is written without a change notification. A non-zero multiplier
    /// starts the one-second countdown over lScoreTime, and 0 stops it.
    /// </summary>
    public float fScoreTimes
    {
        get => _fScoreTimes;
        set
        {
            this._fScoreTimes = value;
            if (value == 0)
            {
                m_QuotaCountTimer.Stop();
            }
            else
            {
                m_QuotaCountTimer.Start();
            }
        }
    }

    public string sScoreTime
    {
        get => _sScoreTime;
        set => Set(ref _sScoreTime, value);
    }

    //由于lua可能传入负数，导致倒计时显示反向倒计时，真是醉了------------2020-10-21
    private long _lScoreTime = 0;
    /// <summary>
    /// Same formatting rule as lLeftTime: hh:mm:ss with hours past 24, and negative values leave
    /// the text unchanged.
    /// </summary>
    public long lScoreTime
    {
        get => _lScoreTime;
        set
        {
            _lScoreTime = value;
            if (this.lScoreTime >= 0)
            {
                var t = TimeSpan.FromSeconds(this.lScoreTime);
                var hours = t.TotalHours;
                sScoreTime = $"{((int)hours):D2}:{t.Minutes:D2}:{t.Seconds:D2}";
            }
        }
    }

    public string sScoreTimes
    {
        get => _sScoreTimes;
        set => Set(ref _sScoreTimes, value);
    }

    private string _sLogo = "";
    public string sLogo
    {
        get => _sLogo;
        set => Set(ref _sLogo, value);
    }

    private string _sPCJump = ""; //守护，粉丝群跳转的url
    public string sPCJump
    {
        get => _sPCJump;
        set => Set(ref _sPCJump, value);
    }

    /// <summary>
    /// Which join offer is shown. InsertFansDisCountInfo sets discount and decides extra score only
    /// when neither discount nor multiplier is active. OnGetFansGroupBannerFinish sets the
    /// multiplier for non-owners only when no discount is active.
    /// </summary>
    public enum FansQuotaType
    {
        Type_Normal,
        Type_DisCount,
        Type_Times,
        Type_ExtraScore
    }

    private FansQuotaType _iFansQuotaType = FansQuotaType.Type_Normal;
    private float _fScoreTimes = 0;
    /// <summary>
    /// Banner mode for owners: nothing, a multiplier logo, or a plain logo with a jump URL. It is
    /// chosen in OnGetFansGroupBannerFinish.
    /// </summary>
    public enum FansQuotaTips
    {
        Tips_None,
        Tips_Times,
        Tips_SkipIcons
    }
    private FansQuotaTips _iFansQuotaTips = FansQuotaTips.Tips_None;

    public FansQuotaTips iFansQuotaTips
    {
        get => _iFansQuotaTips;
        set => Set(ref _iFansQuotaTips, value);
    }

    private int _iFansBadgeExtraScore = 0;
    private int _iFansBadgeObtainLevel = 0;
    public int iFansBadgeObtainLevel
    {
        get => _iFansBadgeObtainLevel;
        set => Set(ref _iFansBadgeObtainLevel, value);
    }
    private int _iFansBadgeExtinguishStatus = 0;
    #endregion
    public int iFansBadgeExtraScore
    {
        get => _iFansBadgeExtraScore;
        set => Set(ref _iFansBadgeExtraScore, value);
    }
    #region 打卡相关
    /// <summary>
    /// Guard outranks super fan, which outranks fan. The guardian reply and notice set Guard; the
    /// super-fan path never overwrites Guard.
    /// </summary>
    public enum UserIdentity
    {
        Type_Fans,
        Type_SuperFans,
        Type_Guard,
    }

    private UserIdentity _iUserIdentity = UserIdentity.Type_Fans;

    /// <summary>
    /// 获取用户身份
    /// </summary>
    public UserIdentity iUserIdentity
    {
        get => _iUserIdentity;
        set => Set(ref _iUserIdentity, value);
    }

    /// <summary>
    /// The button text switches between done and sign-in only when the value really changes.
    /// </summary>
    private bool _bFansSign = false;
    public bool bFansSign
    {
        get => _bFansSign;
        set
        {
            if (Set(ref _bFansSign, value))
            {
                FansSignBtn = value ? "已完成" : "打卡";
            }
        }
    }

    private string _fansSignBtn = "打卡";
    public string FansSignBtn
    {
        get => _fansSignBtn;
        set => Set(ref _fansSignBtn, value);
    }

    /// <summary>
    /// Task type to done flag. TaskMapHandle writes it, LoadFansTaskCtrl reads it to pick and order
    /// the task views, and leaving a room clears it.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<int, bool> _mapTask = new System.Collections.Generic.Dictionary<int, bool>();

    private Zenterix.ChatView.Model.FansBadgeTaskItem _taskItem = new Zenterix.ChatView.Model.FansBadgeTaskItem();
    public Zenterix.ChatView.Model.FansBadgeTaskItem TaskItem
    {
        get => _taskItem;
        set => Set(ref _taskItem, value);
    }
    #endregion
    #region 视图
    public FansTaskInfoView FansTaskInfoViewCtrl { get; set; }
    /// <summary>
    /// The values double as bits: 1 | 2 = 3 is the request mask in QueryFansGroupTaskInfo.
    /// </summary>
    public enum FansTaskType
    {
        SignType = 1,//签到
        GiftType = 2,//送礼
    }

    SignTaskView SignTaskViewCtrl { get; set; }
    SendGiftTaskView SendGiftTaskViewCtrl { get; set; }
    /// <summary>
    /// 挑战任务
    /// </summary>
    private void LoadFansTaskCtrl()
    {
        Helper.InvokeOnUIAsync(() =>
        {
            try
            {
                //判断签到及送礼任务是否都满足显示条件
                bool bSignSatisfy = false;
                bool bSendGiftSatisfy = false;
                bool bIsSign = false;
                bool bIsSendGift = false;

                if (_mapTask.ContainsKey((int)FansTaskType.SignType))
                {
                    bSignSatisfy = _mapTask[((int)FansTaskType.SignType)];
                    bIsSign = true;
                    if (SignTaskViewCtrl == null)
                    {
                        SignTaskViewCtrl = new SignTaskView();
                    }
                }

                if (_mapTask.ContainsKey((int)FansTaskType.GiftType))
                {
                    bSendGiftSatisfy = _mapTask[((int)FansTaskType.GiftType)];
                    bIsSendGift = true;
                    if (SendGiftTaskViewCtrl == null)
                    {
                        SendGiftTaskViewCtrl = new SendGiftTaskView();
                    }

                }

                if (bIsSign && bIsSendGift)
                {//签到任务与送礼任务都有
                    if ((bSignSatisfy && !bSendGiftSatisfy) || (!bSignSatisfy && !bSendGiftSatisfy))
                    {//送礼任务放上面
                        FansTaskInfoViewCtrl.TaskStackPanel.Children.Clear();
                        FansTaskInfoViewCtrl.TaskStackPanel.Children.Add(SendGiftTaskViewCtrl);
                        FansTaskInfoViewCtrl.TaskStackPanel.Children.Add(SignTaskViewCtrl);
                        return;
                    }
                    else if (!bSignSatisfy && bSendGiftSatisfy)
                    {//签到任务在上
                        FansTaskInfoViewCtrl.TaskStackPanel.Children.Clear();
                        FansTaskInfoViewCtrl.TaskStackPanel.Children.Add(SignTaskViewCtrl);
                        FansTaskInfoViewCtrl.TaskStackPanel.Children.Add(SendGiftTaskViewCtrl);
                        return;
                    }
                }
                if (!FansTaskInfoViewCtrl.TaskStackPanel.Children.Contains(SendGiftTaskViewCtrl) && bIsSendGift)
                {//送礼任务先加载到列表
                    FansTaskInfoViewCtrl.TaskStackPanel.Children.Add(SendGiftTaskViewCtrl);
                }
                else if (FansTaskInfoViewCtrl.TaskStackPanel.Children.Contains(SendGiftTaskViewCtrl) && !bIsSendGift)
                {
                    FansTaskInfoViewCtrl.TaskStackPanel.Children.Remove(SendGiftTaskViewCtrl);
                }
                if (!FansTaskInfoViewCtrl.TaskStackPanel.Children.Contains(SignTaskViewCtrl) && bIsSign)
                {//签到任务加载到列表
                    FansTaskInfoViewCtrl.TaskStackPanel.Children.Add(SignTaskViewCtrl);
                }
                else if (FansTaskInfoViewCtrl.TaskStackPanel.Children.Contains(SignTaskViewCtrl) && !bIsSign)
                {
                    FansTaskInfoViewCtrl.TaskStackPanel.Children.Remove(SignTaskViewCtrl);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        });
    }
    #endregion

    /// <summary>
    /// Tick handlers for both countdowns, which run on thread-pool threads. Discount: lLeftTime 2
    /// goes to 1, 0, then -1, which clears the discount, so it lasts lLeftTime + 1 ticks.
    /// Multiplier: at -1 the timer stops. An owner's tips are cleared, and for a non-owner the
    /// offer type drops to Normal. This matches the branches of OnGetFansGroupBannerFinish.
    /// </summary>
    private void InitTimer()
    {
        m_DisCountTimer.Elapsed += (s, e) =>
        {
            --this.lLeftTime;
            if (this.lLeftTime < 0)
            {
                this.iDisCount = 0;
                if(this.iFansQuotaType == FansQuotaType.Type_DisCount)
                    this.iFansQuotaType = FansQuotaType.Type_Normal;
            }
        };

        m_QuotaCountTimer.Elapsed += (s, e) =>
        {
            --this.lScoreTime;
            if (this.lScoreTime < 0)
            {
                m_QuotaCountTimer.Stop();
                if (this.iFansQuotaTips == FansQuotaTips.Tips_Times && bHaveCurrentAnchorBadge)
                    this.iFansQuotaTips = FansQuotaTips.Tips_None;
                if (this.iFansQuotaType == FansQuotaType.Type_Times && !bHaveCurrentAnchorBadge)
                    this.iFansQuotaType = FansQuotaType.Type_Normal;
            }
        };
    }
    /// <summary>
    /// Room and time of the last protected fan-data fetch. Setting the time to 0 lets the next
    /// click refetch at once.
    /// </summary>
    private long LastClickPid { get; set; } = 0;
    private long LastClickTime { get; set; } = 0;

    /// <summary>
    /// 粉丝头像点击，查询消息，设置保护时间
    /// </summary>
    public void GetFansInfoCmdByProtect()
    {
        if (this.m_lCurPid == LastClickPid)
        {
            if ((DateTime.Now.Ticks - LastClickTime) <= (TimeSpan.FromSeconds(10).Ticks))
            {
                return;
            }
        }

        LastClickTime = DateTime.Now.Ticks;
        LastClickPid = m_lCurPid;
        GetFansInfoCmd();
    }

    //获取粉头像关键信息
    public void GetFansInfoCmd()
    {
        //获取粉丝数量
        GetFansNumVInfo();
        //粉丝任务信息
        QueryFansGroupTaskInfo();
        if (this.bHaveCurrentAnchorBadge)
        {
            GetFansSign();
        }
        else
        {
            ReqFansRankList(true);
            sOneBadgeImage = BagdeIcon.Instance.GetFansIcon((int)EmFansLevelType.FansLevel_One, m_lCurPid, 0, (int)EmFansBadgeType.Badge_Type_Fans, false, "", 0);
        }
        //公告Banner
        this.GetFansGroupBanner();
    }

    /// <summary>
    /// 重置粉丝信息
    /// </summary>
    private void ResetFansInfoByLeaveRoom()
    {
        this.bShowFansTask = false;
        this.iUserIdentity = UserIdentity.Type_Fans;
        this.bZeroFansBadge = false;
        this.sFansBadgeName = "";
        this.bFansSign = false;
        this.iDisCount = 0;
        this.sDisContent = "";
        this.lLeftTime = 0;
        this.LastClickPid = 0;
        this.fScoreTimes = 0;
        this.lScoreTime = 0;
        this.iFansQuotaType = FansQuotaType.Type_Normal;
        this.iFansQuotaTips = FansQuotaTips.Tips_None;
        this.iFansBadgeExtraScore = 0;
        this.iFansBadgeObtainLevel = 0;
        this.bIsFullLevel = false;
        this.m_DisCountTimer?.Stop();
        this.m_QuotaCountTimer?.Stop();
        this.sPCJump = "";
        this._mapTask?.Clear();
        this.ToastText = "";
    }

    /// <summary>
    /// Replaces the prop table under the lock and refills the gift icon URLs of the current offer,
    /// so URLs resolved before the table existed are filled in. GetPropUrl takes the same lock
    /// again, which is allowed because C# locks can be re-entered on the same thread.
    /// </summary>
    public void SetPropList(BeginPropList propList)
    {
        try
        {
            if (propList != null)
            {
                lock (_propTableLock)
                {
                    _mapPropTable = propList.vProps;
                    if (vFansGiftInfoModel != null)
                    {
                        if (vFansGiftInfoModel.iOriginalId > 0)
                        {
                            vFansGiftInfoModel.sOriginalGiftUrl = this.GetPropUrl(vFansGiftInfoModel.iOriginalId);
                        }

                        if (vFansGiftInfoModel.iDiscountId > 0)
                        {
                            vFansGiftInfoModel.sDiscountGiftUrl = this.GetPropUrl(vFansGiftInfoModel.iDiscountId);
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
    /// Returns an empty string when the table is null or lacks the id.
    /// </summary>
    private string GetPropUrl(int porpId)
    {
        string sPropUrl = "";
        lock (_propTableLock)
        {
            if (_mapPropTable != null && _mapPropTable.ContainsKey(porpId))
            {
                sPropUrl = _mapPropTable[porpId].sPropUrl;
            }
        }

        return sPropUrl;
    }

    #region 粉丝通用任务系统

    /// <summary>
    /// 查询粉丝任务
    /// </summary>
    public void QueryFansGroupTaskInfo()
    {
        try
        {
            var req = new QueryFansGroupTaskInfoReq
            {
                tUserId = FXService.Instance.UserId(true),
                lPid = m_lCurPid,
                iReqMask = (int)FansTaskType.SignType | (int)FansTaskType.GiftType
            };

            var reqTaf = new TafReq
            {
                reqPack = WupHelper.MakeupPacket(req, "wupui", "queryFansGroupTaskInfo"),
                OnCallRsp = OnQueryFansGroupTaskInfoFinish
            };
            NetService.Instance.Req(reqTaf);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Defaults are empty values, and the finally block always writes them. A failed reply, or one
    /// for another room, therefore clears the guard and super-fan counts, the hot value and
    /// TaskItem. The hot value comes from the first presenter group flagged as attendee group.
    /// Several gift tasks overwrite the same item, so the last one wins.
    /// </summary>
    private void OnQueryFansGroupTaskInfoFinish(TafRsp obj)
    {
        string sGuardNum = "";
        string sSuperFanNum = "";
        string sHotValue = "";
        //任务item置空
        var item = new FansBadgeTaskItem();
        try
        {
            if (obj.iSuccess != (int)TafCallRet.eCallSucc || obj.rspPack == null)
            {
                LogHelper.LogError($"obj.iSuccess:{obj.iSuccess}, obj.rspPack == null:{obj.rspPack == null}");
                return;
            }

            var rsp = WupHelper.PacketToResp<QueryFansGroupTaskInfoRsp>(obj.rspPack);

            if (rsp == null)
            {
                LogHelper.LogError("rsp == null");
                return;
            }
            string sLog = "";
            if (obj.retCode == (int)TafCallRet.eCallSucc && rsp.lPid == m_lCurPid)
            {
                var map = rsp.mFGEExtInfo;
                if (map.ContainsKey("iGuardianCount") && map["iGuardianCount"] != "")
                {
                    sGuardNum = map["iGuardianCount"];
                }

                if (map.ContainsKey("iSuperFansCount") && map["iSuperFansCount"] != "")
                {
                    sSuperFanNum = map["iSuperFansCount"];
                }

                var presenterGroupInfo = rsp.vPresenterGroup;
                if (presenterGroupInfo != null)
                {
                    foreach (var curPresenter in presenterGroupInfo)
                    {
                        var context = curPresenter.mpContext;
                        if (context != null && context.ContainsKey("isAttendeeGroup") && (context["isAttendeeGroup"] == "1") && context.ContainsKey("curAttendeeScore"))
                        {
                            sHotValue = context["curAttendeeScore"];
                            break;
                        }
                    }
                }

                if (rsp.vSpecialTaskList != null)
                {
                    foreach (var curItem in rsp.vSpecialTaskList)
                    {
                        // Action type 1 marks the gift task. When its prop has no icon URL,
                        // continue skips the rest: the item keeps only the prop id and URL, and
                        // the gift task is not registered.
                        if (curItem.iActionType == 1 && curItem.tTask != null)
                        {
                            //守护任务
                            var curTask = curItem.tTask;
                            if (curTask.mpContext != null)
                            {
                                //道具id
                                if (curTask.mpContext.ContainsKey("iItemId"))
                                {
                                    int.TryParse(curTask.mpContext["iItemId"], out int iPropId);
                                    item.sPropIconUrl = GetPropUrl(iPropId);
                                    item.iPropId = iPropId;
                                    if (string.IsNullOrEmpty(item.sPropIconUrl))
                                    {
                                        LogHelper.LogInfo($"propId:{iPropId} propUrl empty!");
                                        continue;
                                    }
                                }

                                //道具个数
                                if (curTask.mpContext.ContainsKey("iItemCount"))
                                {
                                    int.TryParse(curTask.mpContext["iItemCount"], out int iPropNums);
                                    item.iPropNums = iPropNums;
                                }

                                //道具个数对应单个的价格
                                if (curTask.mpContext.ContainsKey("iItemPrice"))
                                {
                                    int.TryParse(curTask.mpContext["iItemPrice"], out int iPropItemPrice);
                                    item.iPropItemPrice = iPropItemPrice;
                                }
                                //礼物描述（此部分字段与道具个数共有，不可单独存在{iItemId}x{iItemCount}）
                                var descriptionLis = curTask.sDesc.Split("{iItemId}x{iItemCount}");
                                if (descriptionLis != null && descriptionLis.Length == 2)
                                {
                                    item.sPreContent = descriptionLis[0];
                                    item.sSuffixContent = descriptionLis[1];
                                }

                                item.iState = curTask.iState;

                                //ICONURL
                                item.sIconUrl = item.sPropIconUrl;
                                //任务标题
                                item.sTaskTitle = curTask.sTitle;
                                //按钮字段
                                item.sBtnText = curTask.sButtonText;
                                item.iTaskId = curTask.iTaskId;
                                // A state of 1 counts as done for ordering the task views.
                                var badState = curTask.iState == 1;
                                //送礼任务
                                TaskMapHandle((int)FansTaskType.GiftType, badState);

                                sLog += $"iTaskId:{item.iTaskId}, iState:{item.iState}, ";
                            }
                        }
                    }
                    sLog += $"vSpecialTaskListCount:{rsp.vSpecialTaskList.Count}, ";
                }
            }

            sLog += $"rsp.lPid = {rsp.lPid}, sGuardNum = {sGuardNum}, sSuperFanNum = {sSuperFanNum}, sHotValue={sHotValue}";
            LogHelper.LogInfo(sLog);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
        finally
        {
            this.sGuardNum = sGuardNum;
            this.sSuperFanNum = sSuperFanNum;
            this.sHotValue = sHotValue;
            TaskItem = item;
        }
    }

    /// <summary>
    /// Adds or updates the task flag, then rebuilds the task views on the UI thread, once per call.
    /// </summary>
    private void TaskMapHandle(int key, bool value)
    {
        if (_mapTask.ContainsKey(key))
        {
            _mapTask[key] = value;
        }
        else
        {
            _mapTask.Add(key, value);
        }
        LoadFansTaskCtrl();
    }
    #endregion
    /// <summary>
    /// 获取摄像头的FansNum
    /// </summary>
    public void GetFansNumVInfo()
    {
        try
        {
            FansNumReq req = new FansNumReq();
            req.tUserId = FXService.Instance.UserId(true);
            req.lPid = m_lCurPid;

            TafReq reqTaf = new TafReq();
            reqTaf.reqPack = WupHelper.MakeupPacket(req, "wupui", "getFansNumVInfo");
            reqTaf.OnCallRsp = this.OnGetFansNumVInfoFinish;
            NetService.Instance.Req(reqTaf);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// The finally block writes 0 after a failure or a reply for another room, so a stale count
    /// from the previous room never stays.
    /// </summary>
    private void OnGetFansNumVInfoFinish(TafRsp obj)
    {
        var iFansNum = 0;
        try
        {
            if (obj.iSuccess != (int)TafCallRet.eCallSucc || obj.rspPack == null)
            {
                LogHelper.LogError($"obj.iSuccess:{obj.iSuccess}, obj.rspPack == null:{obj.rspPack == null}");
                return;
            }

            var rsp = WupHelper.PacketToResp<FansNumVInfo>(obj.rspPack);

            if (rsp == null)
            {
                LogHelper.LogError("rsp == null");
                return;
            }

            if (obj.retCode == (int)TafCallRet.eCallSucc && rsp.lPid == m_lCurPid)
            {
                iFansNum = rsp.iFansNum;
            }

            LogHelper.LogInfo($"obj.retCode = {obj.retCode}, rsp.lPid = {rsp.lPid}, iFanNum = {iFansNum}");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
        finally
        {
            this.iFanNum = iFansNum;
        }
    }

    /// <summary>
    /// The remaining time is always stored. The discount applies only with more than 5 s left: for
    /// example lLeftTime 3 with discount 8 skips it. Package prices are count times unit price, 2 ×
    /// 100 = 200. Extra score is decided only when neither discount nor multiplier is active. The
    /// gift model is replaced even when the reply has no offer data.
    /// </summary>
    private void InsertFansDisCountInfo(BadgeItemRsp rsp)
    {
        try
        {
            var giftInfo = new FansGiftInfoModel();
            var log = "";
            if (rsp != null)
            {
                ObtainBadgeItemInfo obtainItem = rsp.tObtainItem;
                if (obtainItem != null)
                {
                    this.lLeftTime = obtainItem.lLeftTime;
                    if (this.lLeftTime > 5)
                    {
                        this.iDisCount = obtainItem.iDiscount;
                        this.iFansQuotaType = this.iDisCount > 0 ? FansQuotaType.Type_DisCount : FansQuotaType.Type_Normal;
                        this.sDisContent = obtainItem.sContent;

                        if (obtainItem.tDiscount != null)
                        {
                            giftInfo.iDiscountCount = obtainItem.tDiscount.iItemCount;
                            giftInfo.iDiscountPrice = obtainItem.tDiscount.iItemCount * obtainItem.tDiscount.iGreenBeanPrice;
                            giftInfo.iDiscountId = obtainItem.tDiscount.iItemType;
                            giftInfo.sDiscountGiftUrl = GetPropUrl(giftInfo.iDiscountId);
                        }
                    }

                    if (obtainItem.tOriginal != null)
                    {
                        giftInfo.iOriginalCount = obtainItem.tOriginal.iItemCount;
                        giftInfo.iOriginalPrice = obtainItem.tOriginal.iItemCount * obtainItem.tOriginal.iGreenBeanPrice;
                        giftInfo.iOriginalId = obtainItem.tOriginal.iItemType;
                        giftInfo.sOriginalGiftUrl = GetPropUrl(giftInfo.iOriginalId);
                    }

                    if (iFansQuotaType != FansQuotaType.Type_DisCount && iFansQuotaType != FansQuotaType.Type_Times)
                    {
                        if ((obtainItem?.iExtraScore ?? 0) > 0)
                        {
                            iFansQuotaType = FansQuotaType.Type_ExtraScore;
                            iFansBadgeExtraScore = obtainItem?.iExtraScore ?? 0;
                            iFansBadgeObtainLevel = obtainItem?.iObtainLevel ?? 0;
                        }
                        else
                        {
                            iFansQuotaType = FansQuotaType.Type_Normal;
                            iFansBadgeExtraScore = obtainItem?.iExtraScore ?? 0;
                            iFansBadgeObtainLevel = obtainItem?.iObtainLevel ?? 0;
                        }
                    }
                    log += $"iFansQuotaType:{iFansQuotaType}, iExtraScore:{obtainItem?.iExtraScore}, iObtainLevel:{obtainItem?.iObtainLevel}, ";
                }
            }

            this.vFansGiftInfoModel = giftInfo;
            log += $"iDisCount={iDisCount}, sDisContent={sDisContent}, lLeftTime={lLeftTime}"
                  + $"iOriginalId={giftInfo.iOriginalId},iDiscountId={giftInfo.iDiscountId}"
                  + $"iOriginalCount={giftInfo.iOriginalCount},iOriginalPrice={giftInfo.iOriginalPrice}"
                  + $"iDiscountCount={giftInfo.iDiscountCount},iDiscountPrice={giftInfo.iDiscountPrice}";
            LogHelper.LogInfo(log);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Builds AnchorBadgeInfo and its icon for the current room. Needed score is next minus
    /// current: next 1000 with score 1000 gives 0, which sets bIsFullLevel. A null input stores a
    /// blank model and an empty image.
    /// </summary>
    private void InsertAnchorFansBadgeInfo(BadgeInfo rsp)
    {
        try
        {
            var badgeItemModel = new BadgeInfoModel();
            var imge = new BitmapImage();
            if (rsp != null)
            {
                badgeItemModel.lBadgeId = rsp.lBadgeId;
                badgeItemModel.sBadgeName = rsp.sBadgeName;
                badgeItemModel.iBadgeLevel = rsp.iBadgeLevel;
                badgeItemModel.iScore = rsp.iScore;
                badgeItemModel.iQuotaUsed = rsp.iQuotaUsed;
                badgeItemModel.iQuota = rsp.iQuota;
                badgeItemModel.iNextScore = rsp.iNextScore;
                badgeItemModel.iNeedScore = rsp.iNextScore - rsp.iScore;
                this.bIsFullLevel = badgeItemModel.iNeedScore <= 0;
                badgeItemModel.iVFlag = rsp.iVFlag;

                if (rsp.tSuperFansInfo != null)
                {
                    badgeItemModel.iSFFlag = rsp.tSuperFansInfo.iSFFlag;
                }

                if (rsp.iNextScore <= 0)
                    badgeItemModel.iCurBadgeScorePercentage = 0;
                else
                {
                    var tmpNum = (long)rsp.iScore;
                    tmpNum *= 100;
                    badgeItemModel.iCurBadgeScorePercentage = (uint)(tmpNum / rsp.iNextScore);
                }

                var iChangeValue = rsp.iDayScore + rsp.iQuotaUsed;

                if (iChangeValue < 0)
                {
                    badgeItemModel.sBadgeQuotaColor = "#FF737A";
                    badgeItemModel.sBadgeQuotaText = string.Format("{0}", iChangeValue);
                }
                else if (iChangeValue > 0)
                {
                    badgeItemModel.sBadgeQuotaColor = "#FF737A";
                    badgeItemModel.sBadgeQuotaText = string.Format("+{0}", iChangeValue);
                }
                else
                {
                    badgeItemModel.sBadgeQuotaColor = "#FF737A";
                    badgeItemModel.sBadgeQuotaText = string.Format("+{0}", iChangeValue);
                }

                var floorExter = "";
                if (rsp.tExternal != null)
                {
                    floorExter = rsp.tExternal.sFloorExter;
                }
                imge = BagdeIcon.Instance.GetFansIcon(
                    rsp.iBadgeLevel,
                    rsp.lBadgeId,
                    badgeItemModel.iSFFlag,
                    rsp.iCustomBadgeFlag,
                    false,
                    floorExter,
                    rsp.iExtinguished
                );
            }

            this.sAnBadgeFansImage = imge;
            this.AnchorBadgeInfo = badgeItemModel;
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// 请求公告信息
    /// </summary>
    private void GetFansGroupBanner()
    {
        try
        {
            GetFansGroupBannerReq req = new GetFansGroupBannerReq();
            req.tId = FXService.Instance.UserId();
            req.lPid = m_lCurPid;

            TafReq reqTaf = new TafReq();
            reqTaf.reqPack = WupHelper.MakeupPacket(req, "wupui", "getFansGroupBanner");
            reqTaf.OnCallRsp = this.OnGetFansGroupBannerFinish;
            NetService.Instance.Req(reqTaf);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// 处理公告信息
    /// </summary>
    /// <param name="obj"></param>
    private void OnGetFansGroupBannerFinish(TafRsp obj)
    {
        //后端逻辑，如果是亲密度翻倍且配置了图片就展示图片,否则按原逻辑走
        var iconType = FansQuotaTips.Tips_None;
        string picUrl = "";
        try
        {
            if (obj.iSuccess != (int)TafCallRet.eCallSucc || obj.rspPack == null)
            {
                LogHelper.LogError($"obj.iSuccess:{obj.iSuccess}, obj.rspPack == null:{obj.rspPack == null}");
                return;
            }

            var rsp = WupHelper.PacketToResp<GetFansGroupBannerRsp>(obj.rspPack);

            if (rsp == null)
            {
                LogHelper.LogError("rsp == null");
                return;
            }
            //vTimesBanner存的是多个亲密度倍数信息
            string sLog = $"obj.retCode = {obj.retCode}";
            if (obj.retCode == (int)TafCallRet.eCallSucc)
            {
                if (rsp.vTimesBanner is { Count: > 0 } && !string.IsNullOrEmpty(rsp.vTimesBanner[0].sLogo))
                {
                    float fTmpMul = 0.0f;
                    if (rsp.vTimesBanner.Count <= 0)
                        return;
                    var curBanner = rsp.vTimesBanner[0];
                    fTmpMul = curBanner.iScoreTimes;
                    sLog += $", banner.iScoreTimes = {curBanner.iScoreTimes}";
                    if (fTmpMul > 0)
                    {
                        if (this.bHaveCurrentAnchorBadge) //粉丝群tips，是否在本直播间的粉丝团内
                        {
                            this.lScoreTime = curBanner.lEndTS - rsp.lNow;
                            if (this.lScoreTime > 5)
                            {
                                this.fScoreTimes = fTmpMul;
                                picUrl = curBanner.sLogo;
                                iconType = string.IsNullOrEmpty(picUrl) || this.lScoreTime <= 0 ? FansQuotaTips.Tips_None : FansQuotaTips.Tips_Times;
                            }
                        }
                        else if (this.iFansQuotaType != FansQuotaType.Type_DisCount)
                        {
                            this.lScoreTime = curBanner.lEndTS - rsp.lNow;
                            if (this.lScoreTime > 5)
                            {
                                this.fScoreTimes = fTmpMul;
                                this.sScoreTimes = $"{this.fScoreTimes}倍亲密度";
                                this.iFansQuotaType = this.fScoreTimes > 0 ? FansQuotaType.Type_Times : (this.iFansBadgeExtraScore > 0 ? FansQuotaType.Type_ExtraScore : FansQuotaType.Type_Normal);
                            }
                        }
                        sLog += $", lEndTS = {curBanner.lEndTS}, rsp.lNow = {rsp.lNow}, sLogo={curBanner.sLogo}, iFansBadgeExtraScore:{iFansBadgeExtraScore}";
                    }
                }
                else
                {
                    if (this.bHaveCurrentAnchorBadge)
                    {
                        var banner = rsp.tBanner;
                        if (banner != null)
                        {
                            picUrl = banner.sLogo;
                            sPCJump = banner.sPCJump;
                            iconType = string.IsNullOrEmpty(picUrl) ? FansQuotaTips.Tips_None : FansQuotaTips.Tips_SkipIcons;
                            sLog += ", sLogo=" + banner.sLogo + ", sPCJump = " + banner.sPCJump;
                        }
                    }
                }
            }
            LogHelper.LogInfo(sLog);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
        finally
        {
            this.iFansQuotaTips = iconType;
            sLogo = picUrl;
        }
    }

    public void GetFansSign()
    {
        try
        {
            GetFansSignReq req = new GetFansSignReq();
            req.tId = FXService.Instance.UserId(true);
            req.lPid = m_lCurPid;

            TafReq reqTaf = new TafReq();
            reqTaf.reqPack = WupHelper.MakeupPacket(req, "wupui", "getFansSign");
            reqTaf.OnCallRsp = this.OnGetFansSignFinish;
            NetService.Instance.Req(reqTaf);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// 获取是否签到
    /// </summary>
    /// <param name="obj"></param>
    private void OnGetFansSignFinish(TafRsp obj)
    {
        try
        {
            if (obj.iSuccess != (int)TafCallRet.eCallSucc || obj.rspPack == null)
            {
                LogHelper.LogError($"obj.iSuccess:{obj.iSuccess}, obj.rspPack == null:{obj.rspPack == null}");
                return;
            }

            var rsp = WupHelper.PacketToResp<GetFansSignRsp>(obj.rspPack);
            if (rsp == null)
            {
                LogHelper.LogError("rsp == null");
                return;
            }

            long lResult = -1;

            if (obj.retCode == (int)TafCallRet.eCallSucc)
            {
                var iCode = rsp.iCode;
                var iPos = rsp.tSign.iPos;
                if (iCode == 0 && iPos > 0 && iPos <= 7)
                {
                    lResult = 1 << (iPos - 1);
                    lResult &= rsp.tSign.lSignInFlag;
                    this.bFansSign = lResult > 0;
                }
            }

            LogHelper.LogInfo($"ret code={obj.retCode}, icode={rsp.iCode} ,rsp.tSign.iPos={rsp.tSign.iPos}, rsp.tSign.lSignInFlag={rsp.tSign.lSignInFlag}, lResult={lResult}, msg={rsp.sMsg}");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
        finally
        {
            TaskMapHandle((int)FansTaskType.SignType, bFansSign);
        }
    }

    public void SetFansSign()
    {
        try
        {
            FansSignReq req = new FansSignReq();
            req.tId = FXService.Instance.UserId(true);
            req.lPid = m_lCurPid;

            TafReq reqTaf = new TafReq();
            reqTaf.reqPack = WupHelper.MakeupPacket(req, "wupui", "setFansSign");
            reqTaf.OnCallRsp = this.OnSetFansSignFinish;
            NetService.Instance.Req(reqTaf);
            LogHelper.LogInfo($"FansSignReq: req.tId={req.tId}, req.lPid={req.lPid}");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Success marks sign-in done and reorders the task views. Otherwise a non-empty server message
    /// is shown as a toast for 3 s.
    /// </summary>
    private void OnSetFansSignFinish(TafRsp obj)
    {
        try
        {
            if (obj.iSuccess != (int)TafCallRet.eCallSucc || obj.rspPack == null)
            {
                LogHelper.LogError($"obj.iSuccess:{obj.iSuccess}, obj.rspPack == null:{obj.rspPack == null}");
                return;
            }

            var rsp = WupHelper.PacketToResp<FansSignRsp>(obj.rspPack);
            if (rsp == null)
            {
                LogHelper.LogError("rsp == null");
                return;
            }

            if (obj.retCode == (int)TafCallRet.eCallSucc)
            {
                if (rsp.iCode == 0)
                {
                    bFansSign = true;
                    TaskMapHandle((int)FansTaskType.SignType, bFansSign);
                }
                else
                {
                    if (!string.IsNullOrEmpty(rsp.sMsg))
                    {
                        this.ToastText = rsp.sMsg;
                    }
                }
            }

            LogHelper.LogInfo($"obj.retCode = {obj.retCode}, rsp.iCode={rsp.iCode}, rsp.sMsg={rsp.sMsg}");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Makes the user a guard only when the push names this user as guardian of the current room's
    /// presenter with a positive level. It also clears LastClickTime so the next click refetches.
    /// </summary>
    private void OnCallGuardianPresenterInfoNotice(List<byte> obj)
    {
        try
        {
            var rsp = WupHelper.ByteToResp<GuardianPresenterInfoNotice>(obj.ToArray());
            if (rsp == null)
            {
                return;
            }

            if ((FXService.Instance.UserId().lUid == rsp.lGuardianUid) && (m_lCurPid == rsp.lUid) && (rsp.iLevel > 0))
            {
                iUserIdentity = UserIdentity.Type_Guard;
                LastClickTime = 0;
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    public void GetOneUserGuardian()
    {
        try
        {
            GetOneUserGuardianReq req = new GetOneUserGuardianReq();
            req.tUid = FXService.Instance.UserId();
            req.lPid = m_lCurPid;

            TafReq reqTaf = new TafReq();
            reqTaf.reqPack = WupHelper.MakeupPacket(req, "liveui", "GetOneUserGuardian");
            reqTaf.OnCallRsp = this.OnGetOneUserGuardianFinish;
            NetService.Instance.Req(reqTaf);
            LogHelper.LogInfo($"GetOneUserGuardianReq: req.tUid={req.tUid}, req.lPid={req.lPid}");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// The finally block always recomputes identity: guard when the reply says so, otherwise super
    /// fan from HasRoomSuperFansBadge, otherwise fan. A failed reply therefore falls back to the
    /// super-fan check.
    /// </summary>
    private void OnGetOneUserGuardianFinish(TafRsp obj)
    {
        var isGuard = false;
        try
        {
            if (obj.iSuccess != (int)TafCallRet.eCallSucc || obj.rspPack == null)
            {
                LogHelper.LogError($"obj.iSuccess:{obj.iSuccess}, obj.rspPack == null:{obj.rspPack == null}");
                return;
            }

            var rsp = WupHelper.PacketToResp<GuardPresenterInfo>(obj.rspPack);
            if (rsp == null)
            {
                LogHelper.LogError($"rsp == null:{(rsp == null)}");
                return;
            }

            if (obj.retCode == (int)TafCallRet.eCallSucc)
            {
                isGuard = rsp.iLevel > 0;
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
        finally
        {
            if (isGuard)
            {
                iUserIdentity = UserIdentity.Type_Guard;
            }
            else if (HasRoomSuperFansBadge)
            {
                iUserIdentity = UserIdentity.Type_SuperFans;
            }
            else
            {
                iUserIdentity = UserIdentity.Type_Fans;
            }
        }
    }

    /// <summary>
    /// Posts a gift send for the discounted or the regular package, each carrying its precomputed
    /// total price. It returns before posting when no offer model exists. Clearing LastClickTime
    /// lets the next click fetch the new membership, and the join popup closes.
    /// </summary>
    public void JoinFansGroup(bool isDisCount)
    {
        try
        {
            var sendGift = new SendGift();
            sendGift.lPid = m_lCurPid;
            if (vFansGiftInfoModel == null)
            {
                return;
            }

            if (isDisCount)
            {
                sendGift.iPropsId = vFansGiftInfoModel.iDiscountId;
                sendGift.iCount = vFansGiftInfoModel.iDiscountCount;
                sendGift.iPropsGreenBean = vFansGiftInfoModel.iDiscountPrice;
                sendGift.sIconUrl = GetPropUrl(vFansGiftInfoModel.iDiscountId);
                sendGift.sSourceType = "fansgroup";
            }
            else
            {
                sendGift.iPropsId = vFansGiftInfoModel.iOriginalId;
                sendGift.iCount = vFansGiftInfoModel.iOriginalCount;
                sendGift.iPropsGreenBean = vFansGiftInfoModel.iOriginalPrice;
                sendGift.sIconUrl = GetPropUrl(vFansGiftInfoModel.iOriginalId);
                sendGift.sSourceType = "fansgroup";
            }
            LogHelper.LogInfo($"JoinFansGroup: msg.lPid={sendGift.lPid}, msg.iPropsId={sendGift.iPropsId}, msg.iCount={sendGift.iCount}, " +
                              $"msg.iPropsGreenBean={sendGift.iPropsGreenBean}, msg.sIconUrl={sendGift.sIconUrl}");
            BelvaTra.MsgBus.MsgService.PostMsg(sendGift);
            LastClickTime = 0;
            if (_FansPhotoCtrlLayout != null && _FansPhotoCtrlLayout.FansGroupHintPopup.IsOpen)
            {
                _FansPhotoCtrlLayout.FansGroupHintPopup.IsOpen = false;
            }

        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    //监听总线，获取粉丝群状态
    void OnInvokeBusRecv(JceStruct jce, IMsgBus sender)
    {
        try
        {
            if (jce.GetType().ToString() == typeof(ExtraDiyButtonsUpdate).ToString())
            {
                var rsp = WupHelper.JceToResp<ExtraDiyButtonsUpdate>(jce);
                var bShowResult = false;
                foreach (var curButton in rsp.vButtonList)
                {
                    var showKey = FXService.Instance.bDevEnv ? 1073 : 9593;

                    if (curButton.id == showKey)
                    {
                        bShowResult = curButton.bShow;
                        break;
                    }
                }

                this.bShowFansTask = bShowResult;
            }
            else if (jce.GetType().ToString() == typeof(LoginStateChangeNotcie).ToString())
            {
                LastClickTime = 0;
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// An empty URL opens nothing but is still logged. With loginState the URL is first passed
    /// through GetWebTokenUri. UseShellExecute lets the operating system open it with the default
    /// handler.
    /// </summary>
    public void OpenUrl(string baseUrl, bool loginState = false)
    {
        try
        {
            var url = baseUrl;

            if (url != "")
            {
                if (loginState)
                {
                    url = LoginService.Instance.GetWebTokenUri(baseUrl);
                }

                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url)
                { UseShellExecute = true });
            }

            LogHelper.LogInfo($"url={baseUrl}");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Posts a recharge request in guard mode for the current presenter. OpenSuperFansCmd below
    /// does the same in annual mode and also sends the game id.
    /// </summary>
    public void OpenGuardCmd()
    {
        try
        {
            var msgSvr = new ShowRecharge();
            msgSvr.iMode = (int)ERC.ERC_GUARD;
            msgSvr.lPid = m_lCurPid;
            BelvaTra.MsgBus.MsgService.PostMsg(msgSvr);
            LogHelper.LogInfo($"lPid={msgSvr.lPid}");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    public void OpenSuperFansCmd()
    {
        try
        {
            var msgSvr = new ShowRecharge();
            msgSvr.iMode = (int)ERC.ERC_ANNUAL;
            msgSvr.lPid = m_lCurPid;
            msgSvr.iGameId = iCurGameId;
            BelvaTra.MsgBus.MsgService.PostMsg(msgSvr);
            LogHelper.LogInfo($"lPid:{msgSvr.lPid},iGameId:{msgSvr.iGameId}");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }
}
