/*
 * Keeps one shared queue of pending effects, holding noble-upgrade models and big-gift items, for
 * the layout that plays them. Three notify handlers skip their work while video effects are
 * filtered or the room is not full screen. Otherwise they decode a Jce packet and pass it to an
 * Add or Handle method. Each of these filters the packet, builds a model, and inserts it into the
 * queue under objListLock, at the front for the current user or god-attribute items and at the
 * back for the rest. It then asks the layout, on the UI thread, to refresh; the layout pulls
 * models one by one through GetOneEffectModel. A FilterOptionNotice that turns on video filtering
 * empties the queue and the layout through CleanData.
 */
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdSetting;
using Zenterix.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using Wup.Jce;

namespace Zenterix.WatchFrame.GiftWorldBanner.Effect
{
    public class EffectViewModel
    {
        public static EffectViewModel _instance;

        /// <summary>
        /// Creates the single instance on first call; the private constructor means this is the
        /// only way to get one.
        /// </summary>
        public static EffectViewModel Instance()
        {
            if (null == _instance)
            {
                _instance = new EffectViewModel();
            }

            return _instance;
        }

        /// <summary>
        /// Set from outside; while it is null, UpdateEffectLayout does nothing and models only pile
        /// up in the queue.
        /// </summary>
        public EffectLayout effectLayut { get; set; }

        /// <summary>
        /// Guards every change to vWaitEffect, which is written from the UI thread, thread-pool
        /// work items and the notify handlers.
        /// </summary>
        private object objListLock = new object();

        /// <summary>
        /// Holds NobleEffectModel and BigGiftSepicalEffectItem objects mixed, so readers must check
        /// the type of what they take; index 0 is the next one to play.
        /// </summary>
        private List<object> vWaitEffect = new List<object>();

        private EffectViewModel()
        {
            // Registered once, when the singleton is built, so the handler lives as long as the
            // instance.
            CommImpl.Impl.Register(typeof(FilterOptionNotice), new Action<object>((n) =>
            {
                try
                {
                    FilterOptionNotice filterOption = n as FilterOptionNotice;
                    if (null != filterOption && filterOption.FilterVideoEffect)
                    {
                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            CleanData();
                        });
                    }
                }
                catch { }
            }));
        }

        /// <summary>
        /// Big-gift notify: decodes a SendItemSubBroadcastPacket and hands it to
        /// HandleBigGiftEffectNotice; any decode error is swallowed.
        /// </summary>
        internal void OnCallItemConsumSubNotify(long arg1, List<byte> vData)
        {
            try
            {
                // Both flags are read at arrival time, so a packet that arrives while filtering or
                // outside full screen is dropped, not queued for later.
                if (global::MsgBus.CenterInfo.Instance().bFilterVideoEffect)
                {
                    return;
                }
                if (!global::MsgBus.CenterInfo.Instance().bRoomFullScreen)
                {
                    return;
                }
                JceInputStream jso = new JceInputStream(vData.ToArray());
                SendItemSubBroadcastPacket pack = new SendItemSubBroadcastPacket();
                pack.ReadFrom(jso);
                HandleBigGiftEffectNotice(pack);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Decodes a NobleLevelNotice for the god-attribute path in
        /// AddNobleEffectModelByNobleLevelNotice.
        /// </summary>
        internal void OnCallNewNobleLevelNotice(long arg1, List<byte> vData)
        {
            try
            {
                if (global::MsgBus.CenterInfo.Instance().bFilterVideoEffect)
                {
                    return;
                }
                if (!global::MsgBus.CenterInfo.Instance().bRoomFullScreen)
                {
                    return;
                }
                JceInputStream jso = new JceInputStream(vData.ToArray());
                ZENTERIX.NobleLevelNotice pack = new ZENTERIX.NobleLevelNotice();
                pack.ReadFrom(jso);
                AddNobleEffectModelByNobleLevelNotice(pack);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Decodes a NobleNotice and passes it to AddNobleEffectModel.
        /// </summary>
        internal void OnCallNewNobleNotice(long arg1, List<byte> vData)
        {
            try
            {
                if (global::MsgBus.CenterInfo.Instance().bFilterVideoEffect)
                {
                    return;
                }
                if (!global::MsgBus.CenterInfo.Instance().bRoomFullScreen)
                {
                    return;
                }
                JceInputStream jso = new JceInputStream(vData.ToArray());
                ZENTERIX.NobleNotice pack = new ZENTERIX.NobleNotice();
                pack.ReadFrom(jso);
                AddNobleEffectModel(pack);
            }
            catch (Exception)
            {
            }
        }

        public void AddNobleEffectModel(ZENTERIX.NobleNotice pack)
        {
            try
            {
                // Only noble levels 1 to 6 are accepted; anything outside that range, or a missing
                // level object, is dropped.
                if (null == pack || null == pack.tNobleInfo || null == pack.tNobleInfo.tLevel || pack.tNobleInfo.tLevel.iNobleLevel < 1 ||
                    pack.tNobleInfo.tLevel.iNobleLevel > 6)
                {
                    return;
                }

                // Open flag 1 must match the current room; flag 2 with iLevel 1 is shown only to
                // the user it belongs to, other flag-2 notices must match the room, and any other
                // flag value passes with no check.
                if (1 == pack.tNobleInfo.iOpenFlag)
                {
                    // 贵族全局特效，需要房间ID匹配
                    if (pack.tNobleInfo.lPid != global::MsgBus.CenterInfo.Instance().lRoomPid)
                    {
                        return;
                    }
                }else if (2 == pack.tNobleInfo.iOpenFlag)
                {
                    // 贵族粉丝区别，需要区分是新开还是续费
                    if (pack.tNobleInfo.iLevel == 1)
                    {
                        // 新开
                        if (pack.tNobleInfo.lUid != global::MsgBus.CenterInfo.Instance().UserId(false).lUid)
                        {
                            // 只展示自己的新开
                            return;
                        }
                    }
                    else
                    {
                        if (pack.tNobleInfo.lPid != global::MsgBus.CenterInfo.Instance().lRoomPid)
                        {
                            return;
                        }
                    }
                }

                NobleEffectModel model = new NobleEffectModel();
                model.NobleLevel = pack.tNobleInfo.tLevel.iNobleLevel;
                model.NobleAttachType = pack.tNobleInfo.tLevel.iAttrType;
                model.UserNick = pack.tNobleInfo.sNickName;
                model.NobleName = pack.tNobleInfo.sName;
                // Any open flag other than 1 counts as a renewal, which makes the layout show the
                // month count.
                model.bIsReNew = pack.tNobleInfo.iOpenFlag != 1;
                model.iMonths = pack.tNobleInfo.iMonths;
                model.sAvatar = pack.tNobleInfo.sLogoUrl;

                // Level 6 overrides the model's default text colour.
                if (6 == model.NobleLevel)
                {
                    model.sTextColor = "#A30000";
                }

                PutNobleEffectModelToWaitCache(pack.tNobleInfo.lUid, model);

                UpdateEffectLayout();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Accepts only attribute type 66 in the current room, and always uses the fixed name and
        /// colour below.
        /// </summary>
        public void AddNobleEffectModelByNobleLevelNotice(ZENTERIX.NobleLevelNotice notice)
        {
            try
            {
                if (null == notice || null == notice.tNobleInfo || null == notice.tNobleInfo.tLevel || 66 != notice.tNobleInfo.tLevel.iAttrType ||
                    notice.tNobleInfo.lPid != global::MsgBus.CenterInfo.Instance().lRoomPid)
                {
                    return;
                }

                NobleEffectModel model = new NobleEffectModel();
                model.NobleLevel = notice.tNobleInfo.tLevel.iNobleLevel;
                model.NobleAttachType = notice.tNobleInfo.tLevel.iAttrType;
                model.UserNick = notice.tNobleInfo.sNickName;
                model.NobleName = "超神·帝皇";
                model.sTextColor = "#A30000";
                model.sAvatar = notice.tNobleInfo.sLogoUrl;

                PutNobleEffectModelToWaitCache(notice.tNobleInfo.lUid, model);

                UpdateEffectLayout();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Items for the current user or with attribute type 66 jump to the front; others are
        /// appended only while fewer than 200 are waiting, so further ones are silently dropped.
        /// </summary>
        private void PutNobleEffectModelToWaitCache(long modelUid, NobleEffectModel model)
        {
            try
            {
                bool bIsPriority = false;
                if (global::MsgBus.CenterInfo.Instance().UserId(false).lUid == modelUid || 66 == model.NobleAttachType)
                {
                    bIsPriority = true;
                }

                lock (objListLock)
                {
                    if (bIsPriority)
                    {
                        // Inserting at 0 means the newest priority item plays before older
                        // priority items.
                        vWaitEffect.Insert(0, model);
                    }
                    else
                    {
                        if (vWaitEffect.Count < 200)
                        {
                            vWaitEffect.Add(model);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Marshals the refresh to the UI thread; this is the only trigger that makes the layout
        /// pull new work.
        /// </summary>
        private void UpdateEffectLayout()
        {
            try
            {
                if (null != effectLayut)
                {
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            effectLayut.UpdateEffectLayout();
                        }
                        catch (Exception)
                        {
                        }
                    });
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Takes and removes the head of the queue; returns null when it is empty.
        /// </summary>
        public object GetOneEffectModel()
        {
            try
            {
                // The count is read before the lock is taken.
                if (null == vWaitEffect || 0 == vWaitEffect.Count)
                {
                    return null;
                }

                object o;
                lock (objListLock)
                {
                    o = vWaitEffect.ElementAt(0);
                    vWaitEffect.RemoveAt(0);
                }
                return o;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Empties the queue first so the layout finds nothing more to play, then stops the layout,
        /// the big-gift resources and the noble image cache.
        /// </summary>
        internal void CleanData()
        {
            try
            {
                lock (objListLock)
                {
                    vWaitEffect.Clear();
                }

                if (null != effectLayut)
                {
                    effectLayut.CleanEffect();
                }
                // 停止播放并cleanup数据;
                BigGiftResMgr.Instance().CleanData();

                Zenterix.Converter.Interface.NobleCommon.ClearNobelEffectCache();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only gift level 3 is handled, and only when a cached resource folder exists for the
        /// item.
        /// </summary>
        private void HandleBigGiftEffectNotice(SendItemSubBroadcastPacket pack)
        {
            try
            {
                if (null == pack || null == pack.streamerInfo || 3 != pack.streamerInfo.iGiftLevel)
                {
                    return;
                }

                bool bIsGod = false;
                if (null != pack.tNobleLevel && 66 == pack.tNobleLevel.iAttrType)
                {
                    bIsGod = true;
                }

                // A god-attribute sender first tries the god-specific cache folder and falls back
                // to the normal one; other senders use only the normal folder.
                bool bCanPlay = false;
                if (bIsGod)
                {
                    string cachePath = BigGiftResMgr.Instance().GetGodPropertyBigGiftCachePath(pack.iItemType);
                    if (cachePath.Length > 0 && Directory.Exists(cachePath))
                    {
                        bCanPlay = true;
                    }
                    else
                    {
                        cachePath = BigGiftResMgr.Instance().GetPropertyBigGiftCachePath(pack.iItemType);
                        if (cachePath.Length > 0 && Directory.Exists(cachePath))
                        {
                            bCanPlay = true;
                        }
                    }
                }
                else
                {
                    string cachePath = BigGiftResMgr.Instance().GetPropertyBigGiftCachePath(pack.iItemType);
                    if (cachePath.Length > 0 && Directory.Exists(cachePath))
                    {
                        bCanPlay = true;
                    }
                }

                if (bCanPlay)
                {
                    // The combo merge with the item now playing runs on the UI thread because it
                    // touches the layout.
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            int iPropId = pack.iItemType;
                            long lUserId = pack.lSenderUid;
                            // The combo is the total count, for example 10 groups of 3 gives 30.
                            int iComboCount = pack.iItemGroup * pack.iItemCount;
                            // True means the playing item already belongs to this sender and gift,
                            // so no new item is queued.
                            if (effectLayut.UpdateBigGiftEffectCurrentItemCombo(iPropId, lUserId, iComboCount))
                            {
                                return;
                            }

                            // The queue scan and insert move to a thread pool thread, taking
                            // objListLock for the list.
                            ThreadPool.QueueUserWorkItem(state =>
                            {
                                try
                                {
                                    if (CheckUpdateWaitListBigGiftEffectItemComboCount(iPropId, lUserId, iComboCount))
                                    {
                                        return;
                                    }

                                    BigGiftSepicalEffectItem model = new BigGiftSepicalEffectItem();
                                    model.iPropId = iPropId;
                                    model.sNick = pack.sSenderNick;
                                    model.lUserId = lUserId;
                                    model.iComboCount = iComboCount;
                                    model.sPropName = Zenterix.Converter.Interface.PropertyImpl.GetPropName(pack.iItemType);
                                    model.bIsGod = bIsGod;
                                    model.sAvatar = pack.iSenderIcon;
                                    if (null != pack.tNobleLevel)
                                    {
                                        model.iNobleLevel = pack.tNobleLevel.iNobleLevel;
                                    }

                                    // Unlike noble models, big-gift items have no 200 limit when
                                    // appended.
                                    bool bIsPriority = false;
                                    if (global::MsgBus.CenterInfo.Instance().UserId(false).lUid == lUserId || bIsGod)
                                    {
                                        bIsPriority = true;
                                    }

                                    lock (objListLock)
                                    {
                                        if (bIsPriority)
                                        {
                                            vWaitEffect.Insert(0, model);
                                        }
                                        else
                                        {
                                            vWaitEffect.Add(model);
                                        }
                                    }

                                    UpdateEffectLayout();
                                }
                                catch
                                { }
                            });
                        }
                        catch { }
                    });
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns true when a queued big-gift item for the same sender and gift exists, after
        /// overwriting its combo count with the new total rather than adding to it.
        /// </summary>
        private bool CheckUpdateWaitListBigGiftEffectItemComboCount(int iPropId, long lUserid, int iComboCount)
        {
            try
            {
                if (null == vWaitEffect || 0 == vWaitEffect.Count)
                {
                    return false;
                }

                lock (objListLock)
                {
                    // Scanning from the end updates the most recently queued matching item first.
                    for (int i = vWaitEffect.Count - 1; i >= 0; i--)
                    {
                        // The exact type test skips NobleEffectModel entries in the mixed list.
                        if (typeof(BigGiftSepicalEffectItem) == vWaitEffect[i].GetType())
                        {
                            BigGiftSepicalEffectItem item = vWaitEffect[i] as BigGiftSepicalEffectItem;
                            if (item.lUserId == lUserid && item.iPropId == iPropId)
                            {
                                item.iComboCount = iComboCount;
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
