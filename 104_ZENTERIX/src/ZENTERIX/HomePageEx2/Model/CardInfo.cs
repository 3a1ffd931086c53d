/*
 * Models one home-page card as a bindable view model: cover, title and corner-label strings,
 * reporting ids, a jump route and optional extension and interaction payloads. SetData copies
 * another card's values into this instance through its property setters, so views bound to this
 * object refresh in place instead of rebinding to a new one. For big cards, UpdateCoverImg resets
 * the cover to the shared default image and starts a retrying download. Its callback,
 * DownloadFinish, installs the downloaded image only if the card still points at the URL that was
 * downloaded. HashCode is taken at construction and then overwritten by whatever card SetData
 * copies from.
 */
using BelvaTra.UI;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using Zenterix.HomePageEx2.Helper;
using Zenterix.HomePageEx2.ViewModel;

namespace Zenterix.HomePageEx2.Model
{
    public class CardInfo : ViewModelBase
    {
        public enum ListType
        {
            Recommend,
            Virtual,
            Show,
            Static
        }

        /// <summary>
        /// Identity value from GetHashCode at construction; SetData replaces it with the source
        /// card's value, so after a copy two instances can hold the same HashCode.
        /// </summary>
        public int HashCode;

        /// <summary>
        /// 数据来源,默认-1
        /// </summary>
        public int iSourceType { get; set; } = -1;
       
        /// <summary>长传RP单个卡片TraceId，数据返回上报RP使用</summary>
        public string sTraceId = "";

        #region 设置卡片信息

        /// <summary>
        /// Copies every card member from data into this instance, and with isBigCard also starts a
        /// fresh cover download afterwards. An exception while copying is logged and swallowed,
        /// leaving the members copied before it in place.
        /// </summary>
        public void SetData(CardInfo data, bool isBigCard = false)
        {
            try
            {
                // Returning here leaves the whole method, so the isBigCard cover refresh below is
                // skipped as well.
                if (data == null)
                    return;

                // Each assignment runs the target's setter, so Set-backed members notify their
                // bindings and sLiveDesc strips line breaks again; the Dictionary and
                // interaction-data class members end up shared by reference with data, not cloned.
                lPresenterId = data.lPresenterId;
                eCardType = data.eCardType;
                sLiveDesc = data.sLiveDesc;
                sCoverUrl = data.sCoverUrl;
                sNick = data.sNick;
                sAudienceCount = data.sAudienceCount;
                sGameName = data.sGameName;
                sBlueLight = data.sBlueLight;
                sRightTopNormalIcon = data.sRightTopNormalIcon;
                sRightTopNormalText = data.sRightTopNormalText;
                sRightTopTextIconTextColor = data.sRightTopTextIconTextColor;
                sRightTopTextIconBgUrl = data.sRightTopTextIconBgUrl;
                sRightTopTextIconUrl = data.sRightTopTextIconUrl;
                sRightTopTextIconText = data.sRightTopTextIconText;
                sLeftTopNormalText = data.sLeftTopNormalText;
                sLeftTopTextIconTextColor = data.sLeftTopTextIconTextColor;
                sLeftBottomUpperIconBgUrl = data.sLeftBottomUpperIconBgUrl;
                sLeftTopTextIconBgUrl = data.sLeftTopTextIconBgUrl;
                sLeftTopTextIconUrl = data.sLeftTopTextIconUrl;
                sLeftTopTextIconText = data.sLeftTopTextIconText;
                sLeftBottomUpperText = data.sLeftBottomUpperText;
                sLeftBottomUpperTextColor = data.sLeftBottomUpperTextColor;
                sLeftBottomUpperIcon = data.sLeftBottomUpperIcon;
                sLeftBottomTextIconBgUrl = data.sLeftBottomTextIconBgUrl;
                sLeftBottomNormalIcon = data.sLeftBottomNormalIcon;
                sLeftBottomNormalText = data.sLeftBottomNormalText;
                sLeftBottomNormalTextColor = data.sLeftBottomNormalTextColor;
                iSourceType = data.iSourceType;
                lChannelId = data.lChannelId;
                lSubchannel = data.lSubchannel;
                iReportCardType = data.iReportCardType;
                lReportId = data.lReportId;
                sTraceId = data.sTraceId;
                iGameId = data.iGameId;
                iIndexPos = data.iIndexPos;
                sJumpUrl = data.sJumpUrl;
                tAdvInfo = data.tAdvInfo;
                tEmulator = data.tEmulator;
                tVideoInfo = data.tVideoInfo;
                iInteractType = data.iInteractType;
                tFollowInteractData = data.tFollowInteractData;
                tSimulatorInteractData = data.tSimulatorInteractData;
                tAccompanyInteractData = data.tAccompanyInteractData;
                tMiniGameInteractData = data.tMiniGameInteractData;
                tHandleGameInteractData = data.tHandleGameInteractData;
                // tBaseInteractData is filled in place rather than reassigned, so the existing
                // object keeps its identity for anything bound to it; when this card's instance is
                // null the null-conditional skips the copy entirely.
                tBaseInteractData?.SetData(data.tBaseInteractData);
                eListType = data.eListType;
                mpContext = data.mpContext;
                // After this line the card reports the same identity value as data.
                HashCode = data.HashCode;

                RaisePropertyChanged("vRecommendCardList");
            }
            catch (System.Exception e) { LogHelper.LogError(e.ToString()); }

            // Sits outside the try block, so the cover refresh still runs when the copy above
            // threw partway through.
            if (isBigCard)
            {
                UpdateCoverImg();
            }
        }

        /// <summary>大卡重新下载封面</summary>
        public void UpdateCoverImg()
        {
            try
            {
                // 先设置为默认
                BigCoverUrlImg = HomePageVM.Instance.DefaultImage;

                // A null or empty URL ends here with the default image already shown and no
                // download started.
                if (string.IsNullOrEmpty(sCoverUrl))
                    return;

                // The task carries this card as its parameter so the callback can compare the
                // card's current sCoverUrl with the downloaded URL; up to three attempts are
                // requested, and DownloadFinish receives the outcome.
                var task = new DownloadReTryHelper.DownTask();
                task.url = sCoverUrl;
                task.maxTryCount = 3;
                task.parameter = this;
                task.downCallBack = DownloadFinish;
                LogHelper.LogInfo($"down bigcard:{sCoverUrl}, index:{iIndexPos}");                
                DownloadReTryHelper.DownImage(task);
            }
            catch { }
        }

        /// <summary>
        /// Completion callback for UpdateCoverImg. A null task.image falls back to the default
        /// image; a loaded image is applied only while task.url still equals the card's sCoverUrl.
        /// Example: a download for cover A starts, then SetData changes sCoverUrl to B and starts
        /// B; when A completes later, A differs from B and A's image is dropped, while B's result
        /// is applied.
        /// </summary>
        private void DownloadFinish(DownloadReTryHelper.DownTask task)
        {
            try
            {
                // UpdateCoverImg always sets parameter to the card itself; any other value ends
                // the callback without changes.
                var info = task.parameter as CardInfo;
                if (info == null)
                    return;

                if (task.image == null)
                {
                    BigCoverUrlImg = HomePageVM.Instance.DefaultImage;
                    LogHelper.LogError($"down fail bigcard:{sCoverUrl}, index:{iIndexPos}");
                }
                else
                {
                    if (task.url == info.sCoverUrl)
                        info.BigCoverUrlImg = task.image;
                    LogHelper.LogInfo($"down suc bigcard:{sCoverUrl}, index:{iIndexPos}");
                }
            }
            catch (System.Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        #endregion

        #region 远端的数据

        /// <summary>YY ID</summary>
        private long _lPresenterId;
        /// <summary>
        /// Like most properties below, the setter goes through Set from ViewModelBase; the plain
        /// auto-properties in the reporting and interaction regions do not.
        /// </summary>
        public long lPresenterId
        {
            get => _lPresenterId;
            set => Set(ref _lPresenterId, value);
        }

        /// <summary>卡片类型：录播等等</summary>
        private CardType _eCardType;
        public CardType eCardType
        {
            get => _eCardType;
            set => Set(ref _eCardType, value);
        }

        /// <summary>直播描述(标题)</summary>
        private string _sLiveDesc = "";
        public string sLiveDesc
        {
            get => _sLiveDesc;
            set
            {
                // Carriage returns and line feeds are removed so the stored title has no line
                // breaks, e.g. "Ranked\r\ngrind" becomes "Rankedgrind"; the value must be non-null
                // because Replace is called on it directly.
                var desc = value.Replace("\r", "");
                desc = desc.Replace("\n", "");
                Set(ref _sLiveDesc, desc);
            }
        }

        /// <summary>封面Url</summary>
        private string _sCoverUrl = "";
        public string sCoverUrl
        {
            get => _sCoverUrl;
            set => Set(ref _sCoverUrl, value);
        }

        /// <summary>YY 昵称</summary>
        private string _sNick = "";
        public string sNick
        {
            get => _sNick;
            set => Set(ref _sNick, value);
        }

        /// <summary>观众数量美化格式</summary>
        private string _sAudienceCount = "";
        public string sAudienceCount
        {
            get => _sAudienceCount;
            set => Set(ref _sAudienceCount, value);
        }

        /// <summary>游戏名字</summary>
        private string _sGameName = "";
        public string sGameName
        {
            get => _sGameName;
            set => Set(ref _sGameName, value);
        }

        /// <summary>浏览标签，比如关注状态、推荐理由</summary>
        private string _sBlueLight = "";
        public string sBlueLight
        {
            get => _sBlueLight;
            set => Set(ref _sBlueLight, value);
        }

        #region 图文混排定位属性

        //----- 右上角：闪烁标签、活动标签、推荐理由、直播间标签、特殊角标、直播看点
        /// <summary>右上角:Icon 优先级:同左上角</summary>
        private string _sRightTopNormalIcon = "";
        public string sRightTopNormalIcon
        {
            get => _sRightTopNormalIcon;
            set => Set(ref _sRightTopNormalIcon, value);
        }

        /// <summary>右上角:文本内容 优先级:直播看点 > 闪烁标签 > 活动标签 > 推荐理由 > 直播间标签 > 特殊角标</summary>
        private string _sRightTopNormalText = "";
        public string sRightTopNormalText
        {
            get => _sRightTopNormalText;
            set => Set(ref _sRightTopNormalText, value);
        }

        /// <summary>右上角:图文混排:背景色 优先级:同左上角</summary>
        private string _sRightTopTextIconTextColor = "";
        public string sRightTopTextIconTextColor
        {
            get => _sRightTopTextIconTextColor;
            set => Set(ref _sRightTopTextIconTextColor, value);
        }

        /// <summary>右上角:图文混排:背景Url 优先级:同左上角</summary>
        private string _sRightTopTextIconBgUrl = "";
        public string sRightTopTextIconBgUrl
        {
            get => _sRightTopTextIconBgUrl;
            set => Set(ref _sRightTopTextIconBgUrl, value);
        }

        /// <summary>右上角:图文混排:图标部分Url 优先级:同左上角</summary>
        private string _sRightTopTextIconUrl = "";
        public string sRightTopTextIconUrl
        {
            get => _sRightTopTextIconUrl;
            set => Set(ref _sRightTopTextIconUrl, value);
        }

        /// <summary>右上角:图文混排:文本部分内容 优先级:同左上角</summary>
        private string _sRightTopTextIconText = "";
        public string sRightTopTextIconText
        {
            get => _sRightTopTextIconText;
            set => Set(ref _sRightTopTextIconText, value);
        }

        //----- 左上角: 活动标签、推荐理由、直播间标签、特殊角标、直播看点
        //----- 优先级：闪烁标签 > 直播看点 > 推荐理由 > 直播间标签 > 活动标签 > 特殊角标
        /// <summary>左上角:Icon Tips:搜索卡片无图标</summary>
        private string _sLeftTopNormalText = "";
        public string sLeftTopNormalText
        {
            get => _sLeftTopNormalText;
            set => Set(ref _sLeftTopNormalText, value);
        }

        /// <summary>左上角:图文混排:背景色</summary>
        private string _sLeftTopTextIconTextColor = "";
        public string sLeftTopTextIconTextColor
        {
            get => _sLeftTopTextIconTextColor;
            set => Set(ref _sLeftTopTextIconTextColor, value);
        }

        /// <summary>左下角:图文混排:顶层背景Url</summary>
        private string _sLeftBottomUpperIconBgUrl = "";
        public string sLeftBottomUpperIconBgUrl
        {
            get => _sLeftBottomUpperIconBgUrl;
            set => Set(ref _sLeftBottomUpperIconBgUrl, value);
        }

        /// <summary>左上角:图文混排:背景Url</summary>
        private string _sLeftTopTextIconBgUrl = "";
        public string sLeftTopTextIconBgUrl
        {
            get => _sLeftTopTextIconBgUrl;
            set => Set(ref _sLeftTopTextIconBgUrl, value);
        }

        /// <summary>左上角:图文混排:图标部分Url</summary>
        private string _sLeftTopTextIconUrl = "";
        public string sLeftTopTextIconUrl
        {
            get => _sLeftTopTextIconUrl;
            set => Set(ref _sLeftTopTextIconUrl, value);
        }

        /// <summary>左上角:图文混排:文本部分内容</summary>
        private string _sLeftTopTextIconText = "";
        public string sLeftTopTextIconText
        {
            get => _sLeftTopTextIconText;
            set => Set(ref _sLeftTopTextIconText, value);
        }


        //----- 左下角: 特殊角标、闪烁标签
        /// <summary>左下角:顶层:混排文本内容</summary>
        private string _sLeftBottomUpperText = "";
        public string sLeftBottomUpperText
        {
            get => _sLeftBottomUpperText;
            set => Set(ref _sLeftBottomUpperText, value);
        }

        /// <summary>左下角:顶层:混排文本颜色</summary>
        private string _sLeftBottomUpperTextColor = "";
        public string sLeftBottomUpperTextColor
        {
            get => _sLeftBottomUpperTextColor;
            set => Set(ref _sLeftBottomUpperTextColor, value);
        }

        /// <summary>左下角:顶层:混排前置Icon</summary>
        private string _sLeftBottomUpperIcon = "";
        public string sLeftBottomUpperIcon
        {
            get => _sLeftBottomUpperIcon;
            set => Set(ref _sLeftBottomUpperIcon, value);
        }

        /// <summary>左下角:底层:混排背景</summary>
        private string _sLeftBottomTextIconBgUrl = "";
        public string sLeftBottomTextIconBgUrl
        {
            get => _sLeftBottomTextIconBgUrl;
            set => Set(ref _sLeftBottomTextIconBgUrl, value);
        }

        /// <summary>左下角:Icon</summary>
        private string _sLeftBottomNormalIcon = "";
        public string sLeftBottomNormalIcon
        {
            get => _sLeftBottomNormalIcon;
            set => Set(ref _sLeftBottomNormalIcon, value);
        }

        /// <summary>左下角:文本内容</summary>
        private string _sLeftBottomNormalText = "";
        public string sLeftBottomNormalText
        {
            get => _sLeftBottomNormalText;
            set => Set(ref _sLeftBottomNormalText, value);
        }

        /// <summary>左下角:文本颜色</summary>
        private string _sLeftBottomNormalTextColor = "";
        public string sLeftBottomNormalTextColor
        {
            get => _sLeftBottomNormalTextColor;
            set => Set(ref _sLeftBottomNormalTextColor, value);
        }

        #endregion

        #endregion

        #region 埋点数据
        /// <summary>YY 频道ID</summary>
        public long lChannelId { get; set; }
        /// <summary>子频道ID</summary>
        public long lSubchannel { get; set; }
        /// <summary>卡片类型 埋点</summary>
        public int iReportCardType { get; set; }
        /// <summary>直播流ID，唯一直播间定义 </summary>
        public long lReportId { get; set; }
        //YY 游戏ID 原生埋点用
        public int iGameId { get; set; }



        /// <summary>上报位置：0代表原生推荐，依次递增</summary>
        private int _iIndexPos;
        /// <summary>
        /// Unlike the neighbouring reporting ids, the position is Set-backed; it also appears in
        /// the cover download log lines.
        /// </summary>
        public int iIndexPos
        {
            get => _iIndexPos;
            set => Set(ref _iIndexPos, value);
        }
        #endregion

        #region 跳转路由
        /// <summary>路由地址</summary>
        private string _sJumpUrl = "";
        public string sJumpUrl
        {
            get => _sJumpUrl;
            set => Set(ref _sJumpUrl, value);
        }
        #endregion

        #region 扩展信息
        /// <summary>外显广告相关，视频直播等信息</summary>
        public AdvCardModel _tAdvInfo;
        /// <summary>
        /// The backing field _tAdvInfo is public, and writing it directly bypasses Set, so no
        /// notification is raised that way.
        /// </summary>
        public AdvCardModel tAdvInfo
        {
            get => _tAdvInfo;
            set => Set(ref _tAdvInfo, value);
        }

        /// <summary>动态小屏相关</summary>
        private EmulatorModel _tEmulator;
        public EmulatorModel tEmulator
        {
            get => _tEmulator;
            set => Set(ref _tEmulator, value);
        }

        /// <summary>视频轮换卡信息</summary>
        private VideoCardModel _tVideoInfo;
        public VideoCardModel tVideoInfo
        {
            get => _tVideoInfo;
            set => Set(ref _tVideoInfo, value);
        }

        /// <summary>互动类型</summary>
        private ZENTERIX.EPCLiveItemInteractType _iInteractType;
        public ZENTERIX.EPCLiveItemInteractType iInteractType
        {
            get => _iInteractType;
            set => Set(ref _iInteractType, value);
        }

        // 卡片是集合还是随机
        public ListType eListType { get; set; }

        /// <summary>互动统一结构</summary>
        private BaseInteractData _tBaseInteractData = new BaseInteractData();
        /// <summary>
        /// Starts as an empty BaseInteractData so SetData has an object to copy into; assigning
        /// null here makes later SetData calls skip the interaction copy.
        /// </summary>
        public BaseInteractData tBaseInteractData
        {
            get => _tBaseInteractData;
            set => Set(ref _tBaseInteractData, value);
        }

        /// <summary>关注互动</summary>
        public FollowInteractData tFollowInteractData { get; set; }

        /// <summary>模拟器互动</summary>
        public SimulatorInteractData tSimulatorInteractData { get; set; }

        /// <summary>陪玩</summary>
        public AccompanyInteractData tAccompanyInteractData { get; set; }

        /// <summary>小游戏互动</summary>
        public MiniGameInteractData tMiniGameInteractData { get; set; }

        /// <summary>携带给服务器的数据</summary>
        public Dictionary<string, string> mpContext { get; set; }

        /// <summary>手机游戏互动</summary>
        public HandleGameInteractData tHandleGameInteractData { get; set; }
        #endregion

        /// <summary>
        /// HashCode is captured once here; later changes to the card's members do not update it.
        /// </summary>
        public CardInfo()
        {
            HashCode = GetHashCode();
        }

        #region 大卡
        /// <summary>大卡封面</summary>
        private BitmapImage _BigCoverUrlImg;
        /// <summary>
        /// Set to HomePageVM.Instance.DefaultImage when a download starts or fails, and to the
        /// downloaded image only by DownloadFinish on a URL match.
        /// </summary>
        public BitmapImage BigCoverUrlImg
        {
            get => _BigCoverUrlImg;
            set => Set(ref _BigCoverUrlImg, value);
        }
        #endregion
	}
}
