/*
 * Turns gift broadcasts into banner animations on one shared control. Instance lazily creates a
 * single object under a lock. Its constructor subscribes to filter-option notices and clears the
 * control when gift effects are filtered. SetFlyoutCtrl has to hand over the control before
 * anything is shown, because Clear and InsertAnim are skipped while it is null. DoBannerFlyout
 * picks a background type and a sub level from the packet's levels and queues InsertAnim on the UI
 * thread through DispatcherHelper.
 */
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdSetting;
using Zenterix.WatchFrame.InteractiveView.Model;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using System;

namespace Zenterix.WatchFrame.InteractiveView.ViewModel
{
    public class BannerFlyoutViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        private static object LockInstance = new object();
        public static BannerFlyoutViewModel _instance = null;

        public static BannerFlyoutViewModel Instance()
        {
            if (null == _instance)
            {
                lock (LockInstance)
                {
                    // This second check runs inside the lock, so two threads racing on the first
                    // call still create only one instance.
                    if (null == _instance)
                    {
                        _instance = new BannerFlyoutViewModel();
                    }
                }
            }
            return _instance;
        }

        private BannerFlyoutCtrl _flyoutCtrl = null;
        public void SetFlyoutCtrl(BannerFlyoutCtrl flyoutCtrl)
        {
            this._flyoutCtrl = flyoutCtrl;
        }

        private BannerFlyoutViewModel()
        {
            //回调注册
            CommImpl.Impl.Register(typeof(FilterOptionNotice), (obj) =>
            {
                try
                {
                    FilterOptionNotice notify = obj as FilterOptionNotice;
                    // A notice with FilterGiftEffect false leaves the control as it is.
                    if (null != notify && notify.FilterGiftEffect)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                        {
                            try
                            {
                                _flyoutCtrl?.Clear();
                            }
                            catch
                            {
                            }
                        }));
                    }

                }
                catch
                {
                }
            });
        }

        //清理所有页面数据
        internal void CleanAll()
        {
            try
            {
                // CheckBeginInvokeOnUI runs the action at once when already on the UI thread and
                // queues it from any other thread, so this method can be called from any thread.
                DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                {
                    try
                    {
                        _flyoutCtrl?.Clear();
                    }
                    catch (Exception)
                    {
                    }
                }));
            }
            catch
            {

            }
        }

        /// <summary>
        /// 收到一条消息
        /// </summary>
        /// <param name="pack"></param>
        internal void DoBannerFlyout(ZENTERIX.SendItemSubBroadcastPacket pack)
        {
            try
            {
                // While the global gift-effect filter flag in CenterInfo is on, no banner is
                // queued at all.
                if (global::MsgBus.CenterInfo.Instance().bFilterChatGiftEffect)
                {
                    return;
                }

                // The type stays -1 unless a branch below assigns it, and -1 plays nothing; for
                // example, gift level 1 with streamer level 0 gives no banner.
                int iColorEffectType = -1;
                int iSubLevelType = pack.streamerInfo.iMaterialType;

                // Example: gift level 1, streamer level 2 and material type 5 give background type
                // 1 and sub level 1; material type -3 would give sub level 0.
                if (pack.streamerInfo.iGiftLevel == 1 &&
                    pack.streamerInfo.iStreamerLevel > 0)
                {
                    iColorEffectType = (pack.streamerInfo.iStreamerLevel == 1 ? 0 : 1);
                    if (pack.streamerInfo.iMaterialType < 0)
                    {
                        iSubLevelType = 0;
                    }
                    else if (pack.streamerInfo.iMaterialType > 1)
                    {
                        iSubLevelType = 1;
                    }
                }
                else if (pack.streamerInfo.iGiftLevel == 2 &&
                    pack.streamerInfo.iStreamerLevel > 0)
                {
                    // Gift level 2 maps streamer level 1 to type 2 and any higher level to type 3,
                    // and the material type passes through unclamped as the sub level.
                    iColorEffectType = (pack.streamerInfo.iStreamerLevel == 1 ? 2 : 3);
                }
                else if (pack.streamerInfo.iGiftLevel == 3)
                {
                    //添加超大礼物特效判断
                    Boolean bHigherLev = pack.tNobleLevel != null && pack.tNobleLevel.iAttrType == 66;

                    //如果有，或者刚刚下载过
                    if (!global::MsgBus.CenterInfo.Instance().bIsLowResolutionScreen && BannerFlyoutResMgr.Instance().GiftHasSuperEffect(pack.iItemType, bHigherLev))
                    {
                        // On a screen not flagged as low resolution, a level-3 gift for which the
                        // resource manager reports a super effect gets no banner.
                        return;
                    }

                    string sPath = BannerFlyoutResMgr.Instance().GetPropertyBigGiftCachePath(pack.iItemType);
                    // A non-empty cache path that exists on disk also suppresses the banner; only
                    // a level-3 gift that passes both checks falls through to type 3.
                    if (sPath.Length > 0 && System.IO.Directory.Exists(sPath))
                    {
                        return;
                    }

                    iColorEffectType = 3;
                }

                //如果有底色，才播放，否则不播放
                if (iColorEffectType >= 0)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                    {
                        try
                        {
                            if (null != _flyoutCtrl)
                            {
                                _flyoutCtrl.InsertAnim(iColorEffectType, iSubLevelType, pack.iItemType, pack.iItemCount, pack.sSenderNick, pack.tNobleLevel, (uint)pack.lSenderUid, pack.iItemGroup);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }));
                }
            }
            catch (Exception)
            {
            }
        }
    }//end of class

}
