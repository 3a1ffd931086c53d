/*
 * Defines sealed message types for the Jce tagged binary encoding, each mapping its properties to
 * small numeric tags. In every type, WriteTo emits the fields in ascending tag order, ReadFrom
 * pulls the same tags back with none marked required, and Display prints each field under a fixed
 * label through a JceDisplayer. Some types nest others shown here: MomentVideoCollectionInfo holds
 * a VideoCollectionBaseInfo, MomentVoteInfo a list of MomentVoteOption, SenderInfo a
 * NobleLevelInfo, and PcRecItem a UserRecItem. Writing or reading an outer type therefore runs the
 * inner type's own WriteTo or ReadFrom. The types share no state, and the tag numbers are the
 * contract with whatever sits on the other end of the stream.
 */
#region Using directives
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
#endregion

namespace ZENTERIX {
/// <summary>
/// entity MomentVideoCollectionInfo
/// </summary>
public sealed class MomentVideoCollectionInfo : JceStruct { 
    /// <summary>
    /// Auto-property with no initializer, so it stays null until assigned or read; the whole nested
    /// VideoCollectionBaseInfo is encoded as one struct under tag 0.
    /// </summary>
    public VideoCollectionBaseInfo tVideoCollectionBaseInfo {
        get;
        set;
    }

    /// <summary>
    /// Numeric backing fields here start at zero, and that zero is what WriteTo emits for an
    /// instance whose property was never set.
    /// </summary>
    private long _lNextVid = 0L;

    public long lNextVid {
        get {
            return _lNextVid;
        }
        set {
            _lNextVid = value;
        }
    }

    private int _iVideoCollectionNo = 0;

    public int iVideoCollectionNo {
        get {
            return _iVideoCollectionNo;
        }
        set {
            _iVideoCollectionNo = value;
        }
    }

    private int _iExtAppId = 0;

    public int iExtAppId {
        get {
            return _iExtAppId;
        }
        set {
            _iExtAppId = value;
        }
    }

    /// <summary>
    /// No initializer, so the map is null until assigned or read; it travels as a single map value
    /// under tag 4.
    /// </summary>
    public Dictionary<string, string> mpExtInfo {
        get;
        set;
    }

    #region Public
    /// <summary>
    /// Fields go out in tag order 0 to 4. On the wire only these numbers identify a field, so
    /// changing a tag here without changing the matching ReadFrom line, and the peer's definition,
    /// makes the value land in the wrong field or be dropped.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(tVideoCollectionBaseInfo, 0);
        _os.Write(lNextVid, 1);
        _os.Write(iVideoCollectionNo, 2);
        _os.Write(iExtAppId, 3);
        _os.Write(mpExtInfo, 4);
        
    }

    /// <summary>
    /// Each read uses the same tag as WriteTo and passes false, so a stream that lacks a tag does
    /// not fail. The field's current value is handed in and kept in that case, so decoding into a
    /// reused instance can leave values from an earlier message. The casts are needed because the
    /// struct and map overloads return object.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        tVideoCollectionBaseInfo = (VideoCollectionBaseInfo) _is.Read(tVideoCollectionBaseInfo, 0, false);
        lNextVid = _is.Read(lNextVid, 1, false);
        iVideoCollectionNo = _is.Read(iVideoCollectionNo, 2, false);
        iExtAppId = _is.Read(iExtAppId, 3, false);
        mpExtInfo = (Dictionary<string, string>) _is.Read(mpExtInfo, 4, false);
    }
    #endregion

    #region Display
    /// <summary>
    /// Labels are string literals rather than derived from the properties, so renaming a property
    /// leaves its printed label unchanged unless the string is edited too. The print order follows
    /// WriteTo.
    /// </summary>
    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds=new JceDisplayer (_os, _level);
        _ds.Display(tVideoCollectionBaseInfo, "tVideoCollectionBaseInfo");
        _ds.Display(lNextVid, "lNextVid");
        _ds.Display(iVideoCollectionNo, "iVideoCollectionNo");
        _ds.Display(iExtAppId, "iExtAppId");
        _ds.Display(mpExtInfo, "mpExtInfo");
    }
    #endregion
}; //end of class MomentVideoCollectionInfo

/// <summary>
/// entity MomentVoteInfo
/// </summary>
public sealed class MomentVoteInfo : JceStruct { 
    /// <summary>
    /// String fields start as "" rather than null, so an unset vote id or title is still written as
    /// an empty string.
    /// </summary>
    private string _sVoteId = "";

    public string sVoteId {
        get {
            return _sVoteId;
        }
        set {
            _sVoteId = value;
        }
    }

    private string _sVoteTitle = "";

    public string sVoteTitle {
        get {
            return _sVoteTitle;
        }
        set {
            _sVoteTitle = value;
        }
    }

    /// <summary>
    /// Each element is written and read through MomentVoteOption's own WriteTo and ReadFrom, and
    /// the list as a whole sits under tag 2.
    /// </summary>
    public List<MomentVoteOption> vVoteOption {
        get;
        set;
    }

    /// <summary>
    /// Counts are kept as long values keyed by string. Nothing in this class ties these keys to the
    /// sOptionId values in vVoteOption, so any such link must be kept by the code that fills it.
    /// </summary>
    public Dictionary<string, long> mItemCount {
        get;
        set;
    }

    public List<string> vUserChoose {
        get;
        set;
    }

    #region Public
    /// <summary>
    /// Only the two string fields are written with the extra true argument; the list and map fields
    /// at tags 2 to 4 use the two-argument overload.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(sVoteId, 0, true);
        _os.Write(sVoteTitle, 1, true);
        _os.Write(vVoteOption, 2);
        _os.Write(mItemCount, 3);
        _os.Write(vUserChoose, 4);
        
    }

    /// <summary>
    /// A missing tag leaves that field as it was before the call, so the two strings keep "" on a
    /// fresh instance and the collections keep null.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        sVoteId = _is.Read(sVoteId, 0, false);
        sVoteTitle = _is.Read(sVoteTitle, 1, false);
        vVoteOption = (List<MomentVoteOption>) _is.Read(vVoteOption, 2, false);
        mItemCount = (Dictionary<string, long>) _is.Read(mItemCount, 3, false);
        vUserChoose = (List<string>) _is.Read(vUserChoose, 4, false);
    }
    #endregion

    #region Display
    /// <summary>
    /// Nested options are printed through MomentVoteOption.Display, one level deeper in the same
    /// builder.
    /// </summary>
    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds=new JceDisplayer (_os, _level);
        _ds.Display(sVoteId, "sVoteId");
        _ds.Display(sVoteTitle, "sVoteTitle");
        _ds.Display(vVoteOption, "vVoteOption");
        _ds.Display(mItemCount, "mItemCount");
        _ds.Display(vUserChoose, "vUserChoose");
    }
    #endregion
}; //end of class MomentVoteInfo

/// <summary>
/// entity MomentVoteOption
/// </summary>
public sealed class MomentVoteOption : JceStruct { 
    /// <summary>
    /// All three fields are strings defaulting to "", so a blank option still encodes every tag.
    /// </summary>
    private string _sOptionId = "";

    public string sOptionId {
        get {
            return _sOptionId;
        }
        set {
            _sOptionId = value;
        }
    }

    private string _sTitle = "";

    public string sTitle {
        get {
            return _sTitle;
        }
        set {
            _sTitle = value;
        }
    }

    private string _sPicUrl = "";

    public string sPicUrl {
        get {
            return _sPicUrl;
        }
        set {
            _sPicUrl = value;
        }
    }

    #region Public
    /// <summary>
    /// Every field here is a string written with the extra true argument, in tag order 0 to 2.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(sOptionId, 0, true);
        _os.Write(sTitle, 1, true);
        _os.Write(sPicUrl, 2, true);
        
    }

    /// <summary>
    /// Instances are usually created by the enclosing list read in MomentVoteInfo, so a missing tag
    /// here simply leaves "".
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        sOptionId = _is.Read(sOptionId, 0, false);
        sTitle = _is.Read(sTitle, 1, false);
        sPicUrl = _is.Read(sPicUrl, 2, false);
    }
    #endregion

    #region Display
    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds=new JceDisplayer (_os, _level);
        _ds.Display(sOptionId, "sOptionId");
        _ds.Display(sTitle, "sTitle");
        _ds.Display(sPicUrl, "sPicUrl");
    }
    #endregion
}; //end of class MomentVoteOption

/// <summary>
/// entity NobleLevelInfo
/// </summary>
public sealed class NobleLevelInfo : JceStruct { 
    /// <summary>
    /// Both ints default to 0. SenderInfo embeds this struct under its own tag 6, and the tags 0
    /// and 1 here are scoped to this struct, so they do not clash with SenderInfo's tags 0 and 1.
    /// </summary>
    private int _iNobleLevel = 0;

    public int iNobleLevel {
        get {
            return _iNobleLevel;
        }
        set {
            _iNobleLevel = value;
        }
    }

    private int _iAttrType = 0;

    public int iAttrType {
        get {
            return _iAttrType;
        }
        set {
            _iAttrType = value;
        }
    }

    #region Public
    /// <summary>
    /// A fresh instance writes 0 at tag 0 and 0 at tag 1.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(iNobleLevel, 0);
        _os.Write(iAttrType, 1);
        
    }

    public override void ReadFrom(JceInputStream _is) {
        iNobleLevel = _is.Read(iNobleLevel, 0, false);
        iAttrType = _is.Read(iAttrType, 1, false);
    }
    #endregion

    #region Display
    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds=new JceDisplayer (_os, _level);
        _ds.Display(iNobleLevel, "iNobleLevel");
        _ds.Display(iAttrType, "iAttrType");
    }
    #endregion
}; //end of class NobleLevelInfo

/// <summary>
/// entity PcRecItem
/// </summary>
public sealed class PcRecItem : JceStruct { 
    /// <summary>
    /// Wraps exactly one UserRecItem. That item's tags 5, 6 and 27 live inside the nested struct at
    /// tag 0, so they never collide with tags at this level.
    /// </summary>
    public UserRecItem tItem {
        get;
        set;
    }

    #region Public
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(tItem, 0);
        
    }

    public override void ReadFrom(JceInputStream _is) {
        tItem = (UserRecItem) _is.Read(tItem, 0, false);
    }
    #endregion

    #region Display
    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds=new JceDisplayer (_os, _level);
        _ds.Display(tItem, "tItem");
    }
    #endregion
}; //end of class PcRecItem

/// <summary>
/// entity PortraitCover
/// </summary>
public sealed class PortraitCover : JceStruct { 
    /// <summary>
    /// Three ints default to 0 and url to "". A cover that was never filled in therefore encodes as
    /// 0, 0, 0 and an empty string rather than omitting fields.
    /// </summary>
    private int _seq = 0;

    public int seq {
        get {
            return _seq;
        }
        set {
            _seq = value;
        }
    }

    private int _width = 0;

    public int width {
        get {
            return _width;
        }
        set {
            _width = value;
        }
    }

    private int _height = 0;

    public int height {
        get {
            return _height;
        }
        set {
            _height = value;
        }
    }

    private string _url = "";

    public string url {
        get {
            return _url;
        }
        set {
            _url = value;
        }
    }

    #region Public
    /// <summary>
    /// url is the only string field and the only one written with the extra true argument; it comes
    /// last at tag 3.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(seq, 0);
        _os.Write(width, 1);
        _os.Write(height, 2);
        _os.Write(url, 3, true);
        
    }

    /// <summary>
    /// Example: a stream holding only tags 1 and 2 with 720 and 1280 sets width and height, leaving
    /// seq at its prior value and url at "" on a fresh instance.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        seq = _is.Read(seq, 0, false);
        width = _is.Read(width, 1, false);
        height = _is.Read(height, 2, false);
        url = _is.Read(url, 3, false);
    }
    #endregion

    #region Display
    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds=new JceDisplayer (_os, _level);
        _ds.Display(seq, "seq");
        _ds.Display(width, "width");
        _ds.Display(height, "height");
        _ds.Display(url, "url");
    }
    #endregion
}; //end of class PortraitCover

/// <summary>
/// entity SenderInfo
/// </summary>
public sealed class SenderInfo : JceStruct { 
    /// <summary>
    /// SenderInfo carries two long ids and the display fields for one sender; every scalar defaults
    /// to 0 or "".
    /// </summary>
    private long _lUid = 0L;

    public long lUid {
        get {
            return _lUid;
        }
        set {
            _lUid = value;
        }
    }

    private long _lImid = 0L;

    public long lImid {
        get {
            return _lImid;
        }
        set {
            _lImid = value;
        }
    }

    private string _sNickName = "";

    public string sNickName {
        get {
            return _sNickName;
        }
        set {
            _sNickName = value;
        }
    }

    private int _iGender = 0;

    public int iGender {
        get {
            return _iGender;
        }
        set {
            _iGender = value;
        }
    }

    private string _sAvatarUrl = "";

    public string sAvatarUrl {
        get {
            return _sAvatarUrl;
        }
        set {
            _sAvatarUrl = value;
        }
    }

    /// <summary>
    /// This int at tag 5 is separate from tNobleLevelInfo.iNobleLevel at tag 6. No code here keeps
    /// the two in step, so a sender can carry different values in each.
    /// </summary>
    private int _iNobleLevel = 0;

    public int iNobleLevel {
        get {
            return _iNobleLevel;
        }
        set {
            _iNobleLevel = value;
        }
    }

    /// <summary>
    /// No initializer, so the nested NobleLevelInfo is null until assigned or read.
    /// </summary>
    public NobleLevelInfo tNobleLevelInfo {
        get;
        set;
    }

    #region Public
    /// <summary>
    /// Tags run 0 to 6 without gaps. The two string fields use the extra true argument and the
    /// nested struct is written through NobleLevelInfo.WriteTo.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(lUid, 0);
        _os.Write(lImid, 1);
        _os.Write(sNickName, 2, true);
        _os.Write(iGender, 3);
        _os.Write(sAvatarUrl, 4, true);
        _os.Write(iNobleLevel, 5);
        _os.Write(tNobleLevelInfo, 6);
        
    }

    /// <summary>
    /// Read order mirrors the write order tag by tag; the nested struct read is cast back to
    /// NobleLevelInfo.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        lUid = _is.Read(lUid, 0, false);
        lImid = _is.Read(lImid, 1, false);
        sNickName = _is.Read(sNickName, 2, false);
        iGender = _is.Read(iGender, 3, false);
        sAvatarUrl = _is.Read(sAvatarUrl, 4, false);
        iNobleLevel = _is.Read(iNobleLevel, 5, false);
        tNobleLevelInfo = (NobleLevelInfo) _is.Read(tNobleLevelInfo, 6, false);
    }
    #endregion

    #region Display
    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds=new JceDisplayer (_os, _level);
        _ds.Display(lUid, "lUid");
        _ds.Display(lImid, "lImid");
        _ds.Display(sNickName, "sNickName");
        _ds.Display(iGender, "iGender");
        _ds.Display(sAvatarUrl, "sAvatarUrl");
        _ds.Display(iNobleLevel, "iNobleLevel");
        _ds.Display(tNobleLevelInfo, "tNobleLevelInfo");
    }
    #endregion
}; //end of class SenderInfo

/// <summary>
/// entity SendVideoMessageReq
/// </summary>
public sealed class SendVideoMessageReq : JceStruct { 
    /// <summary>
    /// Both struct properties have no initializer and stay null until set or read; they occupy tags
    /// 0 and 1.
    /// </summary>
    public UserId tUserId {
        get;
        set;
    }

    public VideoMessage tMessage {
        get;
        set;
    }

    private string _sUserIp = "";

    public string sUserIp {
        get {
            return _sUserIp;
        }
        set {
            _sUserIp = value;
        }
    }

    /// <summary>
    /// Unlike the other numeric fields in this file, this one defaults to 1. A request built
    /// without setting it sends 1 at tag 6, and ReadFrom keeps 1 on a fresh instance when tag 6 is
    /// absent.
    /// </summary>
    private int _iAppid = 1;

    public int iAppid {
        get {
            return _iAppid;
        }
        set {
            _iAppid = value;
        }
    }

    /// <summary>
    /// String-to-string map under tag 7; null until assigned or read.
    /// </summary>
    public Dictionary<string, string> mpReportMetrics {
        get;
        set;
    }

    #region Public
    /// <summary>
    /// Tags jump from 1 to 5, so 2 to 4 are unused by this class. Nothing here writes or reads
    /// them, so reusing one of those numbers for a new field would need the peer's definition to
    /// agree.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(tUserId, 0);
        _os.Write(tMessage, 1);
        _os.Write(sUserIp, 5, true);
        _os.Write(iAppid, 6);
        _os.Write(mpReportMetrics, 7);
        
    }

    /// <summary>
    /// Uses the same tags 0, 1, 5, 6 and 7 as WriteTo. A message whose tag 6 is missing keeps
    /// iAppid at 1 on a fresh instance, not 0.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        tUserId = (UserId) _is.Read(tUserId, 0, false);
        tMessage = (VideoMessage) _is.Read(tMessage, 1, false);
        sUserIp = _is.Read(sUserIp, 5, false);
        iAppid = _is.Read(iAppid, 6, false);
        mpReportMetrics = (Dictionary<string, string>) _is.Read(mpReportMetrics, 7, false);
    }
    #endregion

    #region Display
    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds=new JceDisplayer (_os, _level);
        _ds.Display(tUserId, "tUserId");
        _ds.Display(tMessage, "tMessage");
        _ds.Display(sUserIp, "sUserIp");
        _ds.Display(iAppid, "iAppid");
        _ds.Display(mpReportMetrics, "mpReportMetrics");
    }
    #endregion
}; //end of class SendVideoMessageReq

/// <summary>
/// entity SendVideoMessageRsp
/// </summary>
public sealed class SendVideoMessageRsp : JceStruct { 
    /// <summary>
    /// Three plain string fields default to "" and iOptStatus to 0.
    /// </summary>
    private string _sText = "";

    public string sText {
        get {
            return _sText;
        }
        set {
            _sText = value;
        }
    }

    private int _iOptStatus = 0;

    public int iOptStatus {
        get {
            return _iOptStatus;
        }
        set {
            _iOptStatus = value;
        }
    }

    private string _sText1 = "";

    public string sText1 {
        get {
            return _sText1;
        }
        set {
            _sText1 = value;
        }
    }

    /// <summary>
    /// Declared after the strings but bound to tag 0, so WriteTo, ReadFrom and Display all handle
    /// it first. Order follows the tags, not the declaration order.
    /// </summary>
    public VideoMessage tMessage {
        get;
        set;
    }

    private string _sText2 = "";

    public string sText2 {
        get {
            return _sText2;
        }
        set {
            _sText2 = value;
        }
    }

    #region Public
    /// <summary>
    /// Order by tag: the nested message at 0, then sText, iOptStatus, sText1 and sText2 at 1 to 4.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(tMessage, 0);
        _os.Write(sText, 1, true);
        _os.Write(iOptStatus, 2);
        _os.Write(sText1, 3, true);
        _os.Write(sText2, 4, true);
        
    }

    /// <summary>
    /// Each tag matches WriteTo. A response lacking tag 0 leaves tMessage at whatever it held
    /// before the call, null on a fresh instance.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        tMessage = (VideoMessage) _is.Read(tMessage, 0, false);
        sText = _is.Read(sText, 1, false);
        iOptStatus = _is.Read(iOptStatus, 2, false);
        sText1 = _is.Read(sText1, 3, false);
        sText2 = _is.Read(sText2, 4, false);
    }
    #endregion

    #region Display
    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds=new JceDisplayer (_os, _level);
        _ds.Display(tMessage, "tMessage");
        _ds.Display(sText, "sText");
        _ds.Display(iOptStatus, "iOptStatus");
        _ds.Display(sText1, "sText1");
        _ds.Display(sText2, "sText2");
    }
    #endregion
}; //end of class SendVideoMessageRsp

/// <summary>
/// entity UidNickName
/// </summary>
public sealed class UidNickName : JceStruct { 
    /// <summary>
    /// Pairs a long id with a nickname; both default to 0 and "".
    /// </summary>
    private long _lUid = 0L;

    public long lUid {
        get {
            return _lUid;
        }
        set {
            _lUid = value;
        }
    }

    private string _sNickName = "";

    public string sNickName {
        get {
            return _sNickName;
        }
        set {
            _sNickName = value;
        }
    }

    #region Public
    /// <summary>
    /// Two fields at tags 0 and 1, the string with the extra true argument.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(lUid, 0);
        _os.Write(sNickName, 1, true);
        
    }

    public override void ReadFrom(JceInputStream _is) {
        lUid = _is.Read(lUid, 0, false);
        sNickName = _is.Read(sNickName, 1, false);
    }
    #endregion

    #region Display
    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds=new JceDisplayer (_os, _level);
        _ds.Display(lUid, "lUid");
        _ds.Display(sNickName, "sNickName");
    }
    #endregion
}; //end of class UidNickName

/// <summary>
/// entity UserRecItem
/// </summary>
public sealed class UserRecItem : JceStruct { 
    /// <summary>
    /// List with no initializer, null until set or read; encoded at tag 5.
    /// </summary>
    public List<CornerMark> vCornerMarks {
        get;
        set;
    }

    private int _iViewType = 0;

    public int iViewType {
        get {
            return _iViewType;
        }
        set {
            _iViewType = value;
        }
    }

    /// <summary>
    /// Encoded at tag 27, far past the other two tags in this class.
    /// </summary>
    public MCard tMCard {
        get;
        set;
    }

    #region Public
    /// <summary>
    /// Only tags 5, 6 and 27 are used. The numbers need not be dense, but they must match ReadFrom
    /// and the peer for each field to round-trip.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(vCornerMarks, 5);
        _os.Write(iViewType, 6);
        _os.Write(tMCard, 27);
        
    }

    /// <summary>
    /// Same three tags as WriteTo. On a fresh instance, missing tags leave both reference fields
    /// null and iViewType at 0.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        vCornerMarks = (List<CornerMark>) _is.Read(vCornerMarks, 5, false);
        iViewType = _is.Read(iViewType, 6, false);
        tMCard = (MCard) _is.Read(tMCard, 27, false);
    }
    #endregion

    #region Display
    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds=new JceDisplayer (_os, _level);
        _ds.Display(vCornerMarks, "vCornerMarks");
        _ds.Display(iViewType, "iViewType");
        _ds.Display(tMCard, "tMCard");
    }
    #endregion
}; //end of class UserRecItem

/// <summary>
/// entity VerifiedIdentity
/// </summary>
public sealed class VerifiedIdentity : JceStruct { 
    /// <summary>
    /// Two ints and three strings, all defaulting to 0 or "".
    /// </summary>
    private int _iId = 0;

    public int iId {
        get {
            return _iId;
        }
        set {
            _iId = value;
        }
    }

    private int _iType = 0;

    public int iType {
        get {
            return _iType;
        }
        set {
            _iType = value;
        }
    }

    private string _sName = "";

    public string sName {
        get {
            return _sName;
        }
        set {
            _sName = value;
        }
    }

    private string _sIcon = "";

    public string sIcon {
        get {
            return _sIcon;
        }
        set {
            _sIcon = value;
        }
    }

    private string _sTag = "";

    public string sTag {
        get {
            return _sTag;
        }
        set {
            _sTag = value;
        }
    }

    #region Public
    /// <summary>
    /// Tags 0 to 4 in order; the three strings use the extra true argument.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(iId, 0);
        _os.Write(iType, 1);
        _os.Write(sName, 2, true);
        _os.Write(sIcon, 3, true);
        _os.Write(sTag, 4, true);
        
    }

    public override void ReadFrom(JceInputStream _is) {
        iId = _is.Read(iId, 0, false);
        iType = _is.Read(iType, 1, false);
        sName = _is.Read(sName, 2, false);
        sIcon = _is.Read(sIcon, 3, false);
        sTag = _is.Read(sTag, 4, false);
    }
    #endregion

    #region Display
    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds=new JceDisplayer (_os, _level);
        _ds.Display(iId, "iId");
        _ds.Display(iType, "iType");
        _ds.Display(sName, "sName");
        _ds.Display(sIcon, "sIcon");
        _ds.Display(sTag, "sTag");
    }
    #endregion
}; //end of class VerifiedIdentity

/// <summary>
/// entity VideoBulletFormat
/// </summary>
public sealed class VideoBulletFormat : JceStruct { 
    /// <summary>
    /// Defaults to -1 rather than 0, so an unset format writes -1 at tag 0.
    /// </summary>
    private int _iFontColor = -1;

    public int iFontColor {
        get {
            return _iFontColor;
        }
        set {
            _iFontColor = value;
        }
    }

    /// <summary>
    /// Defaults to 4. Example: decoding a stream that holds only tag 1 with 6 into a fresh instance
    /// gives iFontColor -1 and iFontSize 6.
    /// </summary>
    private int _iFontSize = 4;

    public int iFontSize {
        get {
            return _iFontSize;
        }
        set {
            _iFontSize = value;
        }
    }

    #region Public
    /// <summary>
    /// Both ints are always written, including their non-zero defaults.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(iFontColor, 0);
        _os.Write(iFontSize, 1);
        
    }

    public override void ReadFrom(JceInputStream _is) {
        iFontColor = _is.Read(iFontColor, 0, false);
        iFontSize = _is.Read(iFontSize, 1, false);
    }
    #endregion

    #region Display
    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds=new JceDisplayer (_os, _level);
        _ds.Display(iFontColor, "iFontColor");
        _ds.Display(iFontSize, "iFontSize");
    }
    #endregion
}; //end of class VideoBulletFormat

/// <summary>
/// entity VideoCollectionBaseInfo
/// </summary>
public sealed class VideoCollectionBaseInfo : JceStruct { 
    /// <summary>
    /// Scalars default to 0 or ""; the map and the tag list have no initializer and start null.
    /// </summary>
    private int _iVideoCollectionId = 0;

    public int iVideoCollectionId {
        get {
            return _iVideoCollectionId;
        }
        set {
            _iVideoCollectionId = value;
        }
    }

    private string _sVideoCollectionName = "";

    public string sVideoCollectionName {
        get {
            return _sVideoCollectionName;
        }
        set {
            _sVideoCollectionName = value;
        }
    }

    private string _sVideoCollectionPannelTitle = "";

    public string sVideoCollectionPannelTitle {
        get {
            return _sVideoCollectionPannelTitle;
        }
        set {
            _sVideoCollectionPannelTitle = value;
        }
    }

    private string _sVideoCollectionIntro = "";

    public string sVideoCollectionIntro {
        get {
            return _sVideoCollectionIntro;
        }
        set {
            _sVideoCollectionIntro = value;
        }
    }

    private string _sVideoCollcetionIcon = "";

    public string sVideoCollcetionIcon {
        get {
            return _sVideoCollcetionIcon;
        }
        set {
            _sVideoCollcetionIcon = value;
        }
    }

    private int _iStatus = 0;

    public int iStatus {
        get {
            return _iStatus;
        }
        set {
            _iStatus = value;
        }
    }

    private int _iVideoNums = 0;

    public int iVideoNums {
        get {
            return _iVideoNums;
        }
        set {
            _iVideoNums = value;
        }
    }

    private int _iVideoDirection = 0;

    public int iVideoDirection {
        get {
            return _iVideoDirection;
        }
        set {
            _iVideoDirection = value;
        }
    }

    /// <summary>
    /// String-to-string map at tag 8, separate from the mpExtInfo on MomentVideoCollectionInfo,
    /// which holds this struct.
    /// </summary>
    public Dictionary<string, string> mpExtInfo {
        get;
        set;
    }

    private string _sVideoCollectionCover = "";

    public string sVideoCollectionCover {
        get {
            return _sVideoCollectionCover;
        }
        set {
            _sVideoCollectionCover = value;
        }
    }

    private int _iVideoCollectionType = 0;

    public int iVideoCollectionType {
        get {
            return _iVideoCollectionType;
        }
        set {
            _iVideoCollectionType = value;
        }
    }

    /// <summary>
    /// Tag 12 follows iVideoCollectionType at tag 10, so tag 11 is unused by this class.
    /// </summary>
    private long _lUid = 0L;

    public long lUid {
        get {
            return _lUid;
        }
        set {
            _lUid = value;
        }
    }

    private string _sVideoCollcetionDarkIcon = "";

    public string sVideoCollcetionDarkIcon {
        get {
            return _sVideoCollcetionDarkIcon;
        }
        set {
            _sVideoCollcetionDarkIcon = value;
        }
    }

    private long _lTotalPlayCount = 0L;

    public long lTotalPlayCount {
        get {
            return _lTotalPlayCount;
        }
        set {
            _lTotalPlayCount = value;
        }
    }

    private int _iMaxVideoOrder = 0;

    public int iMaxVideoOrder {
        get {
            return _iMaxVideoOrder;
        }
        set {
            _iMaxVideoOrder = value;
        }
    }

    /// <summary>
    /// Tag 17 follows iMaxVideoOrder at tag 15, so tag 16 is unused by this class.
    /// </summary>
    private string _sVideoCollectionBaseName = "";

    public string sVideoCollectionBaseName {
        get {
            return _sVideoCollectionBaseName;
        }
        set {
            _sVideoCollectionBaseName = value;
        }
    }

    /// <summary>
    /// List of strings at tag 18; null until set or read.
    /// </summary>
    public List<string> vCollectionTags {
        get;
        set;
    }

    #region Public
    /// <summary>
    /// Writes 17 fields under tags 0 to 18, skipping 11 and 16. Every string field uses the extra
    /// true argument, while the ints, longs, map and list use the two-argument overload.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(iVideoCollectionId, 0);
        _os.Write(sVideoCollectionName, 1, true);
        _os.Write(sVideoCollectionPannelTitle, 2, true);
        _os.Write(sVideoCollectionIntro, 3, true);
        _os.Write(sVideoCollcetionIcon, 4, true);
        _os.Write(iStatus, 5);
        _os.Write(iVideoNums, 6);
        _os.Write(iVideoDirection, 7);
        _os.Write(mpExtInfo, 8);
        _os.Write(sVideoCollectionCover, 9, true);
        _os.Write(iVideoCollectionType, 10);
        _os.Write(lUid, 12);
        _os.Write(sVideoCollcetionDarkIcon, 13, true);
        _os.Write(lTotalPlayCount, 14);
        _os.Write(iMaxVideoOrder, 15);
        _os.Write(sVideoCollectionBaseName, 17, true);
        _os.Write(vCollectionTags, 18);
        
    }

    /// <summary>
    /// Reads the same 17 tags in the same order. Since none are required, an older or shorter
    /// stream that stops after tag 10 leaves the later fields at their prior values.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        iVideoCollectionId = _is.Read(iVideoCollectionId, 0, false);
        sVideoCollectionName = _is.Read(sVideoCollectionName, 1, false);
        sVideoCollectionPannelTitle = _is.Read(sVideoCollectionPannelTitle, 2, false);
        sVideoCollectionIntro = _is.Read(sVideoCollectionIntro, 3, false);
        sVideoCollcetionIcon = _is.Read(sVideoCollcetionIcon, 4, false);
        iStatus = _is.Read(iStatus, 5, false);
        iVideoNums = _is.Read(iVideoNums, 6, false);
        iVideoDirection = _is.Read(iVideoDirection, 7, false);
        mpExtInfo = (Dictionary<string, string>) _is.Read(mpExtInfo, 8, false);
        sVideoCollectionCover = _is.Read(sVideoCollectionCover, 9, false);
        iVideoCollectionType = _is.Read(iVideoCollectionType, 10, false);
        lUid = _is.Read(lUid, 12, false);
        sVideoCollcetionDarkIcon = _is.Read(sVideoCollcetionDarkIcon, 13, false);
        lTotalPlayCount = _is.Read(lTotalPlayCount, 14, false);
        iMaxVideoOrder = _is.Read(iMaxVideoOrder, 15, false);
        sVideoCollectionBaseName = _is.Read(sVideoCollectionBaseName, 17, false);
        vCollectionTags = (List<string>) _is.Read(vCollectionTags, 18, false);
    }
    #endregion

    #region Display
    /// <summary>
    /// Prints all 17 fields in tag order. Labels are literals, so they match the property names
    /// exactly as spelled there.
    /// </summary>
    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds=new JceDisplayer (_os, _level);
        _ds.Display(iVideoCollectionId, "iVideoCollectionId");
        _ds.Display(sVideoCollectionName, "sVideoCollectionName");
        _ds.Display(sVideoCollectionPannelTitle, "sVideoCollectionPannelTitle");
        _ds.Display(sVideoCollectionIntro, "sVideoCollectionIntro");
        _ds.Display(sVideoCollcetionIcon, "sVideoCollcetionIcon");
        _ds.Display(iStatus, "iStatus");
        _ds.Display(iVideoNums, "iVideoNums");
        _ds.Display(iVideoDirection, "iVideoDirection");
        _ds.Display(mpExtInfo, "mpExtInfo");
        _ds.Display(sVideoCollectionCover, "sVideoCollectionCover");
        _ds.Display(iVideoCollectionType, "iVideoCollectionType");
        _ds.Display(lUid, "lUid");
        _ds.Display(sVideoCollcetionDarkIcon, "sVideoCollcetionDarkIcon");
        _ds.Display(lTotalPlayCount, "lTotalPlayCount");
        _ds.Display(iMaxVideoOrder, "iMaxVideoOrder");
        _ds.Display(sVideoCollectionBaseName, "sVideoCollectionBaseName");
        _ds.Display(vCollectionTags, "vCollectionTags");
    }
    #endregion
}; //end of class VideoCollectionBaseInfo

}; //end of namespace ZENTERIX
