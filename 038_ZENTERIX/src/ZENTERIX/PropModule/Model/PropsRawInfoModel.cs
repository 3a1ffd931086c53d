/*
 * Data shapes for props. PropsRawInfoModel carries one prop's prices, limits and types as plain
 * properties with non-null string and list defaults. PropsIdentityInfo groups its per-client
 * resource addresses, and UIPropItem wraps a raw model for display. Only FreeCount on UIPropItem
 * goes through the view-model base's Set; the rest are plain auto-properties.
 */
using System.Collections.Generic;

namespace Zenterix.PropModule.Model
{
    public partial class UIPropItem : BelvaTra.UI.ViewModelBase
    {
        /// <summary>
        /// This may be null, since no default is assigned, unlike the string properties.
        /// </summary>
        public PropsRawInfoModel propertyNewItem { get; set; }
        public int iPropId { get; set; }

        /// <summary>
        /// This is separate from sImageUrl on the raw model, and nothing here copies one to the
        /// other.
        /// </summary>
        public string sIconUrl { get; set; } = "";

        public bool bIsWeekStar { get; set; }

        private int _freeCount;

        public int FreeCount
        {
            get => _freeCount;
            set => Set(nameof(FreeCount), ref _freeCount, value);
        }


        public int TabId { get; set; }
    }

    public class PropsRawInfoModel
    {
        /// <summary>
        /// This and iPropId on UIPropItem are separate values, and nothing here keeps them in sync.
        /// </summary>
        public int iPropsId { get; set; }
        public string sImageUrl { get; set; } = "";
        public string sPropsName { get; set; } = "";
        public int iPropsYb { get; set; }
        public int iPropsGreenBean { get; set; }
        public int iPropsWhiteBean { get; set; }
        public string sPriceText { get; set; } = "";        // 后台指定的文本, 如果有为优先级最高
        public string sPropsToolTip { get; set; } = "";
        public int iPropsMaxNum { get; set; }
        public int iPropsPermission { get; set; }
        public int iPropsType { get; set; }
        public int iPropsTypeLevel { get; set; }
        public int iPropsUpgradeType { get; set; }                      // 升级类型，0：不需要升级，1：点击时可以升级，2：点击时必须升级
        public int iAmbilightNum { get; set; }                          // 单次氛围灯个数
        public int iWorldBannerNum { get; set; }                        // 单次世界播报个数
        public short iShowType { get; set; }                            // 活动专属礼物type(0：普通，1：表白，2：c位，3：积分，4：挑战神)
        /// <summary>
        /// Starts as an empty list, so a new instance can be enumerated without a null check.
        /// </summary>
        public List<string> vPropsNum { get; set; } = new List<string>(); // 批发数量的选择
        /// <summary>
        /// Created with every string empty, so nested reads on a new instance need no null check.
        /// </summary>
        public PropsIdentityInfo propsIdentityInfo { get; set; } = new PropsIdentityInfo();
        public string sPropsBannerText { get; set; } = "";        // 道具广播跑马灯的自定义文本
        public int iPropsUseType { get; set; }              //  物料使用类型， 0：购买放入筐中赠送 1：直接赠送
        public int iTabId { get; set; }                     // 从道具的那个tab进入


    }

    /// <summary>
    /// 后台下发的不同端的道具资源
    /// </summary>
    public class PropsIdentityInfo
    {
        /// <summary>
        /// web游戏渠道通知物料资源
        /// </summary>
        public string sPropsWeb { get; set; } = "";
        /// <summary>
        /// PC游戏渠道通知物料资源
        /// </summary>
        public string sPropStreamerResource { get; set; } = "";

        /// <summary>
        /// 移动游戏渠道通知物料资源
        /// </summary>
        public string sPropsPic108 { get; set; } = "";


        /// <summary>
        /// This is the only non-string member here, and it defaults to 0 when not set.
        /// </summary>
        public short iStreamerFrameRate { get; set; } 
        /// <summary>
        /// PC游戏横幅特效
        /// </summary>
        public string sPcBannerResource { get; set; } = "";
        /// <summary>
        /// PC游戏大礼物特效
        /// </summary>
        public string sPropBigGiftPc { get; set; } = "";

        /// <summary>
        /// pcgif
        /// </summary>
        public string sPropsPicGif { get; set; } = "";
        /// <summary>
        /// pc下载文件
        /// </summary>
        public string sPropPCDown { get; set; } = "";
        /// <summary>
        /// 主播助手的主播端特效
        /// </summary>
        public string sPropStreamerResourceZip { get; set; } = "";
        /// <summary>
        /// PC神爵横幅特效
        /// </summary>
        public string sPcGodBannerResource { get; set; } = "";
        /// <summary>
        /// PC神爵大礼物特效
        /// </summary>
        public string sGodPropBigGiftPc { get; set; } = "";

        /// <summary>
        /// 主播端静态下载地址
        /// </summary>
        public string sPropWebStaticDown { get; set; } = "";
        /// <summary>
        /// 主播端动态图下载地址
        /// </summary>
        public string sPropWebDynamicDown { get; set; } = "";
        /// <summary>
        /// 主播端大礼物下载地址
        /// </summary>
        public string sPropBigGiftWeb { get; set; } = "";
        /// <summary>
        /// 主播端 vapJson 下载地址
        /// </summary>
        public string sPropWebVapJson { get; set; } = "";
    }
}
