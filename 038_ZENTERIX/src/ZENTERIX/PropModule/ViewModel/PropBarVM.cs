using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.UI;
using VelreNex.WelriVo;
using Wup;
using Wup.Jce;
using ZENTERIX;
using Zenterix.PropModule.Model;

namespace Zenterix.PropModule.ViewModel
{
    /// <summary>
    /// The prop bar: the room it sends to, the gift list of PropsUIServer.getPropsList (names,
    /// images, prices and resource packages by prop id) and the hover state of the panel.
    /// </summary>
    public class PropBarVM : ViewModelBase
    {
        static Lazy<PropBarVM> lazyInstance = new Lazy<PropBarVM>(() => new PropBarVM());
        public static PropBarVM Instance => lazyInstance.Value;

        public enum PropItemType
        {
            TypeProp = 0,
            TypePrivilegeProp,
            TypeNobleProp,
        }

        // Template of the watch room's gift list, as the props server takes it.
        private const int kPropListTemplateType = 65;

        public long Pid { get; set; }
        public long RoomId { get; set; }
        public long IRoomId => RoomId;
        public int CurGameId { get; set; }
        public bool bAnchorStartLive { get; set; }

        /// <summary>Green beans one send may cost at most; negative means no limit.</summary>
        public long lOnceLimitGoldBean { get; set; } = -1;

        private PropItemType _selItemType = PropItemType.TypeProp;
        public PropItemType SelItemType
        {
            get { return _selItemType; }
            set { SetProperty(ref _selItemType, value); }
        }

        public bool bIsPropItemHover { get; set; }
        public bool bIsPropPopupHover { get; set; }
        public bool bIsSendToGridHover { get; set; }
        public bool bIsSendToPopHover { get; set; }
        public bool IsPushPropPanelBtn { get; set; }

        public UserControl PropEntry { get; set; }
        public UIPropItem HoverPropItem { get; set; }
        public Action HideSendPropWinAction { get; set; }

        public event Action<bool> PropPanelPopupVisible;
        public event Action<bool> DesPropPopupActGrayFilter;
        public bool DesPropPopupActGrayFilterResult { get; private set; }

        private readonly object _lock = new object();
        private Dictionary<int, PropsItem> _props = new Dictionary<int, PropsItem>();
        private string _propListMd5 = "";

        private List<UIPropItem> _propList = new List<UIPropItem>();
        /// <summary>The gifts the bar and its gift tab show, in the server's order.</summary>
        public List<UIPropItem> PropList
        {
            get { return _propList; }
            private set { SetProperty(ref _propList, value); }
        }

        public void SetPropPanelPopupVisible(bool bVisible)
        {
            PropPanelPopupVisible?.Invoke(bVisible);
        }

        public void SetActGrayFilter(bool bGray)
        {
            DesPropPopupActGrayFilterResult = bGray;
            DesPropPopupActGrayFilter?.Invoke(bGray);
        }

        /// <summary>
        /// BeginLiving names the room the bar sends to; entering a room fetches its gift list.
        /// </summary>
        internal void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                if (!cfg.ContainsKey(typeof(BeginLiving).ToString()))
                {
                    return;
                }
                BeginLiving beginLiving = WupHelper.JceToResp<BeginLiving>(cfg[typeof(BeginLiving).ToString()] as JceStruct);
                if (beginLiving == null)
                {
                    return;
                }
                if (!beginLiving.bEnter)
                {
                    SetPropPanelPopupVisible(false);
                    HideSendPropWinAction?.Invoke();
                    return;
                }
                Pid = beginLiving.lPid;
                RoomId = beginLiving.iRoomId;
                CurGameId = beginLiving.iGameId;
                ReqPropList();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        internal GetPropsListReq BuildPropListReq()
        {
            return new GetPropsListReq
            {
                tUserId = FXService.Instance.UserId(false),
                lPresenterUid = Pid,
                sMd5 = _propListMd5,
                iTemplateType = kPropListTemplateType,
            };
        }

        /// <summary>
        /// After a login the list is asked again, which brings the user's once-limit; a logout
        /// lifts the limit.
        /// </summary>
        internal void OnLoginStateChange(bool bLogined)
        {
            if (!bLogined)
            {
                lOnceLimitGoldBean = -1;
            }
            else if (Pid > 0)
            {
                ReqPropList();
            }
        }

        private void ReqPropList()
        {
            TafReq req = new TafReq();
            req.reqPack = WupHelper.MakeupPacket<GetPropsListReq>(BuildPropListReq(), "PropsUIServer", "getPropsList");
            req.OnCallRsp = OnPropListRsp;
            NetService.Instance.Req(req);
        }

        private void OnPropListRsp(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    return;
                }
                OnPropList(WupHelper.PacketToResp<GetPropsListRsp>(obj.rspPack));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// An empty list means the one held (named by its md5) is still current.
        /// </summary>
        internal void OnPropList(GetPropsListRsp rsp)
        {
            if (rsp == null)
            {
                return;
            }
            lOnceLimitGoldBean = rsp.lOnceLimitGreenBean;
            if (rsp.vPropsItemList == null || rsp.vPropsItemList.Count == 0)
            {
                return;
            }
            Dictionary<int, PropsItem> props = new Dictionary<int, PropsItem>();
            foreach (PropsItem item in rsp.vPropsItemList)
            {
                props[item.iPropsId] = item;
            }
            lock (_lock)
            {
                _props = props;
                _propListMd5 = rsp.sMd5 ?? "";
            }
            PropList = rsp.vPropsItemList.Select(item => new UIPropItem
            {
                iPropId = item.iPropsId,
                sIconUrl = GetPropImageUrl(item.iPropsId),
                propertyNewItem = GetPropsItem(item.iPropsId),
                propertyItem = item,
            }).ToList();
        }

        private PropsItem FindProp(int propId)
        {
            lock (_lock)
            {
                return _props.TryGetValue(propId, out PropsItem item) ? item : null;
            }
        }

        private PropsIdentity FindIdentity(int propId)
        {
            PropsItem item = FindProp(propId);
            return item?.vPropsIdentity != null && item.vPropsIdentity.Count > 0 ? item.vPropsIdentity[0] : null;
        }

        /// <summary>
        /// Resource addresses carry the package md5 after their last '&amp;'.
        /// </summary>
        internal static string SplitUrl(string sUrl, out string sMd5)
        {
            sMd5 = "";
            if (string.IsNullOrEmpty(sUrl))
            {
                return "";
            }
            int iPos = sUrl.LastIndexOf('&');
            if (iPos < 0)
            {
                return sUrl;
            }
            sMd5 = sUrl.Substring(iPos + 1);
            return sUrl.Substring(0, iPos);
        }

        /// <summary>
        /// The md5 of a package: lower case, only for http addresses.
        /// </summary>
        internal static string Md5Of(string sUrl)
        {
            if (string.IsNullOrEmpty(sUrl) || !sUrl.ToLower().StartsWith("http"))
            {
                return "";
            }
            SplitUrl(sUrl.ToLower(), out string sMd5);
            return sMd5;
        }

        public string GetPropName(int propId)
        {
            return FindProp(propId)?.sPropsName ?? "";
        }

        public string GetPropImageUrl(int propId)
        {
            return SplitUrl(FindIdentity(propId)?.sPropsWeb, out _);
        }

        public PropsRawInfoModel GetPropsItem(int propId)
        {
            PropsItem item = FindProp(propId);
            if (item == null)
            {
                return null;
            }
            PropsIdentity identity = FindIdentity(propId);
            PropsRawInfoModel model = new PropsRawInfoModel
            {
                iPropsId = item.iPropsId,
                sPropsName = item.sPropsName ?? "",
                sImageUrl = GetPropImageUrl(propId),
                iPropsYb = item.iPropsYb,
                iPropsGreenBean = item.iPropsGreenBean,
                iPropsWhiteBean = item.iPropsWhiteBean,
                iPropsMaxNum = item.iPropsMaxNum,
                sPropsToolTip = item.sPropsToolTip ?? "",
                iPropsType = item.iPropsType,
            };
            if (item.vPropsNum != null)
            {
                model.vPropsNum = item.vPropsNum.Select(n => n.ToString()).ToList();
            }
            if (identity != null)
            {
                model.propsIdentityInfo.sPropsWeb = identity.sPropsWeb ?? "";
                model.propsIdentityInfo.sPropsPic108 = identity.sPropsPic108 ?? "";
                model.propsIdentityInfo.sPcBannerResource = identity.sPcBannerResource ?? "";
                model.propsIdentityInfo.sPropBigGiftPc = identity.sPropBigGiftPc ?? "";
                model.propsIdentityInfo.sPropBigGiftWeb = identity.sPropBigGiftWeb ?? "";
            }
            return model;
        }

        /// <summary>
        /// Folder the VAP package of the prop is unpacked to, named by the package md5.
        /// </summary>
        public string GetVapResCachePath(int propId)
        {
            string sMd5 = Md5Of(FindIdentity(propId)?.sPropBigGiftWeb);
            if (string.IsNullOrEmpty(sMd5))
            {
                return "";
            }
            return Path.Combine(Path.GetTempPath(), "zenterix_pc", "Cache", "ZenterixPropertyVap", "Res", sMd5);
        }

        /// <summary>
        /// Gifts that carry the sender's text are named by the custom-text gifts the server lists
        /// (SetCustomizeTextGifts); the prop list does not mark them.
        /// </summary>
        private HashSet<int> _customizeTextGifts = new HashSet<int>();
        private HashSet<int> _diyGifts = new HashSet<int>();

        public void SetCustomizeTextGifts(IEnumerable<int> propIds)
        {
            _customizeTextGifts = new HashSet<int>(propIds);
        }

        public void SetDiyGifts(IEnumerable<int> propIds)
        {
            _diyGifts = new HashSet<int>(propIds);
        }

        public bool IsCustomizeTextGift(int propId)
        {
            return _customizeTextGifts.Contains(propId);
        }

        public bool IsDiyGift(int propId)
        {
            return _diyGifts.Contains(propId);
        }

        /// <summary>iPropsUpgradeType: 0 no upgrade, 1 may upgrade, 2 must upgrade.</summary>
        public bool IsPropertyCanUpdate(int propId)
        {
            return FindProp(propId)?.iPropsUpgradeType > 0;
        }

        public string GetWorldBannerPropMd5(int propId)
        {
            return Md5Of(FindIdentity(propId)?.sPcBannerResource);
        }

        public string GetGodWorldBannerPropMd5(int propId)
        {
            PropsItem item = FindProp(propId);
            if (item?.vPropsIdentityGod == null || item.vPropsIdentityGod.Count == 0)
            {
                return "";
            }
            return Md5Of(item.vPropsIdentityGod[0].sPcBannerResource);
        }

        /// <summary>
        /// A god (noble) banner uses its own package where the prop has one, else the normal one.
        /// </summary>
        public string GetAllWorldBannerPropMd5(int propId, bool bIsGod)
        {
            if (bIsGod)
            {
                string sGodMd5 = GetGodWorldBannerPropMd5(propId);
                if (!string.IsNullOrEmpty(sGodMd5))
                {
                    return sGodMd5;
                }
            }
            return GetWorldBannerPropMd5(propId);
        }

        /// <summary>The big-gift package md5, the god one for a god sender where the prop has one.</summary>
        public string GetBigGiftPropMd5(int propId, bool bIsGod)
        {
            PropsItem item = FindProp(propId);
            if (bIsGod && item?.vPropsIdentityGod != null && item.vPropsIdentityGod.Count > 0)
            {
                string sGodMd5 = Md5Of(item.vPropsIdentityGod[0].sPropBigGiftPc);
                if (!string.IsNullOrEmpty(sGodMd5))
                {
                    return sGodMd5;
                }
            }
            return Md5Of(FindIdentity(propId)?.sPropBigGiftPc);
        }

        public string GetWorldBannerPropUrl(int propId, bool bIsGod)
        {
            PropsItem item = FindProp(propId);
            if (bIsGod && item?.vPropsIdentityGod != null && item.vPropsIdentityGod.Count > 0)
            {
                return item.vPropsIdentityGod[0].sPcBannerResource ?? "";
            }
            return FindIdentity(propId)?.sPcBannerResource ?? "";
        }

        public string getTreasureBoxPackageMd5(int propId)
        {
            return Md5Of(FindIdentity(propId)?.sPropPCDown);
        }

        // iPropsType of the treasure boxes, whose level is iPropsTypeLevel.
        private const int kTreasureBoxPropsType = 2;

        public int GetTreasureBoxPropertyLevel(int propId)
        {
            PropsItem item = FindProp(propId);
            return item != null && item.iPropsType == kTreasureBoxPropsType ? item.iPropsTypeLevel : 0;
        }

        /// <summary>
        /// The download plug-in answers every SecDownloadReq on the bus; the task guid says whose
        /// it is.
        /// </summary>
        public void HandleResDownloadFinish(JceStruct jce)
        {
            try
            {
                SpecialEffectsDownloader.Instance.OnDownloadFinish(jce as VelreNex.NORRORIA.SecPack.SecDownloadRsp);
                AppDynamicResMgr.Instance.OnRecvSecDownloadRsp(WupHelper.RespToBytes(jce).ToList());
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
