/*
 * Turns prop broadcast notices into banner and effect animations on a flyout control, through one
 * shared instance. SetBusData reacts to bus messages: room enter or leave messages update the
 * in-room flag, and filter messages set the effect filters here and on BigEffectVM. The first room
 * message also registers OnCallPropNotice for signal 6501. That handler decodes the bytes and
 * passes the packet to DoBannerFlyout, which picks an animation type or skips the packet, then
 * queues it on the UI thread onto the control given to SetBannerFlyoutCtrl. Turning the filter on,
 * or leaving the room, clears that control.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BelvaTra.Net;
using System.Windows;
using System.Windows.Media.Imaging;
using BelvaTra.UI;
using VelreNex.WelriVo;
using Zenterix.PropModule.LocalUI;
using Wup;
using ZENTERIX;
using BelvaTra.UI.Converter;
using Zenterix.PropModule.Model.Effect;
using Zenterix.PropModule.Model;

namespace Zenterix.PropModule.ViewModel
{
    //道具相关的酷炫效果
    public class EffectVM : ViewModelBase
    {
        /// <summary>
        /// The Lazy wrapper builds the single instance on the first read of Instance; the private
        /// constructor keeps other code from making more.
        /// </summary>
        static Lazy<EffectVM> lazyInstance = new Lazy<EffectVM>(() =>
        {
            return new EffectVM();
        });
        public static EffectVM Instance => lazyInstance.Value;

        /// <summary>
        /// Makes sure the signal handler is registered only once, on the first room message, even
        /// if room messages repeat.
        /// </summary>
        private bool m_bInitSignal = false;

        /// <summary>
        /// Read by the signal gate, so notices are dropped until other code sets this to true.
        /// </summary>
        public bool m_bInitUI { get; set; } = false;

        private bool m_bInWatchRoom = false;

        //是否屏蔽飘屏效果,包括大飘屏,横幅,特效
        private bool _bEffectFifter = false;
        /// <summary>
        /// Only a change from false to true clears the banners already on screen; turning the
        /// filter off leaves the control as it is.
        /// </summary>
        public bool bEffectFifter
        {
            get
            {
                return _bEffectFifter;
            }
            set
            {
                if (_bEffectFifter != value)
                {
                    if (value == true)
                    {
                        CleanEffect();
                    }
                }
                this.Set(nameof(_bEffectFifter), ref _bEffectFifter, value);
            }
        }

        private EffectVM()
        {

        }

        //清除横幅与特效
        private void CleanEffect()
        {
            // Clear runs later on the UI thread; if no control has been set, nothing happens.
            Helper.InvokeOnUIAsync(() =>
            {
                _flyoutCtrl?.Clear();
            });
        }

        internal void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                //当不再观看时要清除效果
                if (cfg.ContainsKey(typeof(BeginLiving).ToString()))
                {
                    BeginLiving beginLiving = Wup.WupHelper.JceToResp<BeginLiving>(cfg[typeof(BeginLiving).ToString()] as Wup.Jce.JceStruct);
                    m_bInWatchRoom = beginLiving.bEnter;
                    // Clears banners when the viewer has left the room or the room reports iLiving
                    // of 0.
                    if (!m_bInWatchRoom || beginLiving.iLiving == 0)
                    {
                        CleanEffect();
                    }
                    if (!m_bInitSignal)
                    {
                        m_bInitSignal = true;
                        // The gate is a closure over the fields, so it reads the filter, room and
                        // UI flags as they are whenever it runs, not as they were at registration.
                        NetService.Instance.RegisterSignal(6501, OnCallPropNotice, () => { return !bEffectFifter && m_bInWatchRoom && m_bInitUI; });
                    }
                }
                else if (cfg.ContainsKey(typeof(EffectFilterSetting).ToString()))
                {
                    EffectFilterSetting cmd = Wup.WupHelper.JceToResp<EffectFilterSetting>(cfg[typeof(EffectFilterSetting).ToString()] as Wup.Jce.JceStruct);
                    if (cmd != null)
                    {
                        // The gift-effect flag drives three filters across both view models;
                        // FilterEnter only goes to BigEffectVM.
                        EffectVM.Instance.bEffectFifter = cmd.FilterGiftEffect;
                        BigEffectVM.Instance.bEffectFifter = cmd.FilterGiftEffect;
                        BigEffectVM.Instance.bEffectEnterFifter = cmd.FilterEnter;
                        BigEffectVM.Instance.bDiyGiftEffectFifter = cmd.FilterGiftEffect;
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions are swallowed after logging their message, so a bad message does not
                // stop later ones.
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnCallPropNotice(List<byte> bytes)
        {
            try
            {
                // A packet that decodes to null is ignored.
                var Notice = Wup.WupHelper.ByteToResp<SendItemSubBroadcastPacket>(bytes.ToArray());
                if (Notice == null)
                {
                    return;
                }
                DoBannerFlyout(Notice);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public BitmapImage GetPropImageById(int propId)
        {
            var url = PropBarVM.Instance.GetPropImageUrl(propId);
            // On a cache miss the placeholder icon is returned and a download is started with
            // SaveFile set. No callback is passed, so the returned placeholder never updates,
            // though later calls may find the file in the cache.
            BitmapImage img = ImageFunc.GetCacheImageFromFile(url, 0, 0);
            if (img == null)
            {
                img = PropIconAsync.GetBitmapImage(36, 0);
                ImageFunc.GetIconImageOnCallBack(new ImageFunc.DownLoadImageInfo()
                {
                    Url = url,
                    BusinessName = "propAndEffect",
                    SaveFile = true,
                }, null, null);
            }
            return img;
        }

        private Zenterix.PropModule.LocalUI.BannerFlyoutCtrl _flyoutCtrl = null;
        public void SetBannerFlyoutCtrl(BannerFlyoutCtrl ctrl)
        {
            _flyoutCtrl = ctrl;
        }

        internal void DoBannerFlyout(SendItemSubBroadcastPacket pack)
        {
            try
            {
                // -1 means no banner; only values of 0 or more reach InsertAnim.
                int iColorEffectType = -1;//横幅显示
                int iSubLevelType = pack.streamerInfo.iMaterialType;
                //true等级
                if (pack.streamerInfo.iGiftLevel == 1 && pack.streamerInfo.iStreamerLevel > 0)
                {
                    // Gift level 1 with streamer level 1 gives type 0, and any higher streamer
                    // level gives type 1.
                    iColorEffectType = pack.streamerInfo.iStreamerLevel == 1 ? 0 : 1;
                    // Only this branch clamps the material type into 0..1, so -2 becomes 0 and 5
                    // becomes 1; other branches pass it on unchanged.
                    if (pack.streamerInfo.iMaterialType < 0)
                    {
                        iSubLevelType = 0;
                    }
                    else if (pack.streamerInfo.iMaterialType > 1)
                    {
                        iSubLevelType = 1;
                    }
                }
                //专享等级
                else if (pack.streamerInfo.iGiftLevel == 2 && pack.streamerInfo.iStreamerLevel > 0)
                {
                    // Gift level 2 maps streamer level 1 to type 2 and higher levels to type 3.
                    iColorEffectType = pack.streamerInfo.iStreamerLevel == 1 ? 2 : 3;
                }
                else if (pack.streamerInfo.iGiftLevel == 3)
                {
                    // Level 3 gifts keep type -1, so they show no banner here, unless their webp
                    // resources are missing, in which case they fall back to type 3.
                    int propId = pack.iItemType;
                    PropsRawInfoModel propInfo = PropBarVM.Instance.GetPropsItem(propId);
                    string sUrl = "";
                    if (propInfo != null && propInfo.propsIdentityInfo != null)
                    {
                        sUrl = propInfo.propsIdentityInfo.sPropBigGiftWeb;
                    }
                    //如果vap资源存在，直接转大飘屏
                    string cachePath = PropBarVM.Instance.GetVapResCachePath(propId);
                    if (BigEffectVM.Instance.bHasVapCfg && !string.IsNullOrEmpty(sUrl) && Directory.Exists(cachePath))
                    {

                        // Takes the file name before any '&', for example "a/b/c.zip&x=1" gives
                        // "c.zip".
                        string zipName = sUrl.Split("&")[0].Split("/").Last();
                        if (File.Exists(Path.Combine(cachePath, zipName)))
                        {
                            // When the vap zip is already cached, the gift is left to the big
                            // flyout path and no banner is shown.
                            return;
                        }
                    }

                    if (PropBarVM.Instance.IsCustomizeTextGift(pack.iItemType))
                    {
                        return;
                    }

                    if (PropBarVM.Instance.IsDiyGift(pack.iItemType))
                        return;

                    //使用webp动画贴图
                    //检查贴图和配置文件是否存在
                    bool bRoleProperty = pack.iNobleLevel == (int)NobleLevelIndex.ENoble_Game && pack.tNobleLevel?.iAttrType == (int)NobleAttrType.ENAT_RolePropsCover;
                    // bRoleProperty selects the cache path used for role-cover noble gifts; a null
                    // manager yields a null path, which counts as missing.
                    string sPath = GiftEffectResMgr.Instance?.GetAllPropertyBigGiftCachePath(pack.iItemType, bRoleProperty);
                    // The resource counts as present only if the folder holds both files and
                    // subfolders.
                    if (string.IsNullOrWhiteSpace(sPath) || !System.IO.Directory.Exists(sPath) ||
                        System.IO.Directory.GetFiles(sPath).Length == 0 || System.IO.Directory.GetDirectories(sPath).Length == 0)
                    {
                        iColorEffectType = 3;
                    }
                }
                if (iColorEffectType >= 0)
                {
                    //横幅和特效显示不能被异步打断
                    Helper.InvokeOnUIAsync(() =>
                    {
                        // Checked when the UI-thread action runs; a packet without tEffectInfo is
                        // dropped silently.
                        if (_flyoutCtrl != null && pack.tEffectInfo != null)
                        {
                            // The sender uid is cast to uint, so values outside the uint range
                            // wrap.
                            _flyoutCtrl.InsertAnim(iColorEffectType, iSubLevelType, pack.iItemType, pack.iItemCount, pack.sSenderNick, pack.tNobleLevel,
                                (uint)pack.lSenderUid, pack.iItemGroup, pack.tEffectInfo.iStreamId);
                        }
                    });//异步
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
