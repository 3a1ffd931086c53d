/*
 * Defines serializable message types for the Wup.Jce tagged binary format: a live-broadcast notice
 * and a comment record with its attachments, corner marks and decorations. Each class keeps
 * backing fields with defaults, exposes them as properties, and overrides three JceStruct hooks.
 * WriteTo emits every field under a fixed numeric tag, ReadFrom pulls the same tags back with each
 * one optional, and Display dumps the fields by name into a StringBuilder. CommentInfo ties the
 * other comment types together: it holds lists of them and a list of CommentInfo children, so one
 * call serializes or prints a whole reply tree. BeginLiveNotice also carries lists of StreamInfo
 * and MultiStreamInfo.
 */
using System.Collections.Generic;
using System.Text;
namespace ZENTERIX
{
    /// <summary>
    /// Flat record of 35 tagged fields (tags 0 through 34) describing a live session, its streams
    /// and CDN list. Adding a field means giving it an unused tag and adding it in the same place
    /// in WriteTo, ReadFrom and Display. Peers decode by tag, so reusing or renumbering an existing
    /// tag would break messages exchanged with them.
    /// </summary>
    public sealed class BeginLiveNotice : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Scalars start at zero and strings at empty. An object that is only constructed, or read
        /// from a stream missing these tags, therefore reports 0 or "" rather than null for these
        /// fields.
        /// </summary>
        private long _lPresenterUid = 0L;
        private int _iGameId = 0;
        private string _sGameName = "";
        private int _iRandomRange = 0;
        private int _iStreamType = 0;
        private long _lLiveId = 0L;
        private int _iPCDefaultBitRate = 0;
        private int _iWebDefaultBitRate = 0;
        private int _iMobileDefaultBitRate = 0;
        private long _lMultiStreamFlag = 0L;
        private string _sNick = "";
        private long _lYYId = 0L;
        private long _lAttendeeCount = 0L;
        private int _iCodecType = 0;
        private int _iScreenType = 0;
        private string _sLiveDesc = "";
        private long _lLiveCompatibleFlag = 0L;
        private string _sAvatarUrl = "";
        private int _iSourceType = 0;
        private string _sSubchannelName = "";
        private string _sVideoCaptureUrl = "";
        private int _iStartTime = 0;
        private long _lChannelId = 0L;
        private long _lSubChannelId = 0L;
        private string _sLocation = "";
        private int _iCdnPolicyLevel = 0;
        private int _iGameType = 0;
        private int _iShortChannel = 0;
        private int _iRoomId = 0;
        /// <summary>
        /// Stored and serialized as an int, not a bool, so any integer value survives a write and
        /// read round trip under tag 33.
        /// </summary>
        private int _bIsRoomSecret = 0;
        private int _iHashPolicy = 0;
        public long lPresenterUid { get { return _lPresenterUid; } set { _lPresenterUid = value; } }
        public int iGameId { get { return _iGameId; } set { _iGameId = value; } }
        public string sGameName { get { return _sGameName; } set { _sGameName = value; } }
        public int iRandomRange { get { return _iRandomRange; } set { _iRandomRange = value; } }
        public int iStreamType { get { return _iStreamType; } set { _iStreamType = value; } }
        /// <summary>
        /// Unlike the scalar fields, the collection properties have no initializer: this one,
        /// vCdnList, vMultiStreamInfo and mMiscInfo are null on a new instance until assigned or
        /// filled by ReadFrom.
        /// </summary>
        public List<StreamInfo> vStreamInfo { get; set; }
        public List<string> vCdnList { get; set; }
        public long lLiveId { get { return _lLiveId; } set { _lLiveId = value; } }
        public int iPCDefaultBitRate { get { return _iPCDefaultBitRate; } set { _iPCDefaultBitRate = value; } }
        public int iWebDefaultBitRate { get { return _iWebDefaultBitRate; } set { _iWebDefaultBitRate = value; } }
        public int iMobileDefaultBitRate { get { return _iMobileDefaultBitRate; } set { _iMobileDefaultBitRate = value; } }
        public long lMultiStreamFlag { get { return _lMultiStreamFlag; } set { _lMultiStreamFlag = value; } }
        public string sNick { get { return _sNick; } set { _sNick = value; } }
        public long lYYId { get { return _lYYId; } set { _lYYId = value; } }
        public long lAttendeeCount { get { return _lAttendeeCount; } set { _lAttendeeCount = value; } }
        public int iCodecType { get { return _iCodecType; } set { _iCodecType = value; } }
        public int iScreenType { get { return _iScreenType; } set { _iScreenType = value; } }
        public List<MultiStreamInfo> vMultiStreamInfo { get; set; }
        public string sLiveDesc { get { return _sLiveDesc; } set { _sLiveDesc = value; } }
        public long lLiveCompatibleFlag { get { return _lLiveCompatibleFlag; } set { _lLiveCompatibleFlag = value; } }
        public string sAvatarUrl { get { return _sAvatarUrl; } set { _sAvatarUrl = value; } }
        public int iSourceType { get { return _iSourceType; } set { _iSourceType = value; } }
        public string sSubchannelName { get { return _sSubchannelName; } set { _sSubchannelName = value; } }
        public string sVideoCaptureUrl { get { return _sVideoCaptureUrl; } set { _sVideoCaptureUrl = value; } }
        public int iStartTime { get { return _iStartTime; } set { _iStartTime = value; } }
        public long lChannelId { get { return _lChannelId; } set { _lChannelId = value; } }
        public long lSubChannelId { get { return _lSubChannelId; } set { _lSubChannelId = value; } }
        public string sLocation { get { return _sLocation; } set { _sLocation = value; } }
        public int iCdnPolicyLevel { get { return _iCdnPolicyLevel; } set { _iCdnPolicyLevel = value; } }
        public int iGameType { get { return _iGameType; } set { _iGameType = value; } }
        public Dictionary<string, string> mMiscInfo { get; set; }
        public int iShortChannel { get { return _iShortChannel; } set { _iShortChannel = value; } }
        public int iRoomId { get { return _iRoomId; } set { _iRoomId = value; } }
        public int bIsRoomSecret { get { return _bIsRoomSecret; } set { _bIsRoomSecret = value; } }
        public int iHashPolicy { get { return _iHashPolicy; } set { _iHashPolicy = value; } }
        /// <summary>
        /// Writes fields in ascending tag order. The tag passed with each value, not its position
        /// in this method, is what identifies the field to a reader, so each tag here must equal
        /// the one used for the same property in ReadFrom.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lPresenterUid, 0);
            _os.Write(iGameId, 1);
            _os.Write(sGameName, 2, true);
            _os.Write(iRandomRange, 3);
            _os.Write(iStreamType, 4);
            // Casting to object picks the general Write overload, which has to handle the list
            // from its runtime type; vCdnList and vMultiStreamInfo go the same way.
            _os.Write((object)vStreamInfo, 5);
            _os.Write((object)vCdnList, 6);
            _os.Write(lLiveId, 7);
            _os.Write(iPCDefaultBitRate, 8);
            _os.Write(iWebDefaultBitRate, 9);
            _os.Write(iMobileDefaultBitRate, 10);
            _os.Write(lMultiStreamFlag, 11);
            _os.Write(sNick, 12, true);
            _os.Write(lYYId, 13);
            _os.Write(lAttendeeCount, 14);
            _os.Write(iCodecType, 15);
            _os.Write(iScreenType, 16);
            _os.Write((object)vMultiStreamInfo, 17);
            _os.Write(sLiveDesc, 18, true);
            _os.Write(lLiveCompatibleFlag, 19);
            _os.Write(sAvatarUrl, 20, true);
            _os.Write(iSourceType, 21);
            _os.Write(sSubchannelName, 22, true);
            _os.Write(sVideoCaptureUrl, 23, true);
            _os.Write(iStartTime, 24);
            _os.Write(lChannelId, 25);
            _os.Write(lSubChannelId, 26);
            _os.Write(sLocation, 27, true);
            _os.Write(iCdnPolicyLevel, 28);
            _os.Write(iGameType, 29);
            // Cast to the non-generic IDictionary so the map-writing overload is chosen for the
            // string-to-string dictionary under tag 30.
            _os.Write((System.Collections.IDictionary)mMiscInfo, 30);
            _os.Write(iShortChannel, 31);
            _os.Write(iRoomId, 32);
            _os.Write(bIsRoomSecret, 33);
            _os.Write(iHashPolicy, 34);
        }
        /// <summary>
        /// Every Read passes the property's current value and false. When a tag is missing from the
        /// input, that current value is what gets assigned back, so a partly filled message leaves
        /// those properties as they were before the call. Example: a stream with only tags 0 and 7
        /// changes lPresenterUid and lLiveId and nothing else.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lPresenterUid = _is.Read(lPresenterUid, 0, false);
            iGameId = _is.Read(iGameId, 1, false);
            sGameName = _is.Read(sGameName, 2, false);
            iRandomRange = _is.Read(iRandomRange, 3, false);
            iStreamType = _is.Read(iStreamType, 4, false);
            // The list overload returns object, so the result is cast back to the concrete list
            // type; the current value of the property is passed in as the argument just like the
            // scalar reads.
            vStreamInfo = (List<StreamInfo>)_is.Read(vStreamInfo, 5, false);
            vCdnList = (List<string>)_is.Read(vCdnList, 6, false);
            lLiveId = _is.Read(lLiveId, 7, false);
            iPCDefaultBitRate = _is.Read(iPCDefaultBitRate, 8, false);
            iWebDefaultBitRate = _is.Read(iWebDefaultBitRate, 9, false);
            iMobileDefaultBitRate = _is.Read(iMobileDefaultBitRate, 10, false);
            lMultiStreamFlag = _is.Read(lMultiStreamFlag, 11, false);
            sNick = _is.Read(sNick, 12, false);
            lYYId = _is.Read(lYYId, 13, false);
            lAttendeeCount = _is.Read(lAttendeeCount, 14, false);
            iCodecType = _is.Read(iCodecType, 15, false);
            iScreenType = _is.Read(iScreenType, 16, false);
            vMultiStreamInfo = (List<MultiStreamInfo>)_is.Read(vMultiStreamInfo, 17, false);
            sLiveDesc = _is.Read(sLiveDesc, 18, false);
            lLiveCompatibleFlag = _is.Read(lLiveCompatibleFlag, 19, false);
            sAvatarUrl = _is.Read(sAvatarUrl, 20, false);
            iSourceType = _is.Read(iSourceType, 21, false);
            sSubchannelName = _is.Read(sSubchannelName, 22, false);
            sVideoCaptureUrl = _is.Read(sVideoCaptureUrl, 23, false);
            iStartTime = _is.Read(iStartTime, 24, false);
            lChannelId = _is.Read(lChannelId, 25, false);
            lSubChannelId = _is.Read(lSubChannelId, 26, false);
            sLocation = _is.Read(sLocation, 27, false);
            iCdnPolicyLevel = _is.Read(iCdnPolicyLevel, 28, false);
            iGameType = _is.Read(iGameType, 29, false);
            // Same pattern for the map: read under tag 30 and cast back to Dictionary<string,
            // string>, matching the IDictionary written by WriteTo.
            mMiscInfo = (Dictionary<string, string>)_is.Read(mMiscInfo, 30, false);
            iShortChannel = _is.Read(iShortChannel, 31, false);
            iRoomId = _is.Read(iRoomId, 32, false);
            bIsRoomSecret = _is.Read(bIsRoomSecret, 33, false);
            iHashPolicy = _is.Read(iHashPolicy, 34, false);
        }
        /// <summary>
        /// Builds a readable dump through JceDisplayer at the given nesting level. The label
        /// strings are literals, so renaming a property does not change its printed name unless the
        /// string here is edited too.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(iGameId, "iGameId");
            _ds.Display(sGameName, "sGameName");
            _ds.Display(iRandomRange, "iRandomRange");
            _ds.Display(iStreamType, "iStreamType");
            _ds.Display(vStreamInfo, "vStreamInfo");
            _ds.Display(vCdnList, "vCdnList");
            _ds.Display(lLiveId, "lLiveId");
            _ds.Display(iPCDefaultBitRate, "iPCDefaultBitRate");
            _ds.Display(iWebDefaultBitRate, "iWebDefaultBitRate");
            _ds.Display(iMobileDefaultBitRate, "iMobileDefaultBitRate");
            _ds.Display(lMultiStreamFlag, "lMultiStreamFlag");
            _ds.Display(sNick, "sNick");
            _ds.Display(lYYId, "lYYId");
            _ds.Display(lAttendeeCount, "lAttendeeCount");
            _ds.Display(iCodecType, "iCodecType");
            _ds.Display(iScreenType, "iScreenType");
            _ds.Display(vMultiStreamInfo, "vMultiStreamInfo");
            _ds.Display(sLiveDesc, "sLiveDesc");
            _ds.Display(lLiveCompatibleFlag, "lLiveCompatibleFlag");
            _ds.Display(sAvatarUrl, "sAvatarUrl");
            _ds.Display(iSourceType, "iSourceType");
            _ds.Display(sSubchannelName, "sSubchannelName");
            _ds.Display(sVideoCaptureUrl, "sVideoCaptureUrl");
            _ds.Display(iStartTime, "iStartTime");
            _ds.Display(lChannelId, "lChannelId");
            _ds.Display(lSubChannelId, "lSubChannelId");
            _ds.Display(sLocation, "sLocation");
            _ds.Display(iCdnPolicyLevel, "iCdnPolicyLevel");
            _ds.Display(iGameType, "iGameType");
            _ds.Display(mMiscInfo, "mMiscInfo");
            _ds.Display(iShortChannel, "iShortChannel");
            _ds.Display(iRoomId, "iRoomId");
            _ds.Display(bIsRoomSecret, "bIsRoomSecret");
            _ds.Display(iHashPolicy, "iHashPolicy");
        }
    }
    /// <summary>
    /// Attachment record of a comment, held in CommentInfo.vCommentAttach: an int type plus two
    /// strings, under tags 0 to 2.
    /// </summary>
    public sealed class CommentAttach : Wup.Jce.JceStruct
    {
        private int _iType = 0;
        private string _sContent = "";
        private string _sFileMD5 = "";
        public int iType { get { return _iType; } set { _iType = value; } }
        public string sContent { get { return _sContent; } set { _sContent = value; } }
        public string sFileMD5 { get { return _sFileMD5; } set { _sFileMD5 = value; } }
        /// <summary>
        /// Tag 0 for the int, tags 1 and 2 for the strings; ReadFrom must use the same numbers.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iType, 0);
            _os.Write(sContent, 1, true);
            _os.Write(sFileMD5, 2, true);
        }
        /// <summary>
        /// All three tags are optional, so any tag missing from the input keeps the property's
        /// prior value (initially 0 or "").
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iType = _is.Read(iType, 0, false);
            sContent = _is.Read(sContent, 1, false);
            sFileMD5 = _is.Read(sFileMD5, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iType, "iType");
            _ds.Display(sContent, "sContent");
            _ds.Display(sFileMD5, "sFileMD5");
        }
    }
    /// <summary>
    /// Small id-and-text pair, carried in the vCornerMark list of CommentInfo under tag 23 of that
    /// struct.
    /// </summary>
    public sealed class CommentCornerMark : Wup.Jce.JceStruct
    {
        private int _iId = 0;
        private string _sContent = "";
        public int iId { get { return _iId; } set { _iId = value; } }
        public string sContent { get { return _sContent; } set { _sContent = value; } }
        /// <summary>
        /// Writes the id under tag 0 and the text under tag 1, the same tags ReadFrom reads.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iId, 0);
            _os.Write(sContent, 1, true);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iId = _is.Read(iId, 0, false);
            sContent = _is.Read(sContent, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iId, "iId");
            _ds.Display(sContent, "sContent");
        }
    }
    /// <summary>
    /// Typed byte payload attached to a comment through CommentInfo.vCommentDeco; the bytes are
    /// carried as-is and not interpreted here.
    /// </summary>
    public sealed class CommentDecoration : Wup.Jce.JceStruct
    {
        private int _iType = 0;
        public int iType { get { return _iType; } set { _iType = value; } }
        /// <summary>
        /// No initializer, so vData is null on a new instance until set or read.
        /// </summary>
        public List<byte> vData { get; set; }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iType, 0);
            // Passed without a cast, so the overload is chosen by the static type List<byte>
            // rather than through the object overload used for the other lists in this file.
            _os.Write(vData, 1);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iType = _is.Read(iType, 0, false);
            // Read back under tag 1 and cast to List<byte>, the counterpart of the write above.
            vData = (List<byte>)_is.Read(vData, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iType, "iType");
            _ds.Display(vData, "vData");
        }
    }
    /// <summary>
    /// Comment record that links to other comments by id (parent, reply target) and also nests
    /// child comments directly in vComment. Collections of attachments, tags, corner marks, extra
    /// info and decorations hang off it.
    /// </summary>
    public sealed class CommentInfo : Wup.Jce.JceStruct
    {
        private long _lComId = 0L;
        private long _lParentId = 0L;
        private long _lMomId = 0L;
        private long _lUid = 0L;
        private string _sNickName = "";
        private string _sIconUrl = "";
        private string _sContent = "";
        private int _iCTime = 0;
        private int _iFavorCount = 0;
        private int _iReplyCount = 0;
        private long _lReplyToComId = 0L;
        private long _lReplyToUid = 0L;
        private string _sReplyToNickName = "";
        private int _iStatus = 0;
        private int _iOpt = 0;
        private int _iFavoredByOnwer = 0;
        private int _iTopStatus = 0;
        public long lComId { get { return _lComId; } set { _lComId = value; } }
        public long lParentId { get { return _lParentId; } set { _lParentId = value; } }
        public long lMomId { get { return _lMomId; } set { _lMomId = value; } }
        public long lUid { get { return _lUid; } set { _lUid = value; } }
        public string sNickName { get { return _sNickName; } set { _sNickName = value; } }
        public string sIconUrl { get { return _sIconUrl; } set { _sIconUrl = value; } }
        public string sContent { get { return _sContent; } set { _sContent = value; } }
        public int iCTime { get { return _iCTime; } set { _iCTime = value; } }
        public int iFavorCount { get { return _iFavorCount; } set { _iFavorCount = value; } }
        public int iReplyCount { get { return _iReplyCount; } set { _iReplyCount = value; } }
        /// <summary>
        /// Self-referencing list: writing, reading or displaying a CommentInfo walks into each
        /// child and its children in turn, so the work and nesting depth follow the depth of the
        /// reply tree in the data.
        /// </summary>
        public List<CommentInfo> vComment { get; set; }
        public long lReplyToComId { get { return _lReplyToComId; } set { _lReplyToComId = value; } }
        public long lReplyToUid { get { return _lReplyToUid; } set { _lReplyToUid = value; } }
        public string sReplyToNickName { get { return _sReplyToNickName; } set { _sReplyToNickName = value; } }
        public int iStatus { get { return _iStatus; } set { _iStatus = value; } }
        public int iOpt { get { return _iOpt; } set { _iOpt = value; } }
        public int iFavoredByOnwer { get { return _iFavoredByOnwer; } set { _iFavoredByOnwer = value; } }
        public int iTopStatus { get { return _iTopStatus; } set { _iTopStatus = value; } }
        public List<CommentAttach> vCommentAttach { get; set; }
        public List<string> vTags { get; set; }
        public List<CommentCornerMark> vCornerMark { get; set; }
        public Dictionary<string, string> mpExtInfo { get; set; }
        public List<CommentDecoration> vCommentDeco { get; set; }
        /// <summary>
        /// Tags run 0 through 16, then jump to 20 through 25. Tags 17 to 19 are not used by this
        /// struct, so a new field must avoid the used numbers to stay readable by existing peers.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lComId, 0);
            _os.Write(lParentId, 1);
            _os.Write(lMomId, 2);
            _os.Write(lUid, 3);
            _os.Write(sNickName, 4, true);
            _os.Write(sIconUrl, 5, true);
            _os.Write(sContent, 6, true);
            _os.Write(iCTime, 7);
            _os.Write(iFavorCount, 8);
            _os.Write(iReplyCount, 9);
            // The nested comment list is written through the object overload at tag 10, which
            // serializes each child CommentInfo as its own struct.
            _os.Write((object)vComment, 10);
            _os.Write(lReplyToComId, 11);
            _os.Write(lReplyToUid, 12);
            _os.Write(sReplyToNickName, 13, true);
            _os.Write(iStatus, 14);
            _os.Write(iOpt, 15);
            _os.Write(iFavoredByOnwer, 16);
            // Tag 20, not 17: follows the gap described at WriteTo, and ReadFrom uses 20 for this
            // field as well.
            _os.Write(iTopStatus, 20);
            _os.Write((object)vCommentAttach, 21);
            _os.Write((object)vTags, 22);
            _os.Write((object)vCornerMark, 23);
            // The extra-info map goes out under tag 24 via IDictionary, mirroring mMiscInfo in
            // BeginLiveNotice.
            _os.Write((System.Collections.IDictionary)mpExtInfo, 24);
            _os.Write((object)vCommentDeco, 25);
        }
        /// <summary>
        /// Reads tags in the same ascending order WriteTo produced them, each optional, so a
        /// comment sent without the newer tags 20–25 decodes with those properties unchanged (null
        /// lists, zero iTopStatus on a fresh object).
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lComId = _is.Read(lComId, 0, false);
            lParentId = _is.Read(lParentId, 1, false);
            lMomId = _is.Read(lMomId, 2, false);
            lUid = _is.Read(lUid, 3, false);
            sNickName = _is.Read(sNickName, 4, false);
            sIconUrl = _is.Read(sIconUrl, 5, false);
            sContent = _is.Read(sContent, 6, false);
            iCTime = _is.Read(iCTime, 7, false);
            iFavorCount = _is.Read(iFavorCount, 8, false);
            iReplyCount = _is.Read(iReplyCount, 9, false);
            // Each nested comment is decoded into a full CommentInfo, and the cast restores the
            // list type.
            vComment = (List<CommentInfo>)_is.Read(vComment, 10, false);
            lReplyToComId = _is.Read(lReplyToComId, 11, false);
            lReplyToUid = _is.Read(lReplyToUid, 12, false);
            sReplyToNickName = _is.Read(sReplyToNickName, 13, false);
            iStatus = _is.Read(iStatus, 14, false);
            iOpt = _is.Read(iOpt, 15, false);
            iFavoredByOnwer = _is.Read(iFavoredByOnwer, 16, false);
            // Must stay at tag 20 to match WriteTo; reading it under 17 would leave iTopStatus at
            // its prior value.
            iTopStatus = _is.Read(iTopStatus, 20, false);
            vCommentAttach = (List<CommentAttach>)_is.Read(vCommentAttach, 21, false);
            vTags = (List<string>)_is.Read(vTags, 22, false);
            vCornerMark = (List<CommentCornerMark>)_is.Read(vCornerMark, 23, false);
            mpExtInfo = (Dictionary<string, string>)_is.Read(mpExtInfo, 24, false);
            vCommentDeco = (List<CommentDecoration>)_is.Read(vCommentDeco, 25, false);
        }
        /// <summary>
        /// Prints fields in the same order as WriteTo. The nested vComment list and the other
        /// struct lists are displayed through JceDisplayer along with the scalars.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(lComId, "lComId");
            _ds.Display(lParentId, "lParentId");
            _ds.Display(lMomId, "lMomId");
            _ds.Display(lUid, "lUid");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(sIconUrl, "sIconUrl");
            _ds.Display(sContent, "sContent");
            _ds.Display(iCTime, "iCTime");
            _ds.Display(iFavorCount, "iFavorCount");
            _ds.Display(iReplyCount, "iReplyCount");
            _ds.Display(vComment, "vComment");
            _ds.Display(lReplyToComId, "lReplyToComId");
            _ds.Display(lReplyToUid, "lReplyToUid");
            _ds.Display(sReplyToNickName, "sReplyToNickName");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(iOpt, "iOpt");
            _ds.Display(iFavoredByOnwer, "iFavoredByOnwer");
            _ds.Display(iTopStatus, "iTopStatus");
            _ds.Display(vCommentAttach, "vCommentAttach");
            _ds.Display(vTags, "vTags");
            _ds.Display(vCornerMark, "vCornerMark");
            _ds.Display(mpExtInfo, "mpExtInfo");
            _ds.Display(vCommentDeco, "vCommentDeco");
        }
    }
}
