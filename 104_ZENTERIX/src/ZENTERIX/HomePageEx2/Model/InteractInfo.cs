/*
 * Defines the payloads a card can carry for its interactive section: follow, simulator, handheld
 * game, accompany, short-play, mini-game and ad data. Most are plain auto-property holders filled
 * from server data; even those deriving from ViewModelBase raise no change notifications through
 * auto-properties. BaseInteractData is the shared bindable top-half structure: its properties go
 * through Set, and its SetData copies another instance member by member. CardInfo.SetData uses
 * that copy to update a card's interaction section in place.
 */
using BelvaTra.UI;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;
using ZENTERIX;

namespace Zenterix.HomePageEx2.Model
{
    /// <summary>关注互动数据</summary>
    public class FollowInteractData
    {
        /// <summary>1:关注用户 2:关注游戏 (参考SetNaviFollowStateUserReq, iFollowType)</summary>
        public int iFollowType { get; set; }
        /// <summary>被关注的人Pid, 游戏是IGameId</summary>
        public long lPid { get; set; }
        /// <summary>
        /// Display strings start empty rather than null, so bindings and string checks see "" until
        /// data arrives.
        /// </summary>
        public string sAvatar { get; set; } = "";
        public string sNick { get; set; } = "";
        public string sDesc { get; set; } = "";
        public string sActionTxt { get; set; } = "";
    }

    /// <summary>模拟器互动, iConType: 5=(游戏)预约 6=(游戏)下载</summary>
    public class SimulatorInteractData : ViewModelBase
    {
        public string sDesc { get; set; } = "";
        //{文案}文字按钮:预约/下载
        public string sBtnDownloadTxt { get; set; } = "";
        //{文案}文字按钮:试玩
        public string sBtnPlayTxt { get; set; } = "";

        public string sAvatar { get; set; } = "";
        public string sNickName { get; set; } = "";
        public string sTitle { get; set; } = "";

        /// <summary>
        /// Game identity is kept both as an id and a display name; nothing here ties the two
        /// together.
        /// </summary>
        public long lGameId { get; set; }
        public string sGameName { get; set; } = "";

        //游戏图标
        public string sLogo { get; set; } = "";

        //视频下方方形图  视频图片
        public string sMainPic { get; set; } = "";

        //游戏简介
        public string sGameIntro { get; set; } = "";

        //包名
        public string sAdrPackageName { get; set; } = "";
        //版本
        public string sAdrVersionName { get; set; } = "";
        //包含所有包名和版本的Json
        public string sApkInfo { get; set; } = "";

        //小游戏跳转的Scheme里需要这个参数
        public string sActName { get; set; } = "";
        //一方游戏跳转秀狗需要带的游戏id
        public string sXfCloudGameId { get; set; } = "";

        //0未预约  1 累计预约人数 2:符号”今天预约 3:符号+后跟今天最近30分钟预约人数
        public int iPostStatus { get; set; }

        //游戏标题   直接用全屏小游戏的 文字标签
        public ObservableCollection<string> tags { get; set; }

        //是否已预约 1 已预约/ 0未预约 ，用于直播卡片上 按钮预约状态显示
        public bool bIsReserve { get; set; }

        //游戏简介
        public string sGameBrief { get; set; } = "";

        //跳转连接
        public string sJumpUrl { get; set; } = "";

        //游戏类型 5:云游戏
        public int iGameType { get; set; }

        /// <summary>
        /// Channel and from-id strings are only stored; no member of this class reads or combines
        /// them.
        /// </summary>
        public string sChannel { get; set; } = "";
        public string sCurFromId { get; set; } = "";
        public string sExtFromId { get; set; } = "";
    }

    /// <summary>手机游戏互动</summary>
    public class HandleGameInteractData : ViewModelBase
    {
        /// <summary>手游资源定位</summary>
        public GameRelease.HandleGameInfo tHandleGameInfo { get; set; }
        /// <summary>
        /// tApkInfo and tHandleAlertInfo have no initializer, so they stay null until assigned.
        /// </summary>
        public GameRelease.ApkInfo tApkInfo { get; set; }
        public GameRelease.HandleAlertInfo tHandleAlertInfo { get; set; }

        //游戏简介
        public string sDesc { get; set; } = "";
        //文字按钮:下载
        public string sBtnDownloadTxt { get; set; } = "";
        //文字按钮:游戏旧文案《试玩》
        public string sBtnPlayTxt { get; set; } = "";

        //视频播主头像URL
        public string sAvatar { get; set; } = "";
        //视频播主昵称
        public string sNickName { get; set; } = "";
    }

    /// <summary>陪玩互动</summary>
    public class AccompanyInteractData : ViewModelBase
    {
        public long lUid { get; set; }
        public int iGameId { get; set; }
        public string sAvatar { get; set; } = "";
        public string sNickName { get; set; } = "";
        public string sSkillName { get; set; } = "";
        public string sSkillIcon { get; set; } = "";
        public string sDesc { get; set; } = "";
        public string sActionTxt { get; set; } = "";
    }

    /// <summary>
    /// Carries the same identity, game and skill fields as AccompanyInteractData, without
    /// description or action text.
    /// </summary>
    public class ShortPlayInteractData : ViewModelBase
    {
        public long lUid { get; set; }
        public int iGameId { get; set; }
        public string sAvatar { get; set; } = "";
        public string sNickName { get; set; } = "";
        public string sSkillName { get; set; } = "";
        public string sSkillIcon { get; set; } = "";
    }

    /// <summary>小游戏互动</summary>
    public class MiniGameInteractData
    {
        /// <summary>
        /// Every string member starts empty; iGameType alone has a non-zero default.
        /// </summary>
        public string Id { get; set; } = "";

        public string sMiniGameId { get; set; } = "";

        public string LandingUrl { get; set; } = "";

        public string SdkConf { get; set; } = "";

        // 上游alg返回的trace，调mg获取数据要带上
        public string TraceId { get; set; } = "";

        //必填，游戏名
        public string sName { get; set; } = "";

        //必填，游戏icon
        public string sIcon { get; set; } = "";

        //必填，说话者头像URL
        public string sAvatar { get; set; } = "";

        //必填游戏简介内容
        public string sDesc { get; set; } = "";

        //游戏类型 5:全屏小游戏
        public int iGameType { get; set; } = 5;

        //选填，引导互动文案
        public string sActionTxt { get; set; } = "";

        /// <summary>
        /// Has no initializer, so Extra is null until assigned and readers must check for that.
        /// </summary>
        public Dictionary<string, string> Extra { get; set; }

        public bool IsAd { get; set; }

        public int TemplateId { get; set; }

        public long ElementId { get; set; }
    }

    /// <summary>
    /// Both texts go through Set, so changes to the ad description or button text reach a bound
    /// card.
    /// </summary>
    public class AdInteractData : ViewModelBase
    {
        private string _sAdDesc = "";
        public string sAdDesc { get => _sAdDesc; set => Set(ref _sAdDesc, value); }

        private string _sAdButtonText = "";
        public string sAdButtonText { get => _sAdButtonText; set => Set(ref _sAdButtonText, value); }
    }

    /// <summary>互动统一结构体（卡片上半部分）</summary>
    public class BaseInteractData : ViewModelBase
    {
        /// <summary>
        /// Backing fields for the Set-based properties below; strings start empty, while the
        /// images, type and big-card flag start at their default values.
        /// </summary>
        private string _sIcon = "";
        private string _sAvatar = "";
        private string _sTitle = "";
        private string _sActionTxt = "";
        private string _sActionTxtOpen = "";
        private string _sDesc = "";

        /// <summary>
        /// Loaded images kept beside the URLs in sIcon and sAvatar; SetData copies both forms.
        /// </summary>
        private BitmapImage _Icon;
        private BitmapImage _Avatar;

        private ZENTERIX.EPCLiveItemInteractType _eType;

        private bool _bBigCard;

        public BitmapImage Icon
        {
            get => _Icon;
            set => Set(ref _Icon, value);
        }

        public BitmapImage Avatar
        {
            get => _Avatar;
            set => Set(ref _Avatar, value);
        }

        /// <summary>
        /// Copies every notifying member from data into this instance, sharing the Icon and Avatar
        /// BitmapImage objects rather than reloading them. mpContext is not among the copied
        /// members, so the target keeps its own. A null data leaves everything unchanged.
        /// </summary>
        public void SetData(BaseInteractData data)
        {
            if (data == null)
                return;
            // Each assignment uses this instance's setter, so each copied member notifies its
            // bindings.
            bBigCard = data.bBigCard;
            sAvatar = data.sAvatar;
            sIcon = data.sIcon;
            sTitle = data.sTitle;
            sActionTxt = data.sActionTxt;
            sActionTxtOpen = data.sActionTxtOpen;
            sDesc = data.sDesc;
            eType = data.eType;
            Icon = data.Icon;
            Avatar = data.Avatar;
        }

        /// <summary>图标Url</summary>
        public string sIcon
        {
            get => _sIcon;
            set => Set(ref _sIcon, value);
        }

        /// <summary>播主头像Url </summary>
        public string sAvatar
        {
            get => _sAvatar;
            set => Set(ref _sAvatar, value);
        }

        /// <summary>标题</summary>
        public string sTitle
        {
            get => _sTitle;
            set => Set(ref _sTitle, value);
        }

        /// <summary>回话 默认文案</summary>
        public string sActionTxt
        {
            get => _sActionTxt;
            set => Set(ref _sActionTxt, value);
        }

        /// <summary>回话 开麦文案</summary>
        public string sActionTxtOpen
        {
            get => _sActionTxtOpen;
            set => Set(ref _sActionTxtOpen, value);
        }

        /// <summary>描述</summary>
        public string sDesc
        {
            get => _sDesc;
            set => Set(ref _sDesc, value);
        }

        /// <summary>互动类型</summary>
        public ZENTERIX.EPCLiveItemInteractType eType
        {
            get => _eType;
            set => Set(ref _eType, value);
        }

        /// <summary>是否互动大卡</summary>
        public bool bBigCard
        {
            get => _bBigCard;
            set => Set(ref _bBigCard, value);
        }

        /// <summary>携带给服务器的数据</summary>
        public Dictionary<string, string> mpContext { get; set; }
    }
}
