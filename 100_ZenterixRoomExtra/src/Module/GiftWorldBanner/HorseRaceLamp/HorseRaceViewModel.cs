/*
 * Turns server push notices about room entries, noble and guard purchases, treasure results, item
 * rankings and news tickers into banner display models, and queues them for a display layout. The
 * constructor schedules a task that registers a room enter/exit listener and seven signal
 * handlers, each registered together with IsNoticeOK. Most handlers return early in TV play mode
 * or when video effects are filtered. They then decode their Jce payload, build a model with text
 * and brushes from the static style tables, and hand it to PutModelToWaitCache. They then ask the
 * UI thread to run raceLayout.Update. GetOneHorseRaceData hands entries out from the front of the
 * shared vWaitModel list, and leaving a room clears that list and the layout's effects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using BelvaTra.Dispatcher;
using BelvaTra.Net;
using BelvaTra.Log;
using ZENTERIX;
using Zenterix.MsgBus.UPWork;
using BelvaTra;
using Zenterix.RoomExtra.UPLoad;
using BelvaTra.UILibrary.Wnd.Utils;
using Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Model;
using Zenterix.MsgBus;
using Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Layout;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp
{
    /// <summary>
    /// 房间内横幅ViewModel
    /// </summary>
    public class HorseRaceViewModel
    {
        #region 实例化
        /// <summary>
        /// Lazy's default mode is thread-safe, so concurrent first reads of Instance build one
        /// object, and that first read is what triggers the signal registration below.
        /// </summary>
        private static readonly Lazy<HorseRaceViewModel> lazy = new Lazy<HorseRaceViewModel>(() =>
        {
            return new HorseRaceViewModel();
        });
        public static HorseRaceViewModel Instance => lazy.Value;

        /// <summary>
        /// The constructor returns at once; registration happens later on the scheduled task, so no
        /// handler is attached until that task has run.
        /// </summary>
        public HorseRaceViewModel()
        {
            try
            {
                // Every call sits in one try, so an exception thrown by an early registration
                // stops the ones after it and is swallowed without trace.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // The listener is keyed by the full type name string of
                        // LoadGiftWorldBanner, and DoOnEnterRoom receives the published event
                        // object.
                        UIDispatcher.Instance.RegisterAsync(typeof(LoadGiftWorldBanner).ToString(), DoOnEnterRoom);

                        // Each handler below receives the raw payload bytes as a List<byte> and
                        // decodes them itself.
                        NetImpl.RegisterSignal((int)EWebSocketCommandType.EWSCmdS_VipEnterBanner_Notice, OnCallVipEnterBanner, IsNoticeOK);//进场
                        NetImpl.RegisterSignal((int)EWebSocketCommandType.EWSCmdS_NewNobleNotice_Notice, OnCallNewNobleNotice, IsNoticeOK);//开通或续费贵族
                        NetImpl.RegisterSignal((int)EWebSocketCommandType.EWSCmdS_ActPresenterInfo_notice, OnCallGuardianPresenterInfoNotice, IsNoticeOK);//开通或续费守护
                        NetImpl.RegisterSignal((int)EWebSocketCommandType.EWSCmdS_TreasureResultBroadcast_Notify, OnCallTreasureResultBroadcast, IsNoticeOK);//道具寻宝（开宝箱）
                        NetImpl.RegisterSignal((int)EWebSocketCommandType.EWSCmdS_SendItemNotify_Notify, OnCallItemGameTopNotify, IsNoticeOK);//送高级道具
                        NetImpl.RegisterSignal((int)EWebSocketCommandType.EWSCmdS_NewsTicker_Notice, OnCallNewsTickerNotice, IsNoticeOK);//普通新闻键播放
                        NetImpl.RegisterSignal((int)EWebSocketCommandType.EWSCmdS_NewNobleLevelNotice_Notice, OnCallNewNobleLevelNotice, IsNoticeOK);//开通或续费超神贵族
                    }
                    catch { }
                }, CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);
            }
            catch { }
        }
        #endregion

        #region  获取基础数据
        /// <summary>
        /// Shared queue of mixed model types (NobleModel, GuardModel, NobleEnterModel,
        /// GuardEnterModel, TreasureResultModel, TreasurePropertyModel, GeneralTextHorseRaceModel),
        /// written by the signal handlers and read by GetOneHorseRaceData; every change happens
        /// under a lock on the list itself, and index 0 is the next entry handed out.
        /// </summary>
        List<object> vWaitModel = new List<Object>();
        /// <summary>
        /// Returns false only in rooms of type ERT_CALLGAME; every other room type returns true.
        /// </summary>
        private bool IsNoticeOK()
        {
            //特别的游戏直播间不弹房间内横幅
            return ((ERoomType)ActivityWork.curRoomType != ERoomType.ERT_CALLGAME);
        }
        /// <summary>
        /// 进出房间处理
        /// </summary>
        /// <param name="obj"></param>
        private void DoOnEnterRoom(Object obj)
        {
            try
            {
                // Any payload that is not a LoadGiftWorldBanner becomes null here and is ignored.
                LoadGiftWorldBanner pEventType = obj as LoadGiftWorldBanner;
                if (pEventType == null)
                {
                    return;
                }
                // Entering a room does nothing here; only an exit event (bEnter false) clears
                // pending and displayed banners.
                if (pEventType.bEnter == false)//退出房间
                {
                    CleanData();
                }
            }
            catch { }
        }

        /// <summary>
        /// 清除房间内的数据 包括UI展示数据和待播数据
        /// </summary>
        private void CleanData()
        {
            try
            {
                // The queue is emptied first, under the same lock the writers use, so no stale
                // entry can be handed out after the exit.
                lock (vWaitModel)
                {
                    vWaitModel.Clear();
                }
                // raceLayout stays null until outside code assigns it, so clearing only the queue
                // is possible before a layout exists.
                if (raceLayout != null)
                {
                    raceLayout.CleanEffect();
                }
            }
            catch { }
        }

        /// <summary>
        /// Entries from the current user jump the queue; all others are appended only while fewer
        /// than 200 are waiting. For example, with 200 entries queued, another viewer's event is
        /// dropped silently, while the user's own event still goes in at index 0 as the 201st.
        /// Several own events in a row end up newest first, because each one is inserted ahead of
        /// the last.
        /// </summary>
        private void PutModelToWaitCache(long modelUid, Object model)
        {
            try
            {
                bool bFirstModel = false;
                if (CenterInfo.Instance.UserId().lUid == modelUid)//如果是自己，最优先处理,防止数据停滞在高等级守护入场那里
                {
                    bFirstModel = true;
                }
                lock (vWaitModel)
                {
                    if (bFirstModel == true)
                    {
                        // The front insert ignores the 200 limit, so the list can grow past 200
                        // through the current user's own events.
                        vWaitModel.Insert(0, model);
                    }
                    else//暂时队列控制在200条
                    {
                        if (vWaitModel.Count < 200)
                        {
                            vWaitModel.Add(model);
                        }
                    }
                }
            }
            catch { }
        }
        //通知UI线程刷新
        private void UpdateHorseRaceLayout()
        {
            // Update is posted asynchronously to the UI thread, so the handler returns before the
            // layout reads the queue. With no layout attached, nothing is posted and queued
            // entries simply wait.
            try
            {
                if (raceLayout != null)
                {
                    DispatcherHelper.InvokeOnUIAsync(()=> {
                        try
                        {
                            raceLayout.Update();//先发送一轮Update
                        }
                        catch { }
                    });
                }
            }
            catch { }
        }

        /// <summary>
        /// Assigned from outside this class; CleanData and UpdateHorseRaceLayout both treat null as
        /// "no layout yet".
        /// </summary>
        public HorseRaceLayout raceLayout { get; set; } = null;//横幅显示UI层

        /// <summary>
        /// 通知UI取得一条数据
        /// </summary>
        /// <returns></returns>
        public Object GetOneHorseRaceData()
        {
            // Removes and returns the front entry. It returns null when the list is empty or when
            // any step throws, so callers must handle null.
            try
            {
                // The empty check runs before taking the lock, so an idle poll returns null
                // without locking.
                if (vWaitModel == null || vWaitModel.Count == 0)
                {
                    return null;
                }
                lock (vWaitModel)
                {
                    Object obj = vWaitModel.ElementAt(0);
                    vWaitModel.RemoveAt(0);
                    return obj;
                }
            }
            catch { }
            return null;
        }

        //贵族，守护因为使用同一个模板，通用字体颜色。
        private static Dictionary<int, NobleDef> NobleOpenDefDic = new Dictionary<int, NobleDef>(){ //开通或续费贵族
            { (int)ENobleType.E_NOBLE_MARQUIS, new NobleDef(){ //侯爵
                NobleText = "公爵",
                UserNickFore = new SolidColorBrush(Color.FromRgb(254, 233, 0)),
                PNickFore = new SolidColorBrush(Color.FromRgb(255, 255, 255)),
                TagFore = new SolidColorBrush(Color.FromRgb(254, 233, 0))
            }},
            { (int)ENobleType.E_NOBLE_DUKE, new NobleDef(){ //公爵
                NobleText = "君王",
                UserNickFore = new SolidColorBrush(Color.FromRgb(254, 233, 0)),
                PNickFore = new SolidColorBrush(Color.FromRgb(255, 255, 255)),
                TagFore = new SolidColorBrush(Color.FromRgb(254, 233, 0))
            }},
            { (int)ENobleType.E_NOBLE_KING, new NobleDef(){ //君王
                NobleText = "帝皇",
                UserNickFore = new SolidColorBrush(Color.FromRgb(163, 0, 0)),
                PNickFore = new SolidColorBrush(Color.FromRgb(255, 255, 255)),
                TagFore = new SolidColorBrush(Color.FromRgb(163, 0, 0))
            }},
            { -1, new NobleDef(){ //新超神贵族
                NobleText = "超神·帝皇",
                UserNickFore = new SolidColorBrush(Color.FromRgb(163, 0, 0)),
                PNickFore = new SolidColorBrush(Color.FromRgb(103, 52, 1)),
                TagFore = new SolidColorBrush(Color.FromRgb(163, 0, 0))
            }}
        };

        /// <summary>
        /// Chosen for guard notices whose level is at least E_GUARD_SILVER; the same brush objects
        /// are shared by every model that uses them.
        /// </summary>
        private static GuardDef HighGuardDef = new GuardDef()//守护,等级>=12
        {

            UserNickFore = new SolidColorBrush(Color.FromRgb(253, 215, 123)),//#FFFDD77B
            PNickFore = new SolidColorBrush(Color.FromRgb(255, 255, 255)),//#FFFFFFFF
            DurationFore = new SolidColorBrush(Color.FromRgb(255, 216, 122))//#FFFFD87A
        };

        /// <summary>
        /// Chosen for guard notices below E_GUARD_SILVER.
        /// </summary>
        private static GuardDef LowGuardDef = new GuardDef()//守护,等级<12
        {
            UserNickFore = new SolidColorBrush(Color.FromRgb(255, 173, 112)),//FFFFAD70
            PNickFore = new SolidColorBrush(Color.FromRgb(255, 255, 255)),//#FFFFFFFF
            DurationFore = new SolidColorBrush(Color.FromRgb(254, 173, 113))//FFFEAD71
        };
        #endregion

        #region  各种数据接收解析的回调响应
        //爵位进场
        private static Dictionary<int, NobleEnterDef> NobleEnterDefDic = new Dictionary<int, NobleEnterDef>(){
            { (int)ENobleType.E_NOBLE_0, new NobleEnterDef(){
                MountText = "",
                UserNickFore = new SolidColorBrush(Color.FromRgb(255, 204, 0)),
                TagFore = new SolidColorBrush(Color.FromRgb(255, 255, 255))
            }},
            { (int)ENobleType.E_NOBLE_1, new NobleEnterDef(){
                MountText = "",
                UserNickFore = new SolidColorBrush(Color.FromRgb(255, 204, 0)),
                TagFore = new SolidColorBrush(Color.FromRgb(255, 255, 255))
            }},
            { (int)ENobleType.E_NOBLE_2, new NobleEnterDef(){
                MountText = "",
                UserNickFore = new SolidColorBrush(Color.FromRgb(255, 204, 0)),
                TagFore = new SolidColorBrush(Color.FromRgb(255, 255, 255))
            }},
            { (int)ENobleType.E_NOBLE_3, new NobleEnterDef(){
                MountText = "",
                UserNickFore = new SolidColorBrush(Color.FromRgb(255, 204, 0)),
                TagFore = new SolidColorBrush(Color.FromRgb(255, 255, 255))
            }},
            { (int)ENobleType.E_NOBLE_MARQUIS, new NobleEnterDef(){ //侯爵
                MountText = "红岩雄狮",
                UserNickFore = new SolidColorBrush(Color.FromRgb(255, 204, 1)),
                TagFore = new SolidColorBrush(Color.FromRgb(255, 255, 255))
            }},
            { (int)ENobleType.E_NOBLE_DUKE, new NobleEnterDef(){ //公爵
                MountText = "独角灵兽",
                UserNickFore = new SolidColorBrush(Color.FromRgb(255, 204, 1)),
                TagFore = new SolidColorBrush(Color.FromRgb(255, 255, 255))
            }},
            { (int)ENobleType.E_NOBLE_KING, new NobleEnterDef(){ //君王
                MountText = "焰世火龙",
                UserNickFore = new SolidColorBrush(Color.FromRgb(175, 7, 2)),
                TagFore = new SolidColorBrush(Color.FromRgb(255, 255, 255))
            }},
            { -1, new NobleEnterDef(){ //新超神贵族
                MountText = "创世巨龙·卓耿",
                UserNickFore = new SolidColorBrush(Color.FromRgb(175, 7, 2)),
                TagFore = new SolidColorBrush(Color.FromRgb(104, 53, 2))
            }}
        };

        /// <summary>
        /// Handles room entry. A noble level above E_NOBLE_3 and up to E_NOBLE_KING, or a mount
        /// flag above EMFT_NULLPET, queues a NobleEnterModel. Only when that did not happen can a
        /// guard entry be queued. A viewer who qualifies for both therefore gets a single noble or
        /// mount banner.
        /// </summary>
        void OnCallVipEnterBanner(List<byte> vData)//1、进场双飘，5秒限制
        {
            try
            {
                if (MiniVideo.g_roomPlayMode == (uint)EBroadCastMode.EBCM_TV || CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterVideoEffect)
                {
                    return;
                }
                // A fresh stream is built from a copy of the payload bytes, and ReadFrom fills the
                // new notice object in place.
                var pJceInputStream = new Wup.Jce.JceInputStream(vData.ToArray());
                VipEnterBanner pNotice = new VipEnterBanner();
                pNotice.ReadFrom(pJceInputStream);
                if (pNotice == null)
                {
                    return;
                }
                bool bHorseRaceLampShow = false;
                // The noble range is exclusive at E_NOBLE_3 and inclusive at E_NOBLE_KING. A
                // viewer at or below E_NOBLE_3 with a mount still enters this branch through the
                // mount test.
                if ((pNotice.tNobleInfo != null && pNotice.tNobleInfo.iNobleLevel > (int)ENobleType.E_NOBLE_3 && pNotice.tNobleInfo.iNobleLevel <= (int)ENobleType.E_NOBLE_KING)
                || (pNotice.tRidePetInfo != null && pNotice.tRidePetInfo.iPetFlag > (int)EMountFlagType.EMFT_NULLPET))//爵位，座驾
                {
                    NobleEnterModel model = new NobleEnterModel() { };
                    if (pNotice.tNobleInfo != null)
                    {
                        model.tNobleLevel.iNobleLevel = pNotice.tNobleInfo.iNobleLevel;
                        if (pNotice.tNobleInfo.tLevelAttr != null)
                        {
                            model.tNobleLevel.iAttrType = pNotice.tNobleInfo.tLevelAttr.iAttrType;
                        }
                    }
                    model.UserNick = pNotice.sNickName;
                    // Special-attribute users are looked up under key -1 in NobleEnterDefDic
                    // instead of their numeric level, so they get the custom mount text and darker
                    // tag brush.
                    int iNobleLevel = model.tNobleLevel.iNobleLevel;
                    if (model.tNobleLevel.iAttrType == (int)ENobleType.E_NOBLE_SPECIAL)//是特殊用户，超神用户需要特殊处理
                    {
                        iNobleLevel = -1;//-1是新超神贵族自定义枚举值类型
                    }
                    UserRidePetInfo pGetRidePetInfo = pNotice.tRidePetInfo;
                    // This is an OR. A pet id alone can enter this branch with a level missing
                    // from the dictionary; the style colours then keep their defaults.
                    if (NobleEnterDefDic.ContainsKey(iNobleLevel) || (pGetRidePetInfo != null && pGetRidePetInfo.lPetId > 0))
                    {
                        // NobleEnterDefDic holds E_NOBLE_0 to E_NOBLE_3, E_NOBLE_MARQUIS,
                        // E_NOBLE_DUKE, E_NOBLE_KING and -1, so each qualifying level in the range
                        // has an entry.
                        if (NobleEnterDefDic.ContainsKey(iNobleLevel))
                        {
                            model.UserNickFore = NobleEnterDefDic[iNobleLevel].UserNickFore;
                            model.MountTextFore = NobleEnterDefDic[iNobleLevel].TagFore;
                        }
                        // A mount with its own id overrides the level's default mount text with
                        // the notice's action and name, and records the id in lDiyPetId.
                        if (pGetRidePetInfo != null && pGetRidePetInfo.lPetId > 0)//有座驾，解析特殊动画
                        {
                            model.MountText = string.Format("{0}{1}驾临直播间！", pGetRidePetInfo.sPetAction, pGetRidePetInfo.sPetName);
                            model.lDiyPetId = pGetRidePetInfo.lPetId;
                        }
                        else//只显示座驾，
                        {
                            // Reached only when the outer test passed through ContainsKey, since
                            // the mount part of it was false, so this lookup finds its entry.
                            // Levels E_NOBLE_0 to E_NOBLE_3 have an empty MountText here.
                            model.MountText = string.Format("骑着{0}驾临直播间！", NobleEnterDefDic[iNobleLevel].MountText);
                        }
                    }
                    // The flag is set even when the inner block was skipped, so the guard branch
                    // below never runs once this branch is taken.
                    bHorseRaceLampShow = true;
                    PutModelToWaitCache(pNotice.lUid, model);
                    UpdateHorseRaceLayout();//推送显示队列信息
                    string content = $"vip enter uid:{pNotice.lUid}, level:{model.tNobleLevel.iNobleLevel}, flag:{model.tNobleLevel.iAttrType}, pet id:{model.lDiyPetId}";
                    Logging.Impl.Info(content);
                }


                if (bHorseRaceLampShow)
                {
                    return;//贵族123无横幅入场动画
                }
                //守护
                if (pNotice.tGuardInfo != null && pNotice.tGuardInfo.lUid == pNotice.lUid//是守护
                && pNotice.tGuardInfo.iGuardLevel >= (int)EGuardUserType.E_GUARD_SILVER)//主播守护自己亲传的守护，npc守护等级为4
                {
                    // Needs guard info whose uid equals the entering user's and a guard level of
                    // at least E_GUARD_SILVER; every such model gets the shared GuardEnterNickFore
                    // brush.
                    GuardEnterModel model = new GuardEnterModel() { };
                    model.GuardLevel = pNotice.tGuardInfo.iGuardLevel;
                    model.UserNick = pNotice.sNickName;
                    model.UserNickFore = GuardEnterNickFore;
                    PutModelToWaitCache(pNotice.lUid, model);
                    UpdateHorseRaceLayout();
                    return;
                }


            }
            catch { }
        }

        /// <summary>
        /// Instance field holding one brush object that every GuardEnterModel created by this view
        /// model points to.
        /// </summary>
        private SolidColorBrush GuardEnterNickFore = new SolidColorBrush(Color.FromRgb(255, 213, 122));
        /// <summary>
        /// Handles opening or renewing a noble rank. Notices outside the E_NOBLE_3 to E_NOBLE_KING
        /// window, exclusive below and inclusive above, are dropped. Opening sets DataType 0 with
        /// colours from NobleOpenDefDic, renewal sets DataType 1, and any other open flag is
        /// dropped.
        /// </summary>
        void OnCallNewNobleNotice(List<byte> vData)//2、新开通爵位 20秒限制
        {
            try
            {
                if (MiniVideo.g_roomPlayMode == (uint)EBroadCastMode.EBCM_TV || CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterVideoEffect)
                {
                    return;
                }
                var pJceInputStream = new Wup.Jce.JceInputStream(vData.ToArray());
                NobleNotice pNotice = new NobleNotice();
                pNotice.ReadFrom(pJceInputStream);
                // Same window as the entry handler: E_NOBLE_MARQUIS, E_NOBLE_DUKE and E_NOBLE_KING
                // pass if they lie above E_NOBLE_3, while levels at or below it return here.
                if (pNotice == null || pNotice.tNobleInfo == null || pNotice.tNobleInfo.tLevel == null
                || pNotice.tNobleInfo.tLevel.iNobleLevel <= (int)ENobleType.E_NOBLE_3
                || pNotice.tNobleInfo.tLevel.iNobleLevel > (int)ENobleType.E_NOBLE_KING)
                {
                    return;
                }
                NobleModel model = new NobleModel() { };
                if (pNotice.tNobleInfo.iOpenFlag == (int)ENoble_OpenFlag.E_NOBLE_OPEN)//开通
                {
                    model.DataType = 0;
                    model.tNobleLevel = pNotice.tNobleInfo.tLevel;
                    model.UserNick = pNotice.tNobleInfo.sNickName;
                    model.PNick = pNotice.tNobleInfo.sPNickName;
                    model.NobleText = pNotice.tNobleInfo.sName;
                    int iNobleLevel = model.tNobleLevel.iNobleLevel;
                    if (model.tNobleLevel.iAttrType == (int)ENobleType.E_NOBLE_SPECIAL)//是特殊用户，超神用户需要特殊处理
                    {
                        iNobleLevel = -1;//-1是新超神贵族自定义枚举值类型
                    }
                    // NobleOpenDefDic has entries for E_NOBLE_MARQUIS, E_NOBLE_DUKE, E_NOBLE_KING
                    // and -1; a level without an entry keeps the model's default black brushes.
                    if (NobleOpenDefDic != null && NobleOpenDefDic.ContainsKey(iNobleLevel))
                    {
                        model.UserNickFore = NobleOpenDefDic[iNobleLevel].UserNickFore;
                        model.PNickFore = NobleOpenDefDic[iNobleLevel].PNickFore;
                        model.NobleTextFore = NobleOpenDefDic[iNobleLevel].TagFore;
                    }
                }
                else if (pNotice.tNobleInfo.iOpenFlag == (int)ENoble_OpenFlag.E_NOBLE_RENEW)//续费,贵族等级已经>=5 的用户才能续费
                {
                    // Renewals set no brushes, so all three keep NobleModel's black defaults.
                    model.DataType = 1;
                    model.tNobleLevel = pNotice.tNobleInfo.tLevel;
                    model.UserNick = pNotice.tNobleInfo.sNickName;
                    model.PNick = pNotice.tNobleInfo.sPNickName;
                    // The month count is appended to the notice's name, so a name with iMonths 3
                    // shows as the name followed by "x3".
                    model.NobleText = pNotice.tNobleInfo.sName + "x" + pNotice.tNobleInfo.iMonths;
                }
                else
                {
                    return;
                }
                PutModelToWaitCache(pNotice.tNobleInfo.lUid, model);
                UpdateHorseRaceLayout();//推送显示队列信息
            }
            catch { }
        }
        /// <summary>
        /// Handles opening or renewing a guard. It copies the notice's level, nicks and duration
        /// into a GuardModel and picks the high or low brush set by level. The entry is queued
        /// under the guardian's uid, so the current user's own purchase goes to the front.
        /// </summary>
        void OnCallGuardianPresenterInfoNotice(List<byte> vData)//3、开通或续费守护 20秒限制
        {
            try
            {
                if (MiniVideo.g_roomPlayMode == (uint)EBroadCastMode.EBCM_TV || CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterVideoEffect)
                {
                    return;
                }
                var pJceInputStream = new Wup.Jce.JceInputStream(vData.ToArray());
                GuardianPresenterInfoNotice pNotice = new GuardianPresenterInfoNotice();
                pNotice.ReadFrom(pJceInputStream);
                // Guard level zero or negative is dropped before anything is logged.
                if (pNotice == null || pNotice.iLevel <= 0)//守护等级有效性判断
                {
                    return;
                }
                try
                {
                    // Logging has its own try so a failure while formatting the log line does not
                    // stop the banner from being queued.
                    BelvaTra.Log.Logging.Impl.Info(string.Format("OnCallGuardianPresenterInfoNotice, lUid={0}, sGuardName={1}, lGuardianUid={2}, lEndTime={3}, iOpenDays={4}", pNotice.lUid, pNotice.sGuardName, pNotice.lGuardianUid, pNotice.lEndTime, pNotice.iOpenDays));
                }
                catch
                {
                }
                
                GuardModel model = new GuardModel() { };
                // GF_LONG_VALID maps to DataType 3 and every other operation type maps to 2, so
                // this handler never produces 0 or 1.
                model.DataType = pNotice.iOpType == (int)EGuardOpenFlag.GF_LONG_VALID ? 3 : 2;
                model.GuardLevel = pNotice.iLevel;
                // Integer division: 90 days gives 3, 45 gives 1, and 20 gives 0.
                model.Duration = pNotice.iOpenDays / 30;
                model.UserNick = pNotice.sGuardianNick;
                model.PNick = pNotice.sNick;
                // A null or empty guard name is replaced with the fixed default label.
                model.sGuardName = string.IsNullOrEmpty(pNotice.sGuardName) ? "守护" : pNotice.sGuardName;
                if (model.GuardLevel >= (int)EGuardUserType.E_GUARD_SILVER)
                {
                    if (HighGuardDef != null)
                    {
                        model.UserNickFore = HighGuardDef.UserNickFore;
                        model.PNickFore = HighGuardDef.PNickFore;
                        model.DurationFore = HighGuardDef.DurationFore;
                    }
                }
                else
                {
                    if (LowGuardDef != null)
                    {
                        model.UserNickFore = LowGuardDef.UserNickFore;
                        model.PNickFore = LowGuardDef.PNickFore;
                        model.DurationFore = LowGuardDef.DurationFore;
                    }
                }
                PutModelToWaitCache(pNotice.lGuardianUid, model);
                UpdateHorseRaceLayout();//推送显示队列信息
            }
            catch { }
        }
        /// <summary>
        /// Handles a treasure chest result. The nick and prize of every award user are joined in
        /// list order with "，" between them, so users A and B with prizes X and Y give "A，B" and
        /// "X，Y". A notice with no award users is dropped, and the entry is queued under the
        /// starter's uid.
        /// </summary>
        void OnCallTreasureResultBroadcast(List<byte> vData)//4、递交宝箱消息响应
        {
            try
            {
                if (MiniVideo.g_roomPlayMode == (uint)EBroadCastMode.EBCM_TV || CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterVideoEffect)
                {
                    return;
                }
                var pJceInputStream = new Wup.Jce.JceInputStream(vData.ToArray());
                TreasureResultBroadcastPacket pNotice = new TreasureResultBroadcastPacket() { };
                pNotice.ReadFrom(pJceInputStream);
                if (pNotice == null || pNotice.vAwardUsers == null || pNotice.vAwardUsers.Count <= 0)
                {
                    return;
                }

                TreasureResultModel model = new TreasureResultModel() { };
                string sUserNick = "";
                string sPrizeName = "";
                foreach (AwardUser pAwardUser in pNotice.vAwardUsers)
                {
                    if (sUserNick.Length > 0)
                    {
                        sUserNick += "，";
                    }
                    sUserNick += pAwardUser.sUserNick;
                    if (sPrizeName.Length > 0)
                    {
                        sPrizeName += "，";
                    }
                    sPrizeName += pAwardUser.sPrizeName;
                }
                model.sUserNick = sUserNick;
                model.sPrizeName = sPrizeName;
                // True only when two or more users won.
                model.bMoreThanOneAwardUsers = (pNotice.vAwardUsers.Count > 1);
                model.sStarterNick = pNotice.sStarterNick;
                model.sTreasureName = pNotice.sTreasureName;
                PutModelToWaitCache(pNotice.lStarterUid, model);
                UpdateHorseRaceLayout();//推送显示队列信息
            }
            catch { }
        }
        /// <summary>
        /// Only notices whose iItemType equals 20269 produce a banner. The model takes the
        /// presenter and sender nicks plus three ids, with lSid taken from lSubSid and lTid from
        /// lSid. The entry is queued under the sender's uid.
        /// </summary>
        void OnCallItemGameTopNotify(List<byte> vData)//5.道具送上游戏榜单，nick：4.66几渣饭送愿十二星魂，趁早上车哦！
        {
            try
            {
                if (MiniVideo.g_roomPlayMode == (uint)EBroadCastMode.EBCM_TV || CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterVideoEffect)
                {
                    return;
                }
                var pJceInputStream = new Wup.Jce.JceInputStream(vData.ToArray());
                SendItemNoticeGameBroadcastPacket pNotice = new SendItemNoticeGameBroadcastPacket() { };
                pNotice.ReadFrom(pJceInputStream);
                if (pNotice == null || pNotice.iItemType != 20269)//道具上榜:玩游戏送“愿”
                {
                    return;
                }
                TreasurePropertyModel model = new TreasurePropertyModel() { };
                model.sPresenterNick = pNotice.sPresenterNick;
                model.sUserNick = pNotice.sSenderNick;
                model.lPid = pNotice.lPresenterUid;
                model.lSid = pNotice.lSubSid;
                model.lTid = pNotice.lSid;
                PutModelToWaitCache(pNotice.lSenderUid, model);
                UpdateHorseRaceLayout();//推送显示队列信息
            }
            catch { }
        }

        /// <summary>
        /// Handles a news ticker notice. Items with empty content are skipped, and the remaining
        /// texts are concatenated only to measure the banner width. The entry is queued under uid
        /// 0, which gets front priority only if the current user's uid is 0. The info log is
        /// written even when no item was kept.
        /// </summary>
        void OnCallNewsTickerNotice(List<byte> vData)//6、新闻跑马灯
        {
            try
            {
                if (MiniVideo.g_roomPlayMode == (uint)EBroadCastMode.EBCM_TV || CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterVideoEffect)
                {
                    return;
                }
                var pJceInputStream = new Wup.Jce.JceInputStream(vData.ToArray());
                NewsTicker pNotice = new NewsTicker() { };
                pNotice.ReadFrom(pJceInputStream);
                if (pNotice == null || pNotice.vItem == null || pNotice.vItem.Count <= 0)
                {
                    BelvaTra.Log.Logging.Impl.Error("Reveive error format generate text horse race!");
                    return;
                }
                GeneralTextHorseRaceModel model = new GeneralTextHorseRaceModel() { };
                string sTempText = "";

                foreach (NewsTickerItem pItem in pNotice.vItem)
                {
                    if (pItem.sContent.Length > 0)
                    {
                        model.itemList.Add(pItem);
                        sTempText += pItem.sContent;
                    }
                }
                // If every item had empty content, nothing is queued or pushed to the layout.
                if (model.itemList.Count > 0)
                {
                    model.ShowWidth = MeasureGeneralTextHorseRaceShowWidth(sTempText);
                    PutModelToWaitCache(0, model);
                    UpdateHorseRaceLayout();//推送显示队列信息
                }

                string sInfo = "Receive generate text horse, item count:" + model.itemList.Count;
                BelvaTra.Log.Logging.Impl.Info(sInfo);
            }
            catch { }
        }
        /// <summary>
        /// Handles opening or renewing the special noble tier. Only notices whose level iAttrType
        /// equals E_NOBLE_SPECIAL pass. The model always uses DataType 0, the fixed tier name and
        /// the -1 style entry, and carries the notice's lPid, lSid and lTid.
        /// </summary>
        void OnCallNewNobleLevelNotice(List<byte> vData)//7、超神贵族开通或续费 20秒限制
        {
            try
            {
                if (MiniVideo.g_roomPlayMode == (uint)EBroadCastMode.EBCM_TV || CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterVideoEffect)
                {
                    return;
                }
                var pJceInputStream = new Wup.Jce.JceInputStream(vData.ToArray());
                NobleLevelNotice pNotice = new NobleLevelNotice();
                pNotice.ReadFrom(pJceInputStream);
                if (pNotice == null || pNotice.tNobleInfo == null || pNotice.tNobleInfo.tLevel == null || pNotice.tNobleInfo.tLevel.iAttrType != (int)ENobleType.E_NOBLE_SPECIAL)
                {
                    return;
                }
                NobleModel model = new NobleModel() { };
                model.DataType = 0;
                model.tNobleLevel = pNotice.tNobleInfo.tLevel;
                model.UserNick = pNotice.tNobleInfo.sNickName;
                model.PNick = pNotice.tNobleInfo.sPNickName;
                model.NobleText = "超神·帝皇";
                model.lPid = pNotice.tNobleInfo.lPid;
                model.lSid = pNotice.tNobleInfo.lSid;
                model.lTid = pNotice.tNobleInfo.lTid;
                model.UserNickFore = NobleOpenDefDic[-1].UserNickFore;
                model.PNickFore = NobleOpenDefDic[-1].PNickFore;
                model.NobleTextFore = NobleOpenDefDic[-1].TagFore;
                PutModelToWaitCache(pNotice.tNobleInfo.lUid, model);
                UpdateHorseRaceLayout();//推送显示队列信息
            }
            catch { }
        }

        /// <summary>
        /// Built once per instance and reused for every width measurement.
        /// </summary>
        Typeface _typeface = new Typeface(new FontFamily("微软雅黑"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
        /// <summary>
        /// Measures the text at size 14 in the named font, with SystemHelper.dWndDIP as pixels per
        /// DIP, then adds 2 and 40 and truncates to int. A text 300.6 wide gives (int)342.6 = 342.
        /// It returns -1 if measuring throws, and that value becomes the ShowWidth of the queued
        /// model.
        /// </summary>
        int MeasureGeneralTextHorseRaceShowWidth(string sText)
        {
            try
            {
                var formattedText = new System.Windows.Media.FormattedText(sText
                    , System.Globalization.CultureInfo.CurrentUICulture
                    , FlowDirection.LeftToRight
                    , _typeface, 14, Brushes.White, SystemHelper.dWndDIP);
                return (int)(formattedText.Width + 2 + 40);
            }
            catch { }
            return -1;
        }


        #endregion

    }
}
