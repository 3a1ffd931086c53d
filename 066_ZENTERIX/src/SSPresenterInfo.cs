/*
 * Holds one presenter record and converts it to and from the Jce tagged binary format by deriving
 * from JceStruct. WriteTo emits every field under a fixed tag from 0 to 27 in ascending order.
 * ReadFrom reads the same tags back through the property setters. Display prints each field by
 * name for debugging. The tag numbers are the wire contract: each field's tag in WriteTo must
 * match its tag in ReadFrom and on the other side of the exchange, so renumbering or reusing a tag
 * changes how existing data decodes.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// Plain data holder with no validation. Any value a setter receives is stored as-is and later
    /// written or displayed unchanged.
    /// </summary>
    public sealed class SSPresenterInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Numeric backing fields start at zero and string ones at an empty string. A new instance
        /// therefore writes zeros and empty strings for anything never set.
        /// </summary>
        private long _lPresenterId;
        private string _sNickName = "";
        private long _lSubscribe;
        private bool _bLive;
        private long _lTid;
        private long _lSTid;
        private long _lSid;
        private string _sSidName = "";
        /// <summary>
        /// tTag is the only auto-property and the only nested struct. It has no initializer, so it
        /// stays null until it is assigned or filled by ReadFrom from tag 8.
        /// </summary>
        public MSProfileTag tTag { get; set; }
        private string _sAvatarUrl = "";
        private string _sLiveIntro = "";
        private int _iGameId;
        private string _sGameName = "";
        private long _lAttendeeCount;
        private string _sSimpleNick = "";
        private int _iSourceType;
        private int _iScreenType;
        private long _lImid;
        private string _sPrivateHost = "";
        private int _iSortIdx;
        private long _lLiveCompatibleFlag;
        private int _iAid;
        private int _iRecLiveTime;
        private string _sRecGameName = "";
        private int _iLevel;
        private string _sRecommendedText = "";
        private int _iRoomId;
        private int _iRoomIdWb;

        public long lPresenterId
        {
            get { return _lPresenterId; }
            set { _lPresenterId = value; }
        }
        public string sNickName
        {
            get { return _sNickName; }
            set { _sNickName = value; }
        }
        public long lSubscribe
        {
            get { return _lSubscribe; }
            set { _lSubscribe = value; }
        }
        public bool bLive
        {
            get { return _bLive; }
            set { _bLive = value; }
        }
        public long lTid
        {
            get { return _lTid; }
            set { _lTid = value; }
        }
        public long lSTid
        {
            get { return _lSTid; }
            set { _lSTid = value; }
        }
        public long lSid
        {
            get { return _lSid; }
            set { _lSid = value; }
        }
        public string sSidName
        {
            get { return _sSidName; }
            set { _sSidName = value; }
        }
        public string sAvatarUrl
        {
            get { return _sAvatarUrl; }
            set { _sAvatarUrl = value; }
        }
        public string sLiveIntro
        {
            get { return _sLiveIntro; }
            set { _sLiveIntro = value; }
        }
        public int iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }
        public string sGameName
        {
            get { return _sGameName; }
            set { _sGameName = value; }
        }
        public long lAttendeeCount
        {
            get { return _lAttendeeCount; }
            set { _lAttendeeCount = value; }
        }
        public string sSimpleNick
        {
            get { return _sSimpleNick; }
            set { _sSimpleNick = value; }
        }
        public int iSourceType
        {
            get { return _iSourceType; }
            set { _iSourceType = value; }
        }
        public int iScreenType
        {
            get { return _iScreenType; }
            set { _iScreenType = value; }
        }
        public long lImid
        {
            get { return _lImid; }
            set { _lImid = value; }
        }
        public string sPrivateHost
        {
            get { return _sPrivateHost; }
            set { _sPrivateHost = value; }
        }
        public int iSortIdx
        {
            get { return _iSortIdx; }
            set { _iSortIdx = value; }
        }
        public long lLiveCompatibleFlag
        {
            get { return _lLiveCompatibleFlag; }
            set { _lLiveCompatibleFlag = value; }
        }
        public int iAid
        {
            get { return _iAid; }
            set { _iAid = value; }
        }
        public int iRecLiveTime
        {
            get { return _iRecLiveTime; }
            set { _iRecLiveTime = value; }
        }
        public string sRecGameName
        {
            get { return _sRecGameName; }
            set { _sRecGameName = value; }
        }
        public int iLevel
        {
            get { return _iLevel; }
            set { _iLevel = value; }
        }
        public string sRecommendedText
        {
            get { return _sRecommendedText; }
            set { _sRecommendedText = value; }
        }
        public int iRoomId
        {
            get { return _iRoomId; }
            set { _iRoomId = value; }
        }
        public int iRoomIdWb
        {
            get { return _iRoomIdWb; }
            set { _iRoomIdWb = value; }
        }

        /// <summary>
        /// Writes the fields in tag order 0 through 27. If a field is added, it needs a new tag
        /// here and the identical tag in ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPresenterId, 0);
            // Every string write passes a third argument of false, while the numeric and bool
            // writes pass only value and tag. A new string field should follow the same form to
            // match its siblings.
            _os.Write(sNickName, 1, false);
            _os.Write(lSubscribe, 2);
            _os.Write(bLive, 3);
            _os.Write(lTid, 4);
            _os.Write(lSTid, 5);
            _os.Write(lSid, 6);
            _os.Write(sSidName, 7, false);
            // Tag 8 carries the nested MSProfileTag struct, which is encoded by its own WriteTo
            // inside this record.
            _os.Write(tTag, 8);
            _os.Write(sAvatarUrl, 9, false);
            _os.Write(sLiveIntro, 10, false);
            _os.Write(iGameId, 11);
            _os.Write(sGameName, 12, false);
            _os.Write(lAttendeeCount, 13);
            _os.Write(sSimpleNick, 14, false);
            _os.Write(iSourceType, 15);
            _os.Write(iScreenType, 16);
            _os.Write(lImid, 17);
            _os.Write(sPrivateHost, 18, false);
            _os.Write(iSortIdx, 19);
            _os.Write(lLiveCompatibleFlag, 20);
            _os.Write(iAid, 21);
            _os.Write(iRecLiveTime, 22);
            _os.Write(sRecGameName, 23, false);
            _os.Write(iLevel, 24);
            _os.Write(sRecommendedText, 25, false);
            _os.Write(iRoomId, 26);
            _os.Write(iRoomIdWb, 27);
        }

        /// <summary>
        /// Each Read gets the property's current value as its fallback and false as the required
        /// flag. A tag missing from the stream therefore does not fail the read, and the property
        /// keeps what it held. For example, data that stops after tag 20 leaves iAid through
        /// iRoomIdWb at 0 on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lPresenterId = _is.Read(lPresenterId, 0, false);
            sNickName = _is.Read(sNickName, 1, false);
            lSubscribe = _is.Read(lSubscribe, 2, false);
            bLive = _is.Read(bLive, 3, false);
            lTid = _is.Read(lTid, 4, false);
            lSTid = _is.Read(lSTid, 5, false);
            lSid = _is.Read(lSid, 6, false);
            sSidName = _is.Read(sSidName, 7, false);
            // The current tTag is passed as the template, and the object returned for tag 8
            // replaces it.
            tTag = _is.Read(tTag,8, false);
            sAvatarUrl = _is.Read(sAvatarUrl, 9, false);
            sLiveIntro = _is.Read(sLiveIntro, 10, false);
            iGameId = _is.Read(iGameId, 11, false);
            sGameName = _is.Read(sGameName, 12, false);
            lAttendeeCount = _is.Read(lAttendeeCount, 13, false);
            sSimpleNick = _is.Read(sSimpleNick, 14, false);
            iSourceType = _is.Read(iSourceType, 15, false);
            iScreenType = _is.Read(iScreenType, 16, false);
            lImid = _is.Read(lImid, 17, false);
            sPrivateHost = _is.Read(sPrivateHost, 18, false);
            iSortIdx = _is.Read(iSortIdx, 19, false);
            lLiveCompatibleFlag = _is.Read(lLiveCompatibleFlag, 20, false);

            // Tags 21 to 27 are read with the same optional flag. A shorter stream leaves these
            // fields unchanged instead of failing.
            iAid = _is.Read(iAid, 21, false);
            iRecLiveTime = _is.Read(iRecLiveTime, 22, false);
            sRecGameName = _is.Read(sRecGameName, 23, false);
            iLevel = _is.Read(iLevel, 24, false);
            sRecommendedText = _is.Read(sRecommendedText, 25, false);
            iRoomId = _is.Read(iRoomId, 26, false);
            iRoomIdWb = _is.Read(iRoomIdWb, 27, false);
        }

        /// <summary>
        /// Builds a readable dump of all fields in tag order into the given StringBuilder. _level
        /// sets the nesting depth passed to JceDisplayer.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            // The labels below are literal strings. Renaming a property does not change its
            // printed name unless the label is edited too.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPresenterId, "lPresenterId");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(lSubscribe, "lSubscribe");
            _ds.Display(bLive, "bLive");
            _ds.Display(lTid, "lTid");
            _ds.Display(lSTid, "lSTid");
            _ds.Display(lSid, "lSid");
            _ds.Display(sSidName, "sSidName");
            _ds.Display(tTag, "tTag");
            _ds.Display(sAvatarUrl, "sAvatarUrl");
            _ds.Display(sLiveIntro, "sLiveIntro");
            _ds.Display(iGameId, "iGameId");
            _ds.Display(sGameName, "sGameName");
            _ds.Display(lAttendeeCount, "lAttendeeCount");
            _ds.Display(sSimpleNick, "sSimpleNick");
            _ds.Display(iSourceType, "iSourceType");
            _ds.Display(iScreenType, "iScreenType");
            _ds.Display(lImid, "lImid");
            _ds.Display(sPrivateHost, "sPrivateHost");
            _ds.Display(iSortIdx, "iSortIdx");
            _ds.Display(lLiveCompatibleFlag, "lLiveCompatibleFlag");
            _ds.Display(iAid, "iAid");
            _ds.Display(iRecLiveTime, "iRecLiveTime");
            _ds.Display(sRecGameName, "sRecGameName");
            _ds.Display(iLevel, "iLevel");
            _ds.Display(sRecommendedText, "sRecommendedText");
            _ds.Display(iRoomId, "iRoomId");
            _ds.Display(iRoomIdWb, "iRoomIdWb");
        }
    }
}
