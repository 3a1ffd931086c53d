/*
 * Defines message structs for the Wup.Jce tag-based binary encoding: a request with two nested
 * structs, a response holding a list of SubscriberStat, a recommendation-list request and
 * response, and the UserRecItem entries that the response carries. Each struct overrides the same
 * three members. WriteTo emits each field under a fixed numeric tag, ReadFrom reads the same tags
 * back into the same properties, and Display writes each field by name into a StringBuilder. The
 * tag numbers are the wire contract: within a class, WriteTo and ReadFrom must use the same tag
 * for each field, and peers must agree on them.
 */
namespace ZENTERIX
{
    using System;

    /// <summary>
    /// Carries two nested structs, tId at tag 0 and tFrom at tag 1. Both are auto-properties that
    /// start null until they are set or read.
    /// </summary>
    public sealed class SubscribeToListReq : global::Wup.Jce.JceStruct
    {
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            // The cast to JceStruct selects the nested-struct overload of Write, so each object is
            // encoded as a struct field under its tag.
            _os.Write((global::Wup.Jce.JceStruct)this.tId, 0);
            _os.Write((global::Wup.Jce.JceStruct)this.tFrom, 1);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            // Each Read passes in the current value and marks the tag as not required (false). A
            // tag missing from the input then leaves the property as it was instead of failing, so
            // on a fresh instance tId or tFrom stays null.
            this.tId = _is.Read<UserId>(this.tId, 0, false);
            this.tFrom = _is.Read<Subscriber>(this.tFrom, 1, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            // JceDisplayer writes into the caller's StringBuilder at the given indent level.
            // Fields are listed in the same order as their tags in WriteTo.
            global::Wup.Jce.JceDisplayer display = new global::Wup.Jce.JceDisplayer(_os, _level);
            display.Display<UserId>(this.tId, "tId");
            display.Display<Subscriber>(this.tFrom, "tFrom");
        }

        public UserId tId { get; set; }

        public Subscriber tFrom { get; set; }
    }

    public sealed class SubscribeToUserListRsp : global::Wup.Jce.JceStruct
    {
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            // The list is cast to object so that the object overload of Write encodes it under tag
            // 0. vSubscribers is null until it is assigned or read.
            _os.Write((object)this.vSubscribers, 0);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            // If the input has no tag 0, vSubscribers keeps its previous value. A consumer reading
            // into a fresh instance should therefore expect null rather than an empty list.
            this.vSubscribers = _is.Read<global::System.Collections.Generic.List<SubscriberStat>>(this.vSubscribers, 0, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer display = new global::Wup.Jce.JceDisplayer(_os, _level);
            display.Display<SubscriberStat>(this.vSubscribers, "vSubscribers");
        }

        public global::System.Collections.Generic.List<SubscriberStat> vSubscribers { get; set; }
    }

    /// <summary>
    /// One entry of UserRecListRsp.vItems, with fourteen fields on tags 0 through 13. The int and
    /// string fields use backing fields initialised to 0 or the empty string, so they are not null
    /// on a fresh instance. The three lists are auto-properties that start null.
    /// </summary>
    public sealed class UserRecItem : global::Wup.Jce.JceStruct
    {
        private int _iContentType = 0;

        public int iContentType
        {
            get { return _iContentType; }
            set { _iContentType = value; }
        }

        private string _sAction = "";

        public string sAction
        {
            get { return _sAction; }
            set { _sAction = value; }
        }

        private string _sCoverUrl = "";

        public string sCoverUrl
        {
            get { return _sCoverUrl; }
            set { _sCoverUrl = value; }
        }

        private string _sTitle = "";

        public string sTitle
        {
            get { return _sTitle; }
            set { _sTitle = value; }
        }

        private string _sSubTitle = "";

        public string sSubTitle
        {
            get { return _sSubTitle; }
            set { _sSubTitle = value; }
        }

        public global::System.Collections.Generic.List<CornerMark> vCornerMarks { get; set; }

        private int _iViewType = 0;

        public int iViewType
        {
            get { return _iViewType; }
            set { _iViewType = value; }
        }

        private string _sAvatar = "";

        public string sAvatar
        {
            get { return _sAvatar; }
            set { _sAvatar = value; }
        }

        private string _sPreviewUrl = "";

        public string sPreviewUrl
        {
            get { return _sPreviewUrl; }
            set { _sPreviewUrl = value; }
        }

        private string _sTraceId = "";

        public string sTraceId
        {
            get { return _sTraceId; }
            set { _sTraceId = value; }
        }

        /// <summary>
        /// vTags (tag 10) and vInterestTags (tag 12) share the FilterTag element type, but they are
        /// separate lists under separate tags.
        /// </summary>
        public global::System.Collections.Generic.List<FilterTag> vTags { get; set; }

        private string _sId = "";

        public string sId
        {
            get { return _sId; }
            set { _sId = value; }
        }

        public global::System.Collections.Generic.List<FilterTag> vInterestTags { get; set; }

        private string _sNickName = "";

        public string sNickName
        {
            get { return _sNickName; }
            set { _sNickName = value; }
        }

        /// <summary>
        /// Fields are written in ascending tag order from 0 to 13. A new field needs tag 14 or
        /// higher in both WriteTo and ReadFrom, because a reused number is decoded into whichever
        /// property the reader maps to that tag.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iContentType, 0);
            _os.Write(this.sAction, 1, false);
            _os.Write(this.sCoverUrl, 2, false);
            _os.Write(this.sTitle, 3, false);
            _os.Write(this.sSubTitle, 4, false);
            _os.Write((object)this.vCornerMarks, 5);
            _os.Write(this.iViewType, 6);
            _os.Write(this.sAvatar, 7, false);
            _os.Write(this.sPreviewUrl, 8, false);
            _os.Write(this.sTraceId, 9, false);
            _os.Write((object)this.vTags, 10);
            _os.Write(this.sId, 11, false);
            _os.Write((object)this.vInterestTags, 12);
            _os.Write(this.sNickName, 13, false);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            // Every field is optional on read, and a missing tag keeps the value already in the
            // property. When a peer omits fields, the zeros and empty strings from the
            // initialisers survive, and the lists stay null.
            this.iContentType = _is.Read(this.iContentType, 0, false);
            this.sAction = _is.Read(this.sAction, 1, false);
            this.sCoverUrl = _is.Read(this.sCoverUrl, 2, false);
            this.sTitle = _is.Read(this.sTitle, 3, false);
            this.sSubTitle = _is.Read(this.sSubTitle, 4, false);
            this.vCornerMarks = _is.Read<global::System.Collections.Generic.List<CornerMark>>(this.vCornerMarks, 5, false);
            this.iViewType = _is.Read(this.iViewType, 6, false);
            this.sAvatar = _is.Read(this.sAvatar, 7, false);
            this.sPreviewUrl = _is.Read(this.sPreviewUrl, 8, false);
            this.sTraceId = _is.Read(this.sTraceId, 9, false);
            this.vTags = _is.Read<global::System.Collections.Generic.List<FilterTag>>(this.vTags, 10, false);
            this.sId = _is.Read(this.sId, 11, false);
            this.vInterestTags = _is.Read<global::System.Collections.Generic.List<FilterTag>>(this.vInterestTags, 12, false);
            this.sNickName = _is.Read(this.sNickName, 13, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer display = new global::Wup.Jce.JceDisplayer(_os, _level);
            display.Display(this.iContentType, "iContentType");
            display.Display(this.sAction, "sAction");
            display.Display(this.sCoverUrl, "sCoverUrl");
            display.Display(this.sTitle, "sTitle");
            display.Display(this.sSubTitle, "sSubTitle");
            display.Display<CornerMark>(this.vCornerMarks, "vCornerMarks");
            display.Display(this.iViewType, "iViewType");
            display.Display(this.sAvatar, "sAvatar");
            display.Display(this.sPreviewUrl, "sPreviewUrl");
            display.Display(this.sTraceId, "sTraceId");
            display.Display<FilterTag>(this.vTags, "vTags");
            display.Display(this.sId, "sId");
            display.Display<FilterTag>(this.vInterestTags, "vInterestTags");
            display.Display(this.sNickName, "sNickName");
        }
    }

    /// <summary>
    /// Six fields on tags 0 to 5: two nested structs (tId at 0, tLocation at 4), the byte list
    /// vContext, the ints iContentType and iGameId, and the string sFilterTagId. The ints start at
    /// 0 and the string starts empty, while tId, vContext and tLocation start null.
    /// </summary>
    public sealed class UserRecListReq : global::Wup.Jce.JceStruct
    {
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write((global::Wup.Jce.JceStruct)this.tId, 0);
            // vContext is a raw byte list written under tag 1, and this struct does not interpret
            // its bytes.
            _os.Write(this.vContext, 1);
            _os.Write(this.iContentType, 2);
            _os.Write(this.iGameId, 3);
            // tLocation is cast to JceStruct, like tId, so both nested structs go through the
            // struct overload.
            _os.Write((global::Wup.Jce.JceStruct)this.tLocation, 4);
            _os.Write(this.sFilterTagId, 5, false);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
            this.vContext = _is.Read<global::System.Collections.Generic.List<byte>>(this.vContext, 1, false);
            this.iContentType = _is.Read(this.iContentType, 2, false);
            this.iGameId = _is.Read(this.iGameId, 3, false);
            this.tLocation = _is.Read<LocationPos>(this.tLocation, 4, false);
            this.sFilterTagId = _is.Read(this.sFilterTagId, 5, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer display = new global::Wup.Jce.JceDisplayer(_os, _level);
            display.Display<UserId>(this.tId, "tId");
            display.Display<global::System.Byte>(this.vContext, "vContext");
            display.Display(this.iContentType, "iContentType");
            display.Display(this.iGameId, "iGameId");
            display.Display<LocationPos>(this.tLocation, "tLocation");
            display.Display(this.sFilterTagId, "sFilterTagId");
        }

        private int _iContentType = 0;

        public int iContentType
        {
            get { return _iContentType; }
            set { _iContentType = value; }
        }

        private int _iGameId = 0;

        public int iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }

        private string _sFilterTagId = "";

        public string sFilterTagId
        {
            get { return _sFilterTagId; }
            set { _sFilterTagId = value; }
        }

        public UserId tId { get; set; }

        public global::System.Collections.Generic.List<byte> vContext { get; set; }

        public LocationPos tLocation { get; set; }
    }

    /// <summary>
    /// Ten fields on tags 0 to 9. They are the vContext bytes, the vItems list of UserRecItem, the
    /// ints iReset, iViewType and iHasMore, and lists of FilterTag, BannerItem, ActiveEventInfo,
    /// LiveListRecGameItem and MAnnouncement. Only the three ints have initialised backing fields,
    /// and every list starts null.
    /// </summary>
    public sealed class UserRecListRsp : global::Wup.Jce.JceStruct
    {
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            // Tags are numbered per struct: vContext is tag 0 here but tag 1 in UserRecListReq, so
            // the two layouts cannot be swapped.
            _os.Write(this.vContext, 0);
            _os.Write((object)this.vItems, 1);
            _os.Write(this.iReset, 2);
            _os.Write((object)this.vChildFilterTags, 3);
            _os.Write((object)this.vBanners, 4);
            _os.Write(this.iViewType, 5);
            _os.Write((object)this.vActiveEventInfo, 6);
            _os.Write((object)this.vRecGame, 7);
            _os.Write((object)this.vAnnouncements, 8);
            _os.Write(this.iHasMore, 9);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            // Reading follows WriteTo tag for tag. A consumer checking for "no items" should test
            // vItems for null as well as for Count == 0, because an omitted tag 1 leaves it null.
            this.vContext = _is.Read<global::System.Collections.Generic.List<byte>>(this.vContext, 0, false);
            this.vItems = _is.Read<global::System.Collections.Generic.List<UserRecItem>>(this.vItems, 1, false);
            this.iReset = _is.Read(this.iReset, 2, false);
            this.vChildFilterTags = _is.Read<global::System.Collections.Generic.List<FilterTag>>(this.vChildFilterTags, 3, false);
            this.vBanners = _is.Read<global::System.Collections.Generic.List<BannerItem>>(this.vBanners, 4, false);
            this.iViewType = _is.Read(this.iViewType, 5, false);
            this.vActiveEventInfo = _is.Read<global::System.Collections.Generic.List<ActiveEventInfo>>(this.vActiveEventInfo, 6, false);
            this.vRecGame = _is.Read<global::System.Collections.Generic.List<LiveListRecGameItem>>(this.vRecGame, 7, false);
            this.vAnnouncements = _is.Read<global::System.Collections.Generic.List<MAnnouncement>>(this.vAnnouncements, 8, false);
            // iReset (tag 2) and iHasMore (tag 9) are plain ints; this struct stores them without
            // checking their values.
            this.iHasMore = _is.Read(this.iHasMore, 9, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer display = new global::Wup.Jce.JceDisplayer(_os, _level);
            display.Display<global::System.Byte>(this.vContext, "vContext");
            display.Display<UserRecItem>(this.vItems, "vItems");
            display.Display(this.iReset, "iReset");
            display.Display<FilterTag>(this.vChildFilterTags, "vChildFilterTags");
            display.Display<BannerItem>(this.vBanners, "vBanners");
            display.Display(this.iViewType, "iViewType");
            display.Display<ActiveEventInfo>(this.vActiveEventInfo, "vActiveEventInfo");
            display.Display<LiveListRecGameItem>(this.vRecGame, "vRecGame");
            display.Display<MAnnouncement>(this.vAnnouncements, "vAnnouncements");
            display.Display(this.iHasMore, "iHasMore");
        }

        public global::System.Collections.Generic.List<byte> vContext { get; set; }

        public global::System.Collections.Generic.List<UserRecItem> vItems { get; set; }

        private int _iReset = 0;

        public int iReset
        {
            get { return _iReset; }
            set { _iReset = value; }
        }

        public global::System.Collections.Generic.List<FilterTag> vChildFilterTags { get; set; }

        public global::System.Collections.Generic.List<BannerItem> vBanners { get; set; }

        private int _iViewType = 0;

        public int iViewType
        {
            get { return _iViewType; }
            set { _iViewType = value; }
        }

        public global::System.Collections.Generic.List<ActiveEventInfo> vActiveEventInfo { get; set; }

        public global::System.Collections.Generic.List<LiveListRecGameItem> vRecGame { get; set; }

        public global::System.Collections.Generic.List<MAnnouncement> vAnnouncements { get; set; }

        private int _iHasMore = 0;

        public int iHasMore
        {
            get { return _iHasMore; }
            set { _iHasMore = value; }
        }
    }
}
