/*
 * Gives lucky-bag, message-counter and easter-egg records a shared binary wire form: each class
 * holds mutable fields and implements WriteTo, ReadFrom and Display on top of the Jce stream
 * types. WriteTo puts every field under a fixed numeric tag. ReadFrom pulls the same tags back in
 * the same order, and Display renders the fields as indented text into a StringBuilder. Several
 * records nest others: LuckyBagPanel carries a LuckyBagInfo, MessageCounterDecorationInfo carries
 * a MessageEggCounterVdata, and the two notice classes carry lists of effect or text records. The
 * classes share no state. The rule they all keep is that each property's tag must be the same in
 * WriteTo, in ReadFrom and on the peer that exchanges the bytes.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Jce structure class.
    /// </summary>
    public sealed class LuckyBagCommReq: JceStruct
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LuckyBagCommReq()
        {
        }

        /// <summary>
        /// Request record with two fields: tId on tag 0 and lPid on tag 1. tId has no initializer
        /// and is null until it is assigned or read.
        /// </summary>
        public UserId tId { get; set; }

        /// <summary>
        /// Holds 0L until set, so a freshly constructed request writes zero for this field.
        /// </summary>
        private long _lPid = 0L;
        public long lPid 
        {
            get { return _lPid; }
            set
            {
                _lPid = value;
            }
        }

        /// <summary>
        /// Tags, not property names, identify fields on the wire. Renumbering a field, or reusing a
        /// number for a different type, breaks the exchange with any peer that still uses the old
        /// numbering.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
        }

        /// <summary>
        /// Reads the tags that WriteTo emits. Each Read call receives the current value as its
        /// fallback, and the false argument marks the field as not required. A stream without tag 1
        /// therefore leaves lPid as it was, which is 0 on a new instance. The cast narrows the
        /// general struct result back to UserId.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }

        /// <summary>
        /// Builds a JceDisplayer over the caller's builder at indentation _level and appends each
        /// field with its label. Neither stream is touched.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
        }
    }
    /// <summary>
    /// Jce structure class.
    /// </summary>
    public sealed class LuckyBagInfo: JceStruct
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LuckyBagInfo()
        {
        }

        /// <summary>
        /// Largest record here: twenty fields on tags 0 through 19, mixing longs, ints, strings,
        /// two lists and a string-to-int map. LuckyBagPanel embeds one instance under its own tag
        /// 2.
        /// </summary>
        private long _lLuckyBagId = 0L;
        public long lLuckyBagId 
        {
            get { return _lLuckyBagId; }
            set
            {
                _lLuckyBagId = value;
            }
        }

        private long _lPid = 0L;
        public long lPid 
        {
            get { return _lPid; }
            set
            {
                _lPid = value;
            }
        }

        /// <summary>
        /// Start and end are plain longs with no check between them. Nothing in this class requires
        /// lEndTime to be at or after lStartTime.
        /// </summary>
        private long _lStartTime = 0L;
        public long lStartTime 
        {
            get { return _lStartTime; }
            set
            {
                _lStartTime = value;
            }
        }

        private long _lEndTime = 0L;
        public long lEndTime 
        {
            get { return _lEndTime; }
            set
            {
                _lEndTime = value;
            }
        }

        private int _iState = 0;
        public int iState 
        {
            get { return _iState; }
            set
            {
                _iState = value;
            }
        }

        private int _iPartic = 0;
        public int iPartic 
        {
            get { return _iPartic; }
            set
            {
                _iPartic = value;
            }
        }

        private int _iJoinMode = 0;
        public int iJoinMode 
        {
            get { return _iJoinMode; }
            set
            {
                _iJoinMode = value;
            }
        }

        /// <summary>
        /// String fields start as empty strings rather than null, so a new instance writes an empty
        /// value at tags 7 and 10.
        /// </summary>
        private string _sTerm = "";
        public string sTerm 
        {
            get { return _sTerm; }
            set
            {
                _sTerm = value;
            }
        }

        private int _iZenterixBNum = 0;
        public int iZenterixBNum 
        {
            get { return _iZenterixBNum; }
            set
            {
                _iZenterixBNum = value;
            }
        }

        private int _iAwardUsrNum = 0;
        public int iAwardUsrNum 
        {
            get { return _iAwardUsrNum; }
            set
            {
                _iAwardUsrNum = value;
            }
        }

        private string _sOrder = "";
        public string sOrder 
        {
            get { return _sOrder; }
            set
            {
                _sOrder = value;
            }
        }

        private long _lPayUid = 0L;
        public long lPayUid 
        {
            get { return _lPayUid; }
            set
            {
                _lPayUid = value;
            }
        }

        private long _lNumBanner = 0L;
        public long lNumBanner 
        {
            get { return _lNumBanner; }
            set
            {
                _lNumBanner = value;
            }
        }

        private long _lNumView = 0L;
        public long lNumView 
        {
            get { return _lNumView; }
            set
            {
                _lNumView = value;
            }
        }

        private long _lNumJoin = 0L;
        public long lNumJoin 
        {
            get { return _lNumJoin; }
            set
            {
                _lNumJoin = value;
            }
        }

        /// <summary>
        /// The lists and the map have no initializer and stay null until assigned or read. A caller
        /// must create the collection before adding entries to it.
        /// </summary>
        public List<LuckyBagAward> vAwardInfo { get; set; }

        private int _iSecret = 0;
        public int iSecret 
        {
            get { return _iSecret; }
            set
            {
                _iSecret = value;
            }
        }

        private int _iBannerTaskId = 0;
        public int iBannerTaskId 
        {
            get { return _iBannerTaskId; }
            set
            {
                _iBannerTaskId = value;
            }
        }

        public List<LuckyBagAwardUI> vAwardUI { get; set; }

        /// <summary>
        /// Written as one tagged map under tag 19. Keys are unique within a Dictionary, so a key
        /// that repeats on input cannot appear twice here.
        /// </summary>
        public Dictionary<string, int> mCouponId2Type { get; set; }

        /// <summary>
        /// Writes tags 0 to 19 in ascending order, one call per property, matching ReadFrom line
        /// for line. Only the two string fields, at tags 7 and 10, pass the extra true argument.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lLuckyBagId, 0);
            _os.Write(lPid, 1);
            _os.Write(lStartTime, 2);
            _os.Write(lEndTime, 3);
            _os.Write(iState, 4);
            _os.Write(iPartic, 5);
            _os.Write(iJoinMode, 6);
            _os.Write(sTerm, 7, true);
            _os.Write(iZenterixBNum, 8);
            _os.Write(iAwardUsrNum, 9);
            _os.Write(sOrder, 10, true);
            _os.Write(lPayUid, 11);
            _os.Write(lNumBanner, 12);
            _os.Write(lNumView, 13);
            _os.Write(lNumJoin, 14);
            _os.Write(vAwardInfo, 15);
            _os.Write(iSecret, 16);
            _os.Write(iBannerTaskId, 17);
            _os.Write(vAwardUI, 18);
            _os.Write(mCouponId2Type, 19);
        }

        /// <summary>
        /// Mirrors WriteTo tag by tag. The static type of each fallback argument selects the Read
        /// overload, so tag 1 decodes as a long because lPid is a long. Example: a stream carrying
        /// only tags 0 and 3 sets lLuckyBagId and lEndTime and leaves the other eighteen properties
        /// at their prior values.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lLuckyBagId = _is.Read(lLuckyBagId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            lStartTime = _is.Read(lStartTime, 2, false);
            lEndTime = _is.Read(lEndTime, 3, false);
            iState = _is.Read(iState, 4, false);
            iPartic = _is.Read(iPartic, 5, false);
            iJoinMode = _is.Read(iJoinMode, 6, false);
            sTerm = _is.Read(sTerm, 7, false);
            iZenterixBNum = _is.Read(iZenterixBNum, 8, false);
            iAwardUsrNum = _is.Read(iAwardUsrNum, 9, false);
            sOrder = _is.Read(sOrder, 10, false);
            lPayUid = _is.Read(lPayUid, 11, false);
            lNumBanner = _is.Read(lNumBanner, 12, false);
            lNumView = _is.Read(lNumView, 13, false);
            lNumJoin = _is.Read(lNumJoin, 14, false);
            // The collection reads are cast back to their concrete generic types. The element
            // types must agree with what the writing side put under tags 15, 18 and 19.
            vAwardInfo = (List<LuckyBagAward>)_is.Read(vAwardInfo, 15, false);
            iSecret = _is.Read(iSecret, 16, false);
            iBannerTaskId = _is.Read(iBannerTaskId, 17, false);
            vAwardUI = (List<LuckyBagAwardUI>)_is.Read(vAwardUI, 18, false);
            mCouponId2Type = (Dictionary<string, int>)_is.Read(mCouponId2Type, 19, false);
        }

        /// <summary>
        /// Displays fields in tag order, so a dump reads in the same sequence as the wire layout.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lLuckyBagId, "lLuckyBagId");
            _ds.Display(lPid, "lPid");
            _ds.Display(lStartTime, "lStartTime");
            _ds.Display(lEndTime, "lEndTime");
            _ds.Display(iState, "iState");
            _ds.Display(iPartic, "iPartic");
            _ds.Display(iJoinMode, "iJoinMode");
            _ds.Display(sTerm, "sTerm");
            _ds.Display(iZenterixBNum, "iZenterixBNum");
            _ds.Display(iAwardUsrNum, "iAwardUsrNum");
            _ds.Display(sOrder, "sOrder");
            _ds.Display(lPayUid, "lPayUid");
            _ds.Display(lNumBanner, "lNumBanner");
            _ds.Display(lNumView, "lNumView");
            _ds.Display(lNumJoin, "lNumJoin");
            _ds.Display(vAwardInfo, "vAwardInfo");
            _ds.Display(iSecret, "iSecret");
            _ds.Display(iBannerTaskId, "iBannerTaskId");
            _ds.Display(vAwardUI, "vAwardUI");
            _ds.Display(mCouponId2Type, "mCouponId2Type");
        }
    }
    /// <summary>
    /// Jce structure class.
    /// </summary>
    public sealed class LuckyBagPanel: JceStruct
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LuckyBagPanel()
        {
        }

        /// <summary>
        /// Seven fields: scalars on tags 0, 1 and 3 to 6, and a nested LuckyBagInfo on tag 2.
        /// </summary>
        private long _lPid = 0L;
        public long lPid 
        {
            get { return _lPid; }
            set
            {
                _lPid = value;
            }
        }

        private long _lSrvTime = 0L;
        public long lSrvTime 
        {
            get { return _lSrvTime; }
            set
            {
                _lSrvTime = value;
            }
        }

        /// <summary>
        /// Written as a whole nested struct under tag 2. Its own tags 0 to 19 live inside that
        /// field and do not collide with this class's tags 0 to 6. It is null until assigned or
        /// read.
        /// </summary>
        public LuckyBagInfo tInfo { get; set; }

        private int _iJoinNum = 0;
        public int iJoinNum 
        {
            get { return _iJoinNum; }
            set
            {
                _iJoinNum = value;
            }
        }

        private int _iParticState = 0;
        public int iParticState 
        {
            get { return _iParticState; }
            set
            {
                _iParticState = value;
            }
        }

        private int _iTermState = 0;
        public int iTermState 
        {
            get { return _iTermState; }
            set
            {
                _iTermState = value;
            }
        }

        private int _iAwardShowTime = 0;
        public int iAwardShowTime 
        {
            get { return _iAwardShowTime; }
            set
            {
                _iAwardShowTime = value;
            }
        }

        /// <summary>
        /// Emits tags 0 to 6 in order. Writing tInfo at tag 2 recursively runs LuckyBagInfo's own
        /// WriteTo.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(lSrvTime, 1);
            _os.Write(tInfo, 2);
            _os.Write(iJoinNum, 3);
            _os.Write(iParticState, 4);
            _os.Write(iTermState, 5);
            _os.Write(iAwardShowTime, 6);
        }

        /// <summary>
        /// Same tag order as WriteTo. Reading tag 2 decodes a full LuckyBagInfo, which is then cast
        /// to that type.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            lSrvTime = _is.Read(lSrvTime, 1, false);
            tInfo = (LuckyBagInfo)_is.Read(tInfo, 2, false);
            iJoinNum = _is.Read(iJoinNum, 3, false);
            iParticState = _is.Read(iParticState, 4, false);
            iTermState = _is.Read(iTermState, 5, false);
            iAwardShowTime = _is.Read(iAwardShowTime, 6, false);
        }

        /// <summary>
        /// Displays tInfo as a nested block, so its twenty fields appear beneath this record's
        /// fields.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(lSrvTime, "lSrvTime");
            _ds.Display(tInfo, "tInfo");
            _ds.Display(iJoinNum, "iJoinNum");
            _ds.Display(iParticState, "iParticState");
            _ds.Display(iTermState, "iTermState");
            _ds.Display(iAwardShowTime, "iAwardShowTime");
        }
    }
    /// <summary>
    /// Jce structure class.
    /// </summary>
    public sealed class LuckyBagUsr: JceStruct
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LuckyBagUsr()
        {
        }

        /// <summary>
        /// Three string fields on tags 0 to 2, each starting as an empty string rather than null.
        /// </summary>
        private string _sNick = "";
        public string sNick 
        {
            get { return _sNick; }
            set
            {
                _sNick = value;
            }
        }

        private string _sAvatar = "";
        public string sAvatar 
        {
            get { return _sAvatar; }
            set
            {
                _sAvatar = value;
            }
        }

        private string _sZenterixId = "";
        public string sZenterixId 
        {
            get { return _sZenterixId; }
            set
            {
                _sZenterixId = value;
            }
        }

        /// <summary>
        /// Each of the three string writes passes the extra true argument, the same form used for
        /// strings in every other class here.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sNick, 0, true);
            _os.Write(sAvatar, 1, true);
            _os.Write(sZenterixId, 2, true);
        }

        /// <summary>
        /// The string fallbacks pick the string overload of Read; an absent tag keeps the current
        /// string.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sNick = _is.Read(sNick, 0, false);
            sAvatar = _is.Read(sAvatar, 1, false);
            sZenterixId = _is.Read(sZenterixId, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sNick, "sNick");
            _ds.Display(sAvatar, "sAvatar");
            _ds.Display(sZenterixId, "sZenterixId");
        }
    }
    /// <summary>
    /// Jce structure class.
    /// </summary>
    public sealed class MessageContentExpand: JceStruct
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MessageContentExpand()
        {
        }

        /// <summary>
        /// Holds an int, a string and a raw byte list on tags 0 to 2.
        /// </summary>
        private int _iAppId = 0;
        public int iAppId 
        {
            get { return _iAppId; }
            set
            {
                _iAppId = value;
            }
        }

        private string _sToast = "";
        public string sToast 
        {
            get { return _sToast; }
            set
            {
                _sToast = value;
            }
        }

        /// <summary>
        /// Opaque bytes that this class does not inspect. They are written as a byte list under tag
        /// 2 and are null until set.
        /// </summary>
        public List<byte> vData { get; set; }

        /// <summary>
        /// Writes the three fields in tag order; vData is passed as a List&lt;byte&gt;, not as a
        /// string or struct.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iAppId, 0);
            _os.Write(sToast, 1, true);
            _os.Write(vData, 2);
        }

        /// <summary>
        /// The byte list is read back under tag 2 and cast to List&lt;byte&gt;. The other two
        /// fields use their scalar overloads.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iAppId = _is.Read(iAppId, 0, false);
            sToast = _is.Read(sToast, 1, false);
            vData = (List<byte>)_is.Read(vData, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iAppId, "iAppId");
            _ds.Display(sToast, "sToast");
            _ds.Display(vData, "vData");
        }
    }
    /// <summary>
    /// Jce structure class.
    /// </summary>
    public sealed class MessageCounterDecorationInfo: JceStruct
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MessageCounterDecorationInfo()
        {
        }

        /// <summary>
        /// Ten fields on tags 0 to 9, ending with a nested MessageEggCounterVdata at tag 9.
        /// </summary>
        private string _sContent = "";
        public string sContent 
        {
            get { return _sContent; }
            set
            {
                _sContent = value;
            }
        }

        private int _iCount = 0;
        public int iCount 
        {
            get { return _iCount; }
            set
            {
                _iCount = value;
            }
        }

        private int _iRate = 0;
        public int iRate 
        {
            get { return _iRate; }
            set
            {
                _iRate = value;
            }
        }

        private int _iShow = 0;
        public int iShow 
        {
            get { return _iShow; }
            set
            {
                _iShow = value;
            }
        }

        private int _iPShow = 0;
        public int iPShow 
        {
            get { return _iPShow; }
            set
            {
                _iPShow = value;
            }
        }

        private int _iCounterId = 0;
        public int iCounterId 
        {
            get { return _iCounterId; }
            set
            {
                _iCounterId = value;
            }
        }

        /// <summary>
        /// List of strings under tag 6, null until assigned or read. Element order is kept as
        /// written.
        /// </summary>
        public List<string> vCounterWord { get; set; }

        private int _iLeftExpiryTime = 0;
        public int iLeftExpiryTime 
        {
            get { return _iLeftExpiryTime; }
            set
            {
                _iLeftExpiryTime = value;
            }
        }

        /// <summary>
        /// An auto-property rather than a backing field. As an int it still defaults to 0 and is
        /// written as a plain int at tag 8.
        /// </summary>
        public int eEggType { get; set; }

        /// <summary>
        /// Nested record written as a struct under tag 9. Its own tags 0 and 1 sit inside that
        /// field.
        /// </summary>
        public MessageEggCounterVdata tData { get; set; }

        /// <summary>
        /// Writes tags 0 to 9 in order. Only sContent, the sole string, passes the extra true
        /// argument.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sContent, 0, true);
            _os.Write(iCount, 1);
            _os.Write(iRate, 2);
            _os.Write(iShow, 3);
            _os.Write(iPShow, 4);
            _os.Write(iCounterId, 5);
            _os.Write(vCounterWord, 6);
            _os.Write(iLeftExpiryTime, 7);
            _os.Write(eEggType, 8);
            _os.Write(tData, 9);
        }

        /// <summary>
        /// Reads tags 0 to 9. Only the string list and the nested struct need casts; the ints use
        /// their typed overloads directly.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sContent = _is.Read(sContent, 0, false);
            iCount = _is.Read(iCount, 1, false);
            iRate = _is.Read(iRate, 2, false);
            iShow = _is.Read(iShow, 3, false);
            iPShow = _is.Read(iPShow, 4, false);
            iCounterId = _is.Read(iCounterId, 5, false);
            vCounterWord = (List<string>)_is.Read(vCounterWord, 6, false);
            iLeftExpiryTime = _is.Read(iLeftExpiryTime, 7, false);
            eEggType = _is.Read(eEggType, 8, false);
            tData = (MessageEggCounterVdata)_is.Read(tData, 9, false);
        }

        /// <summary>
        /// Displays each field in tag order, with tData shown as a nested block.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sContent, "sContent");
            _ds.Display(iCount, "iCount");
            _ds.Display(iRate, "iRate");
            _ds.Display(iShow, "iShow");
            _ds.Display(iPShow, "iPShow");
            _ds.Display(iCounterId, "iCounterId");
            _ds.Display(vCounterWord, "vCounterWord");
            _ds.Display(iLeftExpiryTime, "iLeftExpiryTime");
            _ds.Display(eEggType, "eEggType");
            _ds.Display(tData, "tData");
        }
    }
    /// <summary>
    /// Jce structure class.
    /// </summary>
    public sealed class MessageEasterEgg: JceStruct
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MessageEasterEgg()
        {
        }

        /// <summary>
        /// Two ints followed by four strings on tags 0 to 5.
        /// </summary>
        private int _iId = 0;
        public int iId 
        {
            get { return _iId; }
            set
            {
                _iId = value;
            }
        }

        private int _iType = 0;
        public int iType 
        {
            get { return _iType; }
            set
            {
                _iType = value;
            }
        }

        private string _sName = "";
        public string sName 
        {
            get { return _sName; }
            set
            {
                _sName = value;
            }
        }

        private string _sEffect = "";
        public string sEffect 
        {
            get { return _sEffect; }
            set
            {
                _sEffect = value;
            }
        }

        private string _sAction = "";
        public string sAction 
        {
            get { return _sAction; }
            set
            {
                _sAction = value;
            }
        }

        private string _sEffectMD5 = "";
        public string sEffectMD5 
        {
            get { return _sEffectMD5; }
            set
            {
                _sEffectMD5 = value;
            }
        }

        /// <summary>
        /// The ints go to tags 0 and 1, and the four strings to tags 2 to 5, each string with the
        /// extra true argument.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iId, 0);
            _os.Write(iType, 1);
            _os.Write(sName, 2, true);
            _os.Write(sEffect, 3, true);
            _os.Write(sAction, 4, true);
            _os.Write(sEffectMD5, 5, true);
        }

        /// <summary>
        /// Every string starts as empty, so an absent tag leaves an empty string rather than null.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iId = _is.Read(iId, 0, false);
            iType = _is.Read(iType, 1, false);
            sName = _is.Read(sName, 2, false);
            sEffect = _is.Read(sEffect, 3, false);
            sAction = _is.Read(sAction, 4, false);
            sEffectMD5 = _is.Read(sEffectMD5, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iId, "iId");
            _ds.Display(iType, "iType");
            _ds.Display(sName, "sName");
            _ds.Display(sEffect, "sEffect");
            _ds.Display(sAction, "sAction");
            _ds.Display(sEffectMD5, "sEffectMD5");
        }
    }
    /// <summary>
    /// Jce structure class.
    /// </summary>
    public sealed class MessageEasterEggEffect: JceStruct
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MessageEasterEggEffect()
        {
        }

        /// <summary>
        /// Eleven fields on tags 0 to 10. This is the element type of
        /// MessageEasterEggNotice.vEffect.
        /// </summary>
        private string _sAction = "";
        public string sAction 
        {
            get { return _sAction; }
            set
            {
                _sAction = value;
            }
        }

        private string _sUAFilter = "";
        public string sUAFilter 
        {
            get { return _sUAFilter; }
            set
            {
                _sUAFilter = value;
            }
        }

        /// <summary>
        /// The wait, style, close-time and type fields are raw ints with no range check. Nothing in
        /// this class interprets their units or values.
        /// </summary>
        private int _iPopupWaitTime = 0;
        public int iPopupWaitTime 
        {
            get { return _iPopupWaitTime; }
            set
            {
                _iPopupWaitTime = value;
            }
        }

        private int _iPopupStyle = 0;
        public int iPopupStyle 
        {
            get { return _iPopupStyle; }
            set
            {
                _iPopupStyle = value;
            }
        }

        private string _sPopupIcon = "";
        public string sPopupIcon 
        {
            get { return _sPopupIcon; }
            set
            {
                _sPopupIcon = value;
            }
        }

        private string _sPopupImage = "";
        public string sPopupImage 
        {
            get { return _sPopupImage; }
            set
            {
                _sPopupImage = value;
            }
        }

        private string _sPopupTitle = "";
        public string sPopupTitle 
        {
            get { return _sPopupTitle; }
            set
            {
                _sPopupTitle = value;
            }
        }

        private string _sPopupContent = "";
        public string sPopupContent 
        {
            get { return _sPopupContent; }
            set
            {
                _sPopupContent = value;
            }
        }

        private string _sPopupButton = "";
        public string sPopupButton 
        {
            get { return _sPopupButton; }
            set
            {
                _sPopupButton = value;
            }
        }

        private int _iPopupCloseTime = 0;
        public int iPopupCloseTime 
        {
            get { return _iPopupCloseTime; }
            set
            {
                _iPopupCloseTime = value;
            }
        }

        private int _iEggType = 0;
        public int iEggType 
        {
            get { return _iEggType; }
            set
            {
                _iEggType = value;
            }
        }

        /// <summary>
        /// Writes tags 0 to 10 in order. The seven string fields carry the extra true argument and
        /// the four ints do not.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sAction, 0, true);
            _os.Write(sUAFilter, 1, true);
            _os.Write(iPopupWaitTime, 2);
            _os.Write(iPopupStyle, 3);
            _os.Write(sPopupIcon, 4, true);
            _os.Write(sPopupImage, 5, true);
            _os.Write(sPopupTitle, 6, true);
            _os.Write(sPopupContent, 7, true);
            _os.Write(sPopupButton, 8, true);
            _os.Write(iPopupCloseTime, 9);
            _os.Write(iEggType, 10);
        }

        /// <summary>
        /// Reads the same eleven tags. An absent tag keeps its current value, which is an empty
        /// string or 0 on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sAction = _is.Read(sAction, 0, false);
            sUAFilter = _is.Read(sUAFilter, 1, false);
            iPopupWaitTime = _is.Read(iPopupWaitTime, 2, false);
            iPopupStyle = _is.Read(iPopupStyle, 3, false);
            sPopupIcon = _is.Read(sPopupIcon, 4, false);
            sPopupImage = _is.Read(sPopupImage, 5, false);
            sPopupTitle = _is.Read(sPopupTitle, 6, false);
            sPopupContent = _is.Read(sPopupContent, 7, false);
            sPopupButton = _is.Read(sPopupButton, 8, false);
            iPopupCloseTime = _is.Read(iPopupCloseTime, 9, false);
            iEggType = _is.Read(iEggType, 10, false);
        }

        /// <summary>
        /// Displays the eleven fields in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sAction, "sAction");
            _ds.Display(sUAFilter, "sUAFilter");
            _ds.Display(iPopupWaitTime, "iPopupWaitTime");
            _ds.Display(iPopupStyle, "iPopupStyle");
            _ds.Display(sPopupIcon, "sPopupIcon");
            _ds.Display(sPopupImage, "sPopupImage");
            _ds.Display(sPopupTitle, "sPopupTitle");
            _ds.Display(sPopupContent, "sPopupContent");
            _ds.Display(sPopupButton, "sPopupButton");
            _ds.Display(iPopupCloseTime, "iPopupCloseTime");
            _ds.Display(iEggType, "iEggType");
        }
    }
    /// <summary>
    /// Jce structure class.
    /// </summary>
    public sealed class MessageEasterEggNotice: JceStruct
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MessageEasterEggNotice()
        {
        }

        /// <summary>
        /// Seven fields on tags 0 to 6, including a list of MessageEasterEggEffect at tag 2.
        /// </summary>
        private int _iId = 0;
        public int iId 
        {
            get { return _iId; }
            set
            {
                _iId = value;
            }
        }

        private long _lPid = 0L;
        public long lPid 
        {
            get { return _lPid; }
            set
            {
                _lPid = value;
            }
        }

        /// <summary>
        /// Each element is written as a nested struct, in list order. The list is null until
        /// assigned or read.
        /// </summary>
        public List<MessageEasterEggEffect> vEffect { get; set; }

        private int _iReport = 0;
        public int iReport 
        {
            get { return _iReport; }
            set
            {
                _iReport = value;
            }
        }

        private string _sReportData = "";
        public string sReportData 
        {
            get { return _sReportData; }
            set
            {
                _sReportData = value;
            }
        }

        private string _sReportValue = "";
        public string sReportValue 
        {
            get { return _sReportValue; }
            set
            {
                _sReportValue = value;
            }
        }

        private string _sPopupkey = "";
        public string sPopupkey 
        {
            get { return _sPopupkey; }
            set
            {
                _sPopupkey = value;
            }
        }

        /// <summary>
        /// Writes tags 0 to 6 in order. Writing vEffect runs MessageEasterEggEffect.WriteTo once
        /// per element.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iId, 0);
            _os.Write(lPid, 1);
            _os.Write(vEffect, 2);
            _os.Write(iReport, 3);
            _os.Write(sReportData, 4, true);
            _os.Write(sReportValue, 5, true);
            _os.Write(sPopupkey, 6, true);
        }

        /// <summary>
        /// Reads tags 0 to 6. The effect list is rebuilt from tag 2 and cast to its generic type.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iId = _is.Read(iId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            vEffect = (List<MessageEasterEggEffect>)_is.Read(vEffect, 2, false);
            iReport = _is.Read(iReport, 3, false);
            sReportData = _is.Read(sReportData, 4, false);
            sReportValue = _is.Read(sReportValue, 5, false);
            sPopupkey = _is.Read(sPopupkey, 6, false);
        }

        /// <summary>
        /// Displays the effect list as nested entries among the other fields.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iId, "iId");
            _ds.Display(lPid, "lPid");
            _ds.Display(vEffect, "vEffect");
            _ds.Display(iReport, "iReport");
            _ds.Display(sReportData, "sReportData");
            _ds.Display(sReportValue, "sReportValue");
            _ds.Display(sPopupkey, "sPopupkey");
        }
    }
    /// <summary>
    /// Jce structure class.
    /// </summary>
    public sealed class MessageEasterEggToastNotice: JceStruct
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MessageEasterEggToastNotice()
        {
        }

        /// <summary>
        /// Two fields: lPid on tag 0 and a list of MessageEasterEggToastText on tag 1.
        /// </summary>
        private long _lPid = 0L;
        public long lPid 
        {
            get { return _lPid; }
            set
            {
                _lPid = value;
            }
        }

        /// <summary>
        /// Text records keep their order on the wire. The list is null until assigned or read.
        /// </summary>
        public List<MessageEasterEggToastText> vMessage { get; set; }

        /// <summary>
        /// Writes lPid, then the text list. Each element goes out through
        /// MessageEasterEggToastText.WriteTo.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(vMessage, 1);
        }

        /// <summary>
        /// Reads tag 0, then tag 1. The list result is cast to its generic element type.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            vMessage = (List<MessageEasterEggToastText>)_is.Read(vMessage, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(vMessage, "vMessage");
        }
    }
    /// <summary>
    /// Jce structure class.
    /// </summary>
    public sealed class MessageEasterEggToastText: JceStruct
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MessageEasterEggToastText()
        {
        }

        /// <summary>
        /// Two strings on tags 0 and 1. This is the element type of
        /// MessageEasterEggToastNotice.vMessage.
        /// </summary>
        private string _sText = "";
        public string sText 
        {
            get { return _sText; }
            set
            {
                _sText = value;
            }
        }

        private string _sColor = "";
        public string sColor 
        {
            get { return _sColor; }
            set
            {
                _sColor = value;
            }
        }

        /// <summary>
        /// Both strings pass the extra true argument, like every other string write in this
        /// namespace.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sText, 0, true);
            _os.Write(sColor, 1, true);
        }

        /// <summary>
        /// Each string falls back to its current value, an empty string on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sText = _is.Read(sText, 0, false);
            sColor = _is.Read(sColor, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sText, "sText");
            _ds.Display(sColor, "sColor");
        }
    }
    /// <summary>
    /// Jce structure class.
    /// </summary>
    public sealed class MessageEggCounterVdata: JceStruct
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MessageEggCounterVdata()
        {
        }

        /// <summary>
        /// An int on tag 0 and a raw byte list on tag 1. MessageCounterDecorationInfo nests this
        /// record at its tag 9.
        /// </summary>
        private int _iType = 0;
        public int iType 
        {
            get { return _iType; }
            set
            {
                _iType = value;
            }
        }

        /// <summary>
        /// Opaque bytes that this class does not parse. The list is null until set.
        /// </summary>
        public List<byte> vData { get; set; }

        /// <summary>
        /// Writes iType under tag 0, then the byte list under tag 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iType, 0);
            _os.Write(vData, 1);
        }

        /// <summary>
        /// Reads the same two tags. The byte list is cast back to List&lt;byte&gt;.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iType = _is.Read(iType, 0, false);
            vData = (List<byte>)_is.Read(vData, 1, false);
        }

        /// <summary>
        /// Displays both fields with their labels at the given indentation level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iType, "iType");
            _ds.Display(vData, "vData");
        }
    }
}
