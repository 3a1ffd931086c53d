/*
 * Holds one home-page card as a bindable model: live-room text and cover, nickname, audience
 * count, game name, badge text, icons and colors for both top corners, a jump URL, and an optional
 * AdvertiseModel or EmulatorModel. Assigning eCardType or eListType first calls the matching
 * public callback with the old and new values and only then stores the new value through Set. The
 * report fields iReportCardType, lReportId, iGameId, iIndexPos and sTraceId are public fields and
 * never go through Set. The sLiveDesc setter strips line breaks before storing.
 */
using BelvaTra;
using BelvaTra.UI;
using System;

namespace Zenterix.HomePage2.Model
{
    public class CardInfoItem : ViewModelBase
    {
        private CardViewType _eCardType;
        /// <summary>
        /// Receives the old type, the new type and this card; it is invoked before Set, so
        /// _eCardType still holds the old value while the handler runs.
        /// </summary>
        public Action<CardViewType, CardViewType, CardInfoItem> OnCardViewTypeChanged;
        public CardViewType eCardType
        {
            get { return _eCardType; }
            set
            {
                // This runs on every assignment, so setting the current value again still calls
                // the handler, with old and new equal.
                OnCardViewTypeChanged?.Invoke(_eCardType, value, this);
                this.Set("eCardType", ref _eCardType, value);
            }
        }

        /// <summary>
        /// Starts at None, so the first assignment reports None as the old value.
        /// </summary>
        private CardListType _eListType = CardListType.None;
        /// <summary>
        /// Same old-then-new order as OnCardViewTypeChanged, but the card itself is not passed.
        /// </summary>
        public Action<CardListType, CardListType> OnCardListTypeChanged;
        public CardListType eListType
        {
            get { return _eListType; }
            set
            {
                // Invoked before Set on every assignment, whether or not the value changes.
                OnCardListTypeChanged?.Invoke(_eListType, value);
                this.Set("eListType", ref _eListType, value);
            }
        }

        private bool _bShowItem;

        public bool bShowItem
        {
            get { return _bShowItem; }
            set { this.Set("bShowItem", ref _bShowItem, value); }
        }

        // 直播间名称
        private string _sLiveDesc = "";
        public string sLiveDesc
        {
            get
            {
                return _sLiveDesc;
            }
            set
            {
                // Both \r and \n are removed rather than replaced with spaces, so "Room\r\nOne" is
                // stored as "RoomOne". The value must not be null, because Replace is called on it
                // directly.
                string temp = value.Replace("\r", "");
                temp = temp.Replace("\n", "");
                this.Set("sLiveDesc", ref _sLiveDesc, temp);
            }
        }
        public long lPresenterId { get; set; }

        private string _sCoverUrl = "";

        public string sCoverUrl
        {
            get { return _sCoverUrl; }
            set { this.Set("sCoverUrl", ref _sCoverUrl, value); }
        }

        private string _sNick = "";

        public string sNick
        {
            get { return _sNick; }
            set { this.Set("sNick", ref _sNick, value); }
        }

        private string _sAudienceCount = "";

        public string sAudienceCount
        {
            get { return _sAudienceCount; }
            set { this.Set("sAudienceCount", ref _sAudienceCount, value); }
        }

        /// <summary>
        /// These report values are public fields, so changing them goes through no Set call.
        /// </summary>
        public int iReportCardType;
        public long lReportId; // sId
        public int iGameId;
        public int iIndexPos;

        private string _sGameName = "";

        public string sGameName
        {
            get { return _sGameName; }
            set { this.Set("sGameName", ref _sGameName, value); }
        }

        private string _sBlueLight = "";

        public string sBlueLight
        {
            get { return _sBlueLight; }
            set { this.Set("sBlueLight", ref _sBlueLight, value); }
        }

        private string _sRightTopNormalIcon = "";

        public string sRightTopNormalIcon
        {
            get { return _sRightTopNormalIcon; }
            set { this.Set("sRightTopNormalIcon", ref _sRightTopNormalIcon, value); }
        }

        private string _sRightTopNormalText = "";

        public string sRightTopNormalText
        {
            get { return _sRightTopNormalText; }
            set { this.Set("sRightTopNormalText", ref _sRightTopNormalText, value); }
        }

        private string _sRightTopTextIconTextColor = "";

        public string sRightTopTextIconTextColor
        {
            get { return _sRightTopTextIconTextColor; }
            set { this.Set("sRightTopTextIconTextColor", ref _sRightTopTextIconTextColor, value); }
        }
        private string _sRightTopTextIconBgUrl = "";

        public string sRightTopTextIconBgUrl
        {
            get { return _sRightTopTextIconBgUrl; }
            set { this.Set("sRightTopTextIconBgUrl", ref _sRightTopTextIconBgUrl, value); }
        }

        private string _sRightTopTextIconUrl = "";

        public string sRightTopTextIconUrl
        {
            get { return _sRightTopTextIconUrl; }
            set { this.Set("sRightTopTextIconUrl", ref _sRightTopTextIconUrl, value); }
        }

        private string _sRightTopTextIconText = "";

        public string sRightTopTextIconText
        {
            get { return _sRightTopTextIconText; }
            set { this.Set("sRightTopTextIconText", ref _sRightTopTextIconText, value); }
        }
        private string _sLeftTopNormalText = "";

        public string sLeftTopNormalText
        {
            get { return _sLeftTopNormalText; }
            set { this.Set("sLeftTopNormalText", ref _sLeftTopNormalText, value); }
        }

        private string _sLeftTopTextIconTextColor = "";

        public string sLeftTopTextIconTextColor
        {
            get { return _sLeftTopTextIconTextColor; }
            set { this.Set("sLeftTopTextIconTextColor", ref _sLeftTopTextIconTextColor, value); }
        }
        private string _sLeftTopTextIconBgUrl = "";

        public string sLeftTopTextIconBgUrl
        {
            get { return _sLeftTopTextIconBgUrl; }
            set { this.Set("sLeftTopTextIconBgUrl", ref _sLeftTopTextIconBgUrl, value); }
        }

        private string _sLeftTopTextIconUrl = "";

        public string sLeftTopTextIconUrl
        {
            get { return _sLeftTopTextIconUrl; }
            set { this.Set("sLeftTopTextIconUrl", ref _sLeftTopTextIconUrl, value); }
        }

        private string _sLeftTopTextIconText = "";

        public string sLeftTopTextIconText
        {
            get { return _sLeftTopTextIconText; }
            set { this.Set("sLeftTopTextIconText", ref _sLeftTopTextIconText, value); }
        }
        private string _sJumpUrl = "";

        public string sJumpUrl
        {
            get { return _sJumpUrl; }
            set { this.Set("sJumpUrl", ref _sJumpUrl, value); }
        }
        /// <summary>
        /// A public field with no Set, unlike the bindable display strings above.
        /// </summary>
        public string sTraceId = "";
        /// <summary>
        /// The backing field is public; assigning _tAdvInfo directly skips the Set call made by
        /// tAdvInfo.
        /// </summary>
        public AdvertiseModel _tAdvInfo;
        public AdvertiseModel tAdvInfo
        {
            get { return _tAdvInfo; }
            set { this.Set("tAdvInfo", ref _tAdvInfo, value); }
        }

        /// <summary>
        /// Also public, so only assignments through tEmulator go through Set.
        /// </summary>
        public EmulatorModel _tEmulator;
        public EmulatorModel tEmulator
        {
            get { return _tEmulator; }
            set { this.Set("tEmulator", ref _tEmulator, value); }
        }
    }
}
