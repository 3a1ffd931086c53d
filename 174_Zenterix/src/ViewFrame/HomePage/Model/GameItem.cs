/*
 * View models for the home-page game list. A GameItemGroup holds GameItem entries, and each
 * GameItem holds GameInfoInClassItem entries that describe individual live streams. Properties
 * written through Set raise change notifications from MvvmLight's ViewModelBase, and only when the
 * new value differs from the old one. Plain auto-properties raise none, so the UI bound to them
 * keeps its first value after they change.
 */
using System;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using ZENTERIX;

namespace Zenterix.ViewFrame.HomePage.Model
{
    /// <summary>
    /// Most fields here are plain auto-properties. Only vGameLives notifies bound views when it is
    /// replaced.
    /// </summary>
    public class GameItem : ViewModelBase
    {
        public int IGroupId { get; set; }

        public int iGameID { get; set; }

        public string sGameName { get; set; }

        public bool bHasLives { get; set; }

        public long lLastTime { get; set; }

        /// <summary>
        /// Starts as null, unlike vHotLiveItems, so bindings see no collection until one is
        /// assigned.
        /// </summary>
        private ObservableCollection<GameInfoInClassItem> _vGameLives;
        public ObservableCollection<GameInfoInClassItem> vGameLives
        {
            get { return _vGameLives; }
            set { Set("vGameLives", ref _vGameLives, value); }
        }

        /// <summary>
        /// Defaults to true, so each item shows its line unless told otherwise.
        /// </summary>
        public bool bShowLine { get; set; } = true;

        /// <summary>
        /// A static delegate shared by every GameItem instance. Assigning it replaces the handler
        /// for all items at once.
        /// </summary>
        public static Action<GameItem> GetAction { get; set; }
    }



    public class GameItemGroup : ViewModelBase
    {
        private int _iCurHotGameId;
        public int iCurHotGameId
        {
            get { return _iCurHotGameId; }
            set { Set("iCurHotGameId", ref _iCurHotGameId, value); }
        }

        private string _sGameName = "";
        public string sGameName
        {
            get { return _sGameName; }
            set { Set("sGameName", ref _sGameName, value); }
        }


        /// <summary>
        /// A read-once flag. The first get returns true and clears the field, so every later read
        /// returns false until the setter stores true again.
        /// </summary>
        private bool _bInitChecked = true;
        public bool bInitChecked
        {
            get
            {
                // Clearing the field inside the getter raises no notification. Writing true after
                // a read differs from the stored false, so it notifies and re-arms the flag.
                var ret = _bInitChecked;
                _bInitChecked = false;
                return ret;
            }
            set { Set("bInitChecked", ref _bInitChecked, value); }
        }

        /// <summary>
        /// Starts as an empty collection so bindings never see null. Replacing the whole collection
        /// notifies, while adding items relies on ObservableCollection's own events.
        /// </summary>
        private ObservableCollection<GameItem> _vHotLiveItems = new ObservableCollection<GameItem>();
        public ObservableCollection<GameItem> vHotLiveItems
        {
            get { return _vHotLiveItems; }
            set { Set("vHotLiveItems", ref _vHotLiveItems, value); }
        }

        public int iGroupId { get; set; }
    }

    /// <summary>
    /// Describes one live stream tile. Every string starts as "" rather than null, so bound text
    /// shows blank until it is filled.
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

        /// <summary>
        /// The channel and user IDs default to 0 until they are set.
        /// </summary>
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

        private Int32 _iGameid;
        public Int32 iGameid
        {
            get { return _iGameid; }
            set { Set("iGameid", ref _iGameid, value); }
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

        private string _sRightTopNumText = "";
        public string sRightTopNumText
        {
            get { return _sRightTopNumText; }
            set { Set("sRightTopNumText", ref _sRightTopNumText, value); }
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

        /// <summary>
        /// Both CornerMark values start as null until they are assigned.
        /// </summary>
        private CornerMark _TVMark;
        public CornerMark TVMark
        {
            get { return _TVMark; }
            set { Set("TVMark", ref _TVMark, value); }
        }

        private CornerMark _BoatMark;
        public CornerMark BoatMark
        {
            get { return _BoatMark; }
            set { Set("BoatMark", ref _BoatMark, value); }
        }
    }
}
