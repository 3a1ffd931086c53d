/*
 * Collects incoming gift, noble and activity broadcasts into one shared wait list of effect models
 * that a layout pulls from. Each handler checks and filters its packet and builds a model. It then
 * puts the model at the front of the list (own sends, attribute type 66, activity effects) or at
 * the end, always under objListLock. Finally it asks the layout, on the UI thread, to refresh. A
 * repeated big gift is merged into the item already playing or waiting instead of being queued
 * again. Filter-setting changes prune the list by model type, and cleaning empties the list, the
 * layout and the related caches together.
 */
using BelvaTra.Dispatcher;
using BelvaTra.Net;
using Zenterix.Converter.Interface;
using Zenterix.MsgBus;
using Zenterix.MsgBus.Model;
using Zenterix.MsgBus.Model.WatchRoom;
using Zenterix.RoomInteractive.Module.Effect;
using Zenterix.RoomInteractive.Module.Effect.Model;
using Zenterix.RoomInteractive.ViewModel;
using BelvaTra.Log;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Wup.Jce;

namespace Zenterix.RoomInteractive.Module.Effect
{
    public class EffectViewModel
    {
        /// <summary>
        /// Instance yields one lazily built object, so the constructor's subscription and signal
        /// registration happen when Instance is first read.
        /// </summary>
        private static readonly Lazy<EffectViewModel> lazy = new Lazy<EffectViewModel>(() => new EffectViewModel());
        public static EffectViewModel Instance
        {
            get
            {
                return lazy.Value;
            }
        }

        /// <summary>
        /// UpdateEffectLayout does nothing while this is null, and the big gift path calls it
        /// directly, so it has to be assigned before effects are shown.
        /// </summary>
        public EffectLayout effectLayut { get; set; }

        public EffectViewModel()
        {
            try
            {
                WatchRoomInfo watchRoomInfo = CenterInfo.Instance.WatchRoomInfo;
                watchRoomInfo.ActEffectFilterChange += OnEffectFilterOptionChange;

                // Signal registration runs as a task on SchedulerHelper.Current rather than
                // inline. The third argument to each registration is a predicate that reads
                // InteractiveVM.Instance.bRecvChatNotice each time it is invoked.
                var _ = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // 全局公屏活动消息
                        NetImpl.RegisterSignal(6508, DoOnActivityEffectNotice, () => { return InteractiveVM.Instance.bRecvChatNotice; });
                        // 挂件升级消息
                        NetImpl.RegisterSignal(1006, DoOnNewNobleLevelNotice, () => { return InteractiveVM.Instance.bRecvChatNotice; });
                    }
                    catch { }

                }, System.Threading.CancellationToken.None, System.Threading.Tasks.TaskCreationOptions.None, SchedulerHelper.Current);
            }
            catch { }
        }

        /// <summary>
        /// Raised by WatchRoomInfo.ActEffectFilterChange and reads the current filter settings
        /// again instead of receiving them.
        /// </summary>
        void OnEffectFilterOptionChange()
        {
            try
            {
                EffectFilterSetting value = CenterInfo.Instance.WatchRoomInfo.GetFilterSetting();

                // When neither filter is on, nothing happens and items already queued are kept.
                if (value.FilterGiftEffect || value.FilterEnter)
                {
                    // Both filters on: the whole queue, the layout and the caches are cleared on
                    // the UI thread.
                    if (value.FilterGiftEffect && value.FilterEnter)
                    {
                        // 直接清理
                        DispatcherHelper.InvokeOnUIAsync(() =>
                        {
                            try { CleanData(); } catch { }
                        });
                    }
                    else
                    {
                        lock (objListLock)
                        {
                            List<object> newEffect = new List<object>();
                            foreach (object e in vWaitEffect)
                            {
                                // With only the enter filter on, noble models are dropped and gift
                                // and activity models are kept. With only the gift filter on,
                                // noble models alone survive, so big gift and activity entries are
                                // dropped.
                                if (value.FilterEnter)
                                {
                                    if (e.GetType() != typeof(NobleEffectModel))
                                        newEffect.Add(e);
                                }
                                else
                                {
                                    if (e.GetType() == typeof(NobleEffectModel))
                                        newEffect.Add(e);
                                }
                            }
                            // Building a new list instead of removing in place keeps the foreach
                            // valid. The swap happens inside the lock, so other writers see the
                            // new list.
                            vWaitEffect = newEffect;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Turns a big gift broadcast into a BigGiftSepicalEffectModel, or updates the combo of a
        /// matching effect already playing or waiting.
        /// </summary>
        public void DoItemConsumSubNotify(ZENTERIX.SendItemSubBroadcastPacket pack)
        {
            bool bIsGod;
            try
            {
                // Only packets whose streamer gift level is 3 go on; others are ignored.
                if (pack == null || pack.streamerInfo == null || pack.streamerInfo.iGiftLevel != 3)
                    return;

                // Attribute type 66 selects the god resource path and front-of-queue placement
                // below.
                bIsGod = (pack.tNobleLevel != null && pack.tNobleLevel.iAttrType == 66);
                bool bHasResFile = false;
                if (bIsGod)
                {
                    // A god sender first tries the god-specific cache folder and falls back to the
                    // normal one. The effect is dropped unless one of the folders exists on disk.
                    string res_path = GiftEffectResMgr.Instance.GetGodPropertyBigGiftCachePath(pack.iItemType);
                    bHasResFile = (res_path.Length > 0 && Directory.Exists(res_path));
                    if (!bHasResFile)
                    {
                        res_path = GiftEffectResMgr.Instance.GetPropertyBigGiftCachePath(pack.iItemType);
                        bHasResFile = (res_path.Length > 0 && Directory.Exists(res_path));
                    }
                }
                else
                {
                    string res_path = GiftEffectResMgr.Instance.GetPropertyBigGiftCachePath(pack.iItemType);
                    bHasResFile = (res_path.Length > 0 && Directory.Exists(res_path));
                }

                if (!bHasResFile)
                    return;

                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        int iPropId = pack.iItemType;
                        long lUserId = pack.lSenderUid;
                        // Combo is group size times count; for example, group 10 and count 3 give
                        // 30. This value replaces, rather than adds to, an earlier count.
                        int iComboCount = pack.iItemGroup * pack.iItemCount;
                        // True means the effect on screen had the same prop and sender and took
                        // the new count, so nothing is queued.
                        if (effectLayut.UpdateBigGiftEffectCurrentItemCombo(iPropId, lUserId, iComboCount))
                            return;

                        // The wait-list check and model building run on the thread pool, off the
                        // UI thread.
                        System.Threading.ThreadPool.QueueUserWorkItem((state) =>
                        {
                            try
                            {
                                if (CheckUpdateWaitListBigGiftEffectItemComboCount(iPropId, lUserId, iComboCount))
                                    return;

                                BigGiftSepicalEffectModel model = new BigGiftSepicalEffectModel();
                                model.iPropId = iPropId;
                                model.sNick = pack.sSenderNick;
                                model.lUserId = lUserId;
                                model.iComboCount = iComboCount;
                                model.sPropName = PropertyImpl.GetPropName(pack.iItemType);
                                model.bIsGod = bIsGod;
                                model.sAvatar = pack.iSenderIcon;
                                if (pack.tNobleLevel != null)
                                    model.iNobleLevel = pack.tNobleLevel.iNobleLevel;

                                bool first = false;
                                // The local user's own gifts and god senders jump the queue; all
                                // others wait at the end.
                                if (CenterInfo.Instance.UserId(false).lUid == lUserId || bIsGod)
                                {
                                    first = true;
                                }
                                lock (objListLock)
                                {
                                    if (first)
                                        vWaitEffect.Insert(0, model);
                                    else
                                        vWaitEffect.Add(model);
                                }
                                UpdateEffectLayout();
                            }
                            catch { }
                        });
                    }
                    catch { }
                });
            }
            catch { }
        }

        /// <summary>
        /// Guards every change to vWaitEffect, which is touched from signal, thread-pool and UI
        /// threads.
        /// </summary>
        private readonly object objListLock = new object();
        /// <summary>
        /// Holds ActivityEffectModel, BigGiftSepicalEffectModel and NobleEffectModel objects; index
        /// 0 is handed out next.
        /// </summary>
        private List<object> vWaitEffect = new List<object>();
        // 开通贵族/贵族续费, 进场特效，
        public void DoNewNobleNotice(ZENTERIX.NobleNotice pack)
        {
            try
            {
                // Only noble levels 1 through 6 are accepted.
                if (pack == null
                || pack.tNobleInfo == null
                || pack.tNobleInfo.tLevel == null
                || pack.tNobleInfo.tLevel.iNobleLevel < 1
                || pack.tNobleInfo.tLevel.iNobleLevel > 6)
                    return;

                // 过滤掉非自己频道开通的不是超神的贵族
                if (pack.tNobleInfo.iOpenFlag == 1) // 开通
                {
                    // An opening is shown only when its tid and sid match the current room.
                    if (pack.tNobleInfo.lTid != CenterInfo.Instance.lRoomTid
                        || pack.tNobleInfo.lSid != CenterInfo.Instance.lRoomSid)
                        return;
                }
                else if (pack.tNobleInfo.iOpenFlag == 2) // 续费
                {
                    if (pack.tNobleInfo.iLevel == 1) // 个人ID续费
                    {
                        if (pack.tNobleInfo.lUid != CenterInfo.Instance.UserId(false).lUid)
                            return;
                    }
                    else // 频道续费
                    {
                        if (pack.tNobleInfo.lTid != CenterInfo.Instance.lRoomTid
                        || pack.tNobleInfo.lSid != CenterInfo.Instance.lRoomSid)
                            return;
                    }
                }

                // An iOpenFlag other than 1 or 2 reaches here with no room or user check and is
                // treated as a renewal below.
                NobleEffectModel model = new NobleEffectModel();
                model.NobleLevel = pack.tNobleInfo.tLevel.iNobleLevel;
                model.NobleAttachType = pack.tNobleInfo.tLevel.iAttrType;
                model.UserNick = pack.tNobleInfo.sNickName;
                model.NobleName = pack.tNobleInfo.sName;
                model.bIsReNew = !(pack.tNobleInfo.iOpenFlag == 1);
                model.iMonths = pack.tNobleInfo.iMonths;
                model.sAvatar = pack.tNobleInfo.sLogoUrl;
                // Level 6 gets a fixed text colour; other levels keep the model's default.
                if (model.NobleLevel == 6)
                    model.sTextColor = "#A30000";

                PutNobleEffectModelToWaitCache(pack.tNobleInfo.lUid, model);
                UpdateEffectLayout();
            }
            catch { }
        }

        /// <summary>
        /// Registered for signal 6508; decodes the raw bytes as a Jce activity broadcast.
        /// </summary>
        private void DoOnActivityEffectNotice(List<byte> vData)
        {
            try
            {
                // 是否屏蔽了礼物特效
                if (CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterGiftEffect)
                    return;

                JceInputStream _buf = new JceInputStream(vData.ToArray());
                SendItemActivityNoticeBroadcastPacket cmd = new SendItemActivityNoticeBroadcastPacket();
                cmd.ReadFrom(_buf);
                // Effect ids of zero or below are ignored. Valid ones go ahead of every waiting
                // item.
                if (cmd == null || cmd.iEffectId <= 0)
                    return;

                ActivityEffectModel m = new ActivityEffectModel();
                m.iEffectId = cmd.iEffectId;
                lock (objListLock)
                {
                    vWaitEffect.Insert(0, m);
                }
                UpdateEffectLayout();

                string info = string.Format("receive activity effect id={0}", cmd.iEffectId);
                Logging.Impl.Info(info);
            }
            catch { }
        }

        /// <summary>
        /// Registered for signal 1006. Only attribute type 66 upgrades in the current room become a
        /// noble effect, and attribute 66 means it is always queued at the front.
        /// </summary>
        internal void DoOnNewNobleLevelNotice(List<byte> vData)
        {
            try
            {
                // 是否屏蔽了进场特效
                if (CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterEnter)
                    return;

                JceInputStream _buf = new JceInputStream(vData.ToArray());
                NobleLevelNotice pp = new NobleLevelNotice();
                pp.ReadFrom(_buf);

                if (pp == null || pp.tNobleInfo == null || pp.tNobleInfo.tLevel == null)
                    return;

                // 过滤条件
                // 1.非超神贵族不需要
                if (pp.tNobleInfo.tLevel.iAttrType != 66)
                    return;

                // 2.非自己频道的超神升级消息过滤掉
                if (pp.tNobleInfo.lTid != CenterInfo.Instance.lRoomTid || pp.tNobleInfo.lSid != CenterInfo.Instance.lRoomSid)
                    return;

                NobleEffectModel model = new NobleEffectModel();
                model.NobleLevel = pp.tNobleInfo.tLevel.iNobleLevel;
                model.NobleAttachType = pp.tNobleInfo.tLevel.iAttrType;
                model.UserNick = pp.tNobleInfo.sNickName;
                // Name and colour are fixed here rather than taken from the packet.
                model.NobleName = "超神·帝皇";
                model.sTextColor = "#A30000";
                model.sAvatar = pp.tNobleInfo.sLogoUrl;

                PutNobleEffectModelToWaitCache(pp.tNobleInfo.lUid, model);
                UpdateEffectLayout();
            }
            catch { }
        }

        /// <summary>
        /// Posts a layout refresh to the UI thread. With no layout attached it does nothing, and
        /// queued items wait for a later call.
        /// </summary>
        private void UpdateEffectLayout()
        {
            try
            {
                if (effectLayut != null)
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try { effectLayut.UpdateEffectLayout(); } catch { }
                    });
                }
            }
            catch { }
        }

        private void PutNobleEffectModelToWaitCache(long modelUid, NobleEffectModel model)
        {
            try
            {
                bool first = false;
                if (CenterInfo.Instance.UserId(false).lUid == modelUid || model.NobleAttachType == 66) // 仅自己开和超神等级的插入队列最前端
                    first = true;

                lock (objListLock)
                {
                    if (first)
                        vWaitEffect.Insert(0, model);
                    else
                        vWaitEffect.Add(model);
                }
            }
            catch { }
        }

        /// <summary>
        /// Public entry point that marshals CleanData onto the UI thread.
        /// </summary>
        public void CleanAll()
        {
            try { DispatcherHelper.InvokeOnUIAsync(() => { CleanData(); }); } catch { }
        }

        /// <summary>
        /// Empties, in order, the queue, the layout's current effects, the gift resource manager
        /// data and the noble effect cache. It runs on the UI thread because it touches the layout.
        /// </summary>
        private void CleanData()
        {
            try
            {
                lock (objListLock)
                {
                    vWaitEffect.Clear();
                }
                if (effectLayut != null)
                    effectLayut.CleanEffect();

                GiftEffectResMgr.Instance.CleanData();
                
                // 清理贵族特效缓存
                NobleCommon.ClearNobelEffectCache();
            }
            catch { }
        }

        /// <summary>
        /// Pops the head of the queue, so front-inserted items come out first. Returns null when
        /// the list is empty or on any error.
        /// </summary>
        public object GetOneEffectModel()
        {
            try
            {
                if (vWaitEffect == null || vWaitEffect.Count == 0)
                    return null;

                lock (objListLock)
                {
                    object m = vWaitEffect.ElementAt(0);
                    vWaitEffect.RemoveAt(0);
                    return m;
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Walks from the newest entry backwards, so only the latest queued big gift with this
        /// sender and prop gets the new count. Only exact BigGiftSepicalEffectModel instances
        /// match. Returns true when one was updated.
        /// </summary>
        private bool CheckUpdateWaitListBigGiftEffectItemComboCount(int iPropId, long lUserid, int iComboCount)
        {
            // 在等待队列，如果有UID和PROPID一样的，再送的情况下更新combo
            try
            {
                if (vWaitEffect == null || vWaitEffect.Count == 0)
                    return false;

                lock (objListLock)
                {
                    for (int i = (vWaitEffect.Count - 1); i >= 0; i--)
                    {
                        if (vWaitEffect[i].GetType() == typeof(BigGiftSepicalEffectModel))
                        {
                            BigGiftSepicalEffectModel model = vWaitEffect[i] as BigGiftSepicalEffectModel;
                            if (model.lUserId == lUserid && model.iPropId == iPropId)
                            {
                                model.iComboCount = iComboCount;
                                return true;
                            }
                        }
                    }
                }
            }
            catch { }
            return false;
        }
    }
}
