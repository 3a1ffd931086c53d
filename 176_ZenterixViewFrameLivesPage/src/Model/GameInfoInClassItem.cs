using GalaSoft.MvvmLight;
using ZENTERIX;

namespace Zenterix.ViewFrame.LivesPage.Model
{
    /// <summary>
    /// One stream card of the game page list, filled from a UserRecItem and its corner marks.
    /// </summary>
    public class GameInfoInClassItem : ViewModelBase
    {
        private string _sVideoCaptureUrl = "";
        public string sVideoCaptureUrl
        {
            get { return _sVideoCaptureUrl; }
            set { Set("sVideoCaptureUrl", ref _sVideoCaptureUrl, value); }
        }

        private string _sLiveDesc = "";
        public string sLiveDesc
        {
            get { return _sLiveDesc; }
            set { Set("sLiveDesc", ref _sLiveDesc, value); }
        }

        private string _sAvatarUrl = "";
        public string sAvatarUrl
        {
            get { return _sAvatarUrl; }
            set { Set("sAvatarUrl", ref _sAvatarUrl, value); }
        }

        private string _sNick = "";
        public string sNick
        {
            get { return _sNick; }
            set { Set("sNick", ref _sNick, value); }
        }

        private long _lChannelId;
        public long lChannelId
        {
            get { return _lChannelId; }
            set { Set("lChannelId", ref _lChannelId, value); }
        }

        private long _lSubchannel;
        public long lSubchannel
        {
            get { return _lSubchannel; }
            set { Set("lSubchannel", ref _lSubchannel, value); }
        }

        private long _lUid;
        public long lUid
        {
            get { return _lUid; }
            set { Set("lUid", ref _lUid, value); }
        }

        private string _sAudienceCount = "";
        public string sAudienceCount
        {
            get { return _sAudienceCount; }
            set { Set("sAudienceCount", ref _sAudienceCount, value); }
        }

        private string _sRightTopNormal = "";
        public string sRightTopNormal
        {
            get { return _sRightTopNormal; }
            set { Set("sRightTopNormal", ref _sRightTopNormal, value); }
        }

        private string _sRightTopNormalIcon = "";
        public string sRightTopNormalIcon
        {
            get { return _sRightTopNormalIcon; }
            set { Set("sRightTopNormalIcon", ref _sRightTopNormalIcon, value); }
        }

        private string _sRightTopSurvival = "";
        public string sRightTopSurvival
        {
            get { return _sRightTopSurvival; }
            set { Set("sRightTopSurvival", ref _sRightTopSurvival, value); }
        }

        private string _sRightTopSurvivalNum = "";
        public string sRightTopSurvivalNum
        {
            get { return _sRightTopSurvivalNum; }
            set { Set("sRightTopSurvivalNum", ref _sRightTopSurvivalNum, value); }
        }

        private string _sBlueLight = "";
        public string sBlueLight
        {
            get { return _sBlueLight; }
            set { Set("sBlueLight", ref _sBlueLight, value); }
        }

        private string _sLeftTopNormal = "";
        public string sLeftTopNormal
        {
            get { return _sLeftTopNormal; }
            set { Set("sLeftTopNormal", ref _sLeftTopNormal, value); }
        }

        private string _sLeftTopTextIconText = "";
        public string sLeftTopTextIconText
        {
            get { return _sLeftTopTextIconText; }
            set { Set("sLeftTopTextIconText", ref _sLeftTopTextIconText, value); }
        }

        private string _sLeftTopTextIconBgUrl = "";
        public string sLeftTopTextIconBgUrl
        {
            get { return _sLeftTopTextIconBgUrl; }
            set { Set("sLeftTopTextIconBgUrl", ref _sLeftTopTextIconBgUrl, value); }
        }

        private string _sLeftTopTextIconTextColor = "";
        public string sLeftTopTextIconTextColor
        {
            get { return _sLeftTopTextIconTextColor; }
            set { Set("sLeftTopTextIconTextColor", ref _sLeftTopTextIconTextColor, value); }
        }

        private CornerMark _TVMark;
        public CornerMark TVMark
        {
            get { return _TVMark; }
            set { Set("TVMark", ref _TVMark, value); }
        }
    }

    /// <summary>
    /// One entry of the game's news links (id, title, link of the ad service's data list).
    /// </summary>
    public class AdInfoModel
    {
        public string AdId { get; set; }
        public string title { get; set; }
        public string url { get; set; }
    }
}
