using System;
using System.Collections.Generic;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Threading;
using Wup.Jce;
using Zenterix.Converter.Interface;
using Zenterix.WatchFrame.InteractiveView.Model;
using ZENTERIX;

namespace Zenterix.WatchFrame.InteractiveView.Effect
{
    /// <summary>
    /// Plays the room's big effects one at a time on the super effect layer (Impl.CreateSuperEffectView):
    /// the super big gifts and the activity effects. A repeat send of the gift that is playing only
    /// raises its combo; the viewer's own and god-level (iAttrType 66) gifts go to the queue front.
    /// </summary>
    public class EffectViewModel
    {
        private static EffectViewModel _instance = null;
        public static EffectViewModel Instance()
        {
            return _instance ?? (_instance = new EffectViewModel());
        }

        private readonly object objListLock = new object();
        private List<object> vWaitEffect = new List<object>();
        private UserControl _playing = null;

        public void DoItemConsumSubNotify(SendItemSubBroadcastPacket pack)
        {
            try
            {
                if (pack == null || pack.streamerInfo == null || pack.streamerInfo.iGiftLevel != 3)
                    return;

                bool bIsGod = pack.tNobleLevel != null && pack.tNobleLevel.iAttrType == 66;
                if (global::MsgBus.CenterInfo.Instance().bIsLowResolutionScreen || !BannerFlyoutResMgr.Instance().GiftHasSuperEffect(pack.iItemType, bIsGod))
                    return;

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        if (Impl.SuperEffectViewInstance().UpdateCombo(pack.iItemType, pack.lSenderUid, pack.iItemGroup, pack.iItemCount, false, pack.strPayId))
                            return;

                        SuperEffectModel model = new SuperEffectModel();
                        model.iPropId = pack.iItemType;
                        model.lUserId = pack.lSenderUid;
                        model.sPropName = PropertyImpl.GetPropName(pack.iItemType);
                        model.iItemCount = pack.iItemCount;
                        model.iItemGroup = pack.iItemGroup;
                        model.iComboCount = pack.iItemGroup * pack.iItemCount;
                        model.sAvatar = pack.iSenderIcon;
                        model.sNick = pack.sSenderNick;
                        model.bIsGod = bIsGod;
                        model.sPayGroupId = pack.strPayId;
                        if (pack.tNobleLevel != null)
                            model.iNobleLevel = pack.tNobleLevel.iNobleLevel;

                        bool bFirst = bIsGod || pack.lSenderUid == global::MsgBus.CenterInfo.Instance().UserId(false).lUid;
                        AddWaitEffect(model, bFirst);
                    }
                    catch { }
                });
            }
            catch { }
        }

        public void DoActivityEffectNotice(long uri, List<byte> vData)
        {
            try
            {
                SendItemActivityNoticeBroadcastPacket cmd = new SendItemActivityNoticeBroadcastPacket();
                cmd.ReadFrom(new JceInputStream(vData.ToArray()));
                if (cmd.iEffectId <= 0)
                    return;

                ActivityEffectModel model = new ActivityEffectModel();
                model.iEffectId = cmd.iEffectId;
                DispatcherHelper.CheckBeginInvokeOnUI(() => AddWaitEffect(model, true));
            }
            catch { }
        }

        public void CleanAll()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    lock (objListLock)
                    {
                        vWaitEffect.Clear();
                    }
                    Impl.SuperEffectViewInstance().Clear();
                    (_playing as ActivityEffectLayout)?.CleanEffect();
                    RemovePlaying();
                }
                catch { }
            });
        }

        private void AddWaitEffect(object model, bool bFirst)
        {
            lock (objListLock)
            {
                if (bFirst)
                    vWaitEffect.Insert(0, model);
                else
                    vWaitEffect.Add(model);
            }
            PlayNext();
        }

        // Runs on the UI thread: takes the next queued effect when none is playing.
        private void PlayNext()
        {
            if (_playing != null)
                return;

            while (true)
            {
                object model;
                lock (objListLock)
                {
                    if (vWaitEffect.Count == 0)
                        return;
                    model = vWaitEffect[0];
                    vWaitEffect.RemoveAt(0);
                }

                EffectItemInterface item;
                if (model is SuperEffectModel)
                {
                    SuperBigGiftEffectLayout layout = Impl.SuperEffectViewInstance();
                    layout.UpdateEffectItem(model as SuperEffectModel);
                    item = layout;
                }
                else
                {
                    ActivityEffectLayout layout = new ActivityEffectLayout();
                    layout.DataContext = model;
                    Grid layer = Impl.SuperEffectViewInstance().Parent as Grid;
                    if (layer == null)
                        continue;
                    layer.Children.Add(layout);
                    item = layout;
                }

                _playing = item.InitItemLayout(OnEffectFinished);
                if (_playing != null && item.BeginAnimation())
                    return;

                RemovePlaying();
            }
        }

        private void OnEffectFinished()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                RemovePlaying();
                PlayNext();
            });
        }

        private void RemovePlaying()
        {
            if (_playing is ActivityEffectLayout)
            {
                (_playing.Parent as Grid)?.Children.Remove(_playing);
            }
            _playing = null;
        }
    }
}
