using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// Comment record. Replies nest as further CommentInfo values in vComment, so one message can
    /// hold a tree. Nothing in this class limits its depth, and both reading and display recurse
    /// through it.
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
        /// Same type as the enclosing class. Serialising, reading and displaying all descend into
        /// each reply in turn.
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
        /// Tags run 0 to 16, then jump to 20. Tags 17 to 19 are not used by this class. Adding a
        /// field there would need the peer to agree on the meaning of that tag.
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
            // Nested replies are encoded as a list of structs, each written with this same method.
            _os.Write((object)vComment, 10);
            _os.Write(lReplyToComId, 11);
            _os.Write(lReplyToUid, 12);
            _os.Write(sReplyToNickName, 13, true);
            _os.Write(iStatus, 14);
            _os.Write(iOpt, 15);
            _os.Write(iFavoredByOnwer, 16);
            // Tag 20 follows 16 directly. ReadFrom must use 20 as well, or iTopStatus silently
            // stays at its default.
            _os.Write(iTopStatus, 20);
            _os.Write((object)vCommentAttach, 21);
            _os.Write((object)vTags, 22);
            _os.Write((object)vCornerMark, 23);
            // IDictionary cast selects the map overload. Tag 24 must match the Dictionary<string,
            // string> cast in ReadFrom.
            _os.Write((System.Collections.IDictionary)mpExtInfo, 24);
            _os.Write((object)vCommentDeco, 25);
        }
        /// <summary>
        /// All tags are optional, as in BeginLiveNotice. A sender that omits replies, attachments,
        /// tags, marks, extra info or decorations leaves those properties at their prior value,
        /// null on a new instance.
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
            // Decodes each reply recursively. A deeply nested tree costs one level of reading per
            // reply depth.
            vComment = (List<CommentInfo>)_is.Read(vComment, 10, false);
            lReplyToComId = _is.Read(lReplyToComId, 11, false);
            lReplyToUid = _is.Read(lReplyToUid, 12, false);
            sReplyToNickName = _is.Read(sReplyToNickName, 13, false);
            iStatus = _is.Read(iStatus, 14, false);
            iOpt = _is.Read(iOpt, 15, false);
            iFavoredByOnwer = _is.Read(iFavoredByOnwer, 16, false);
            // Reads tag 20, skipping 17 to 19. Tags are read ascending to match the write order.
            iTopStatus = _is.Read(iTopStatus, 20, false);
            vCommentAttach = (List<CommentAttach>)_is.Read(vCommentAttach, 21, false);
            vTags = (List<string>)_is.Read(vTags, 22, false);
            vCornerMark = (List<CommentCornerMark>)_is.Read(vCornerMark, 23, false);
            mpExtInfo = (Dictionary<string, string>)_is.Read(mpExtInfo, 24, false);
            vCommentDeco = (List<CommentDecoration>)_is.Read(vCommentDeco, 25, false);
        }
        /// <summary>
        /// Output order and labels follow the fields in tag order. vComment renders the reply tree
        /// nested by level.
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
