/*
 * Turns gift broadcast packets into banner fly-out animations on a control that is attached after
 * construction. The single instance is created lazily. SetFlyoutCtrl must be called before
 * anything shows, because every path checks for a null control and otherwise does nothing.
 * DoBannerFlyout picks a colour effect and a sub-level from the packet's streamer info. It then
 * sends InsertAnim to the UI thread, as CleanAll and the random test banner also do.
 */
using BelvaTra.Dispatcher;
using BelvaTra.UILibrary.Helper;
using System;

using Zenterix.RoomInteractive.Module.Effect.Model;

namespace Zenterix.RoomInteractive.BannerFlyout
{
    public class BannerFlyoutViewModel : ViewModelBase
    {
        #region 单例
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from creating two
        /// instances.
        /// </summary>
        public static BannerFlyoutViewModel _instance = null;
        private static object LockInstance = new object();
        public static BannerFlyoutViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new BannerFlyoutViewModel();
                    }
                }
            }
            return _instance;
        }
        #endregion
        private BannerFlyoutCtrl _flyoutCtrl;
        public void SetFlyoutCtrl(BannerFlyoutCtrl flyoutCtrl) {
            this._flyoutCtrl = flyoutCtrl;
        }
        
        Random _rnd = new Random();
        private BannerFlyoutViewModel()
        {
        }

        /// <summary>
        /// Returns a value from 0 to n-1, for example rand(3) gives 0, 1 or 2, so n must be
        /// positive.
        /// </summary>
        public int rand(int n = 9999999)
        {
            
            return _rnd.Next(0, int.MaxValue) % n;
        }

        internal void CleanAll()
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        _flyoutCtrl?.Clear();
                    } catch (Exception ex) {

                    }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills every InsertAnim argument with random values in the same ranges DoBannerFlyout
        /// produces: effect 0–2, sub-level 0–1 and group 0–2.
        /// </summary>
        internal void AddTestBannerFlyout() {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (_flyoutCtrl != null) {
                        ZENTERIX.NobleLevelInfo nobletemp = new ZENTERIX.NobleLevelInfo();
                        _flyoutCtrl.InsertAnim(rand(3), rand(2), 20114, rand(9999), "test", nobletemp, (uint)rand(999999), rand(3));
                    }
                } catch (Exception ex)
                {
                    
                }
            });
        }

        internal void DoBannerFlyout(ZENTERIX.SendItemSubBroadcastPacket pack)
        {
            try
            {
                // Starts at -1, and -1 means no banner: unless a branch below sets it to 0–3,
                // nothing is queued.
                int iColorEffectType = -1;
                int iSubLevelType = pack.streamerInfo.iMaterialType;
                // Gift level 1 with a positive streamer level gives effect 0 for streamer level 1
                // and 1 for any higher level. The material type is clamped to 0..1, so -2 becomes
                // 0, 5 becomes 1, and 0 or 1 stay as they are.
                if (pack.streamerInfo.iGiftLevel == 1 && pack.streamerInfo.iStreamerLevel > 0)
                {
                    iColorEffectType = (pack.streamerInfo.iStreamerLevel == 1) ? 0 : 1;
                    if (pack.streamerInfo.iMaterialType < 0)
                    {
                        iSubLevelType = 0;
                    }
                    else if (pack.streamerInfo.iMaterialType > 1)
                    {
                        iSubLevelType = 1;
                    }
                }
                else if (pack.streamerInfo.iGiftLevel == 2 && pack.streamerInfo.iStreamerLevel > 0)
                {
                    // Gift level 2 gives effect 2 or 3 in the same way, but here the raw material
                    // type is passed through unclamped.
                    iColorEffectType = (pack.streamerInfo.iStreamerLevel == 1) ? 2 : 3;
                } else if (pack.streamerInfo.iGiftLevel == 3) {
                    string bigGiftPath = GiftEffectResMgr.Instance.GetPropertyBigGiftCachePath(pack.iItemType);
                    // Gift level 3 gets the fallback effect 3 only when no cached big-gift
                    // resource folder exists; when it does, the effect stays -1 and no banner is
                    // queued.
                    if (bigGiftPath.Length <= 0 || !System.IO.Directory.Exists(bigGiftPath)) {
                        iColorEffectType = 3;
                    }
                }

                if (iColorEffectType >= 0)
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            if (_flyoutCtrl != null)
                            {
                                _flyoutCtrl.InsertAnim(iColorEffectType, iSubLevelType, pack.iItemType, pack.iItemCount, pack.sSenderNick, pack.tNobleLevel, (uint)pack.lSenderUid, pack.iItemGroup);
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    });
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
