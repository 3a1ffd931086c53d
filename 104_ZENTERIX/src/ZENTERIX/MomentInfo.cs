/*
 * Holds one moment record as a JCE struct: two 64-bit ids, author name and icon strings, text,
 * several counters and status codes, a nested VideoInfo and four string lists. WriteTo sends the
 * properties under tags 0 to 31 with gaps at 10, 23, 26, 29 and 30, ReadFrom reads the same tags
 * back in the same order, and Display prints them by name. The tag numbers are the contract with
 * whatever peer produces or consumes the stream, so they must not be renumbered when properties
 * are added or removed. MomentInfo objects are the elements of MCard.vMomentCard and travel inside
 * that struct at its tag 2.
 */
using System;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{

    public sealed class MomentInfo : JceStruct
    {
        /// <summary>
        /// _lMomId and _lUid are the two 64-bit fields; they pass through the long overloads at
        /// tags 0 and 2, so their full long range is kept.
        /// </summary>
        private long _lMomId = 0L;
        private int _iType = 0;
        private long _lUid = 0L;
        private string _sNickName = "";
        private string _sIconUrl = "";
        private string _sTitle = "";
        private string _sContent = "";
        /// <summary>
        /// The counters start at zero and are copied as read; nothing here checks them for negative
        /// values or for range.
        /// </summary>
        private int _iFavorCount = 0;
        private int _iCommentCount = 0;
        private int _iShareCount = 0;
        /// <summary>
        /// iType, iStatus, iOpt, iHasDraw, iCardType, iUserOpt and iTopStatus are integer codes
        /// this class never interprets; it only copies them to and from the stream.
        /// </summary>
        private int _iCTime = 0;
        private int _iStatus = 0;
        private int _iOpt = 0;
        private int _iHasDraw = 0;
        private string _sHtmlDoc = "";
        private int _iBrowseCount = 0;
        private int _iCardType = 0;
        private int _iStepOnCount = 0;
        private int _iUserOpt = 0;
        private int _iTopStatus = 0;
        /// <summary>
        /// _sTraceId and _sServerContext are opaque strings to this class, written and read back
        /// unchanged at tags 28 and 31.
        /// </summary>
        private string _sTraceId = "";
        private string _sServerContext = "";

        public long lMomId
        {

            get
            {
                return _lMomId;
            }
            set
            {
                _lMomId = value;
            }
        }

        public int iType
        {

            get
            {
                return _iType;
            }
            set
            {
                _iType = value;
            }
        }

        public long lUid
        {

            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }

        public string sNickName
        {

            get
            {
                return _sNickName;
            }
            set
            {
                _sNickName = value;
            }
        }

        public string sIconUrl
        {

            get
            {
                return _sIconUrl;
            }
            set
            {
                _sIconUrl = value;
            }
        }

        public string sTitle
        {

            get
            {
                return _sTitle;
            }
            set
            {
                _sTitle = value;
            }
        }

        public string sContent
        {

            get
            {
                return _sContent;
            }
            set
            {
                _sContent = value;
            }
        }

        public int iFavorCount
        {

            get
            {
                return _iFavorCount;
            }
            set
            {
                _iFavorCount = value;
            }
        }

        public int iCommentCount
        {

            get
            {
                return _iCommentCount;
            }
            set
            {
                _iCommentCount = value;
            }
        }

        public int iShareCount
        {

            get
            {
                return _iShareCount;
            }
            set
            {
                _iShareCount = value;
            }
        }

        public int iCTime
        {

            get
            {
                return _iCTime;
            }
            set
            {
                _iCTime = value;
            }
        }

        public int iStatus
        {

            get
            {
                return _iStatus;
            }
            set
            {
                _iStatus = value;
            }
        }

        public int iOpt
        {

            get
            {
                return _iOpt;
            }
            set
            {
                _iOpt = value;
            }
        }

        /// <summary>
        /// tVideoInfo has no initialiser and stays null until set or read from tag 14.
        /// </summary>
        public VideoInfo tVideoInfo { get; set; }

        /// <summary>
        /// The four string lists, vKeyWord, vCoverUrl, vTags and vBelongPlate, are auto-properties
        /// without initialisers, so each is null on a new instance.
        /// </summary>
        public System.Collections.Generic.List<string> vKeyWord { get; set; }

        public int iHasDraw
        {

            get
            {
                return _iHasDraw;
            }
            set
            {
                _iHasDraw = value;
            }
        }

        public System.Collections.Generic.List<string> vCoverUrl { get; set; }

        public string sHtmlDoc
        {

            get
            {
                return _sHtmlDoc;
            }
            set
            {
                _sHtmlDoc = value;
            }
        }

        public System.Collections.Generic.List<string> vTags { get; set; }

        public System.Collections.Generic.List<string> vBelongPlate { get; set; }

        public int iBrowseCount
        {

            get
            {
                return _iBrowseCount;
            }
            set
            {
                _iBrowseCount = value;
            }
        }

        /// <summary>
        /// iCardType has the same name as MCard.iCardType but is a separate value, carried at tag
        /// 22 of this struct.
        /// </summary>
        public int iCardType
        {

            get
            {
                return _iCardType;
            }
            set
            {
                _iCardType = value;
            }
        }

        public int iStepOnCount
        {

            get
            {
                return _iStepOnCount;
            }
            set
            {
                _iStepOnCount = value;
            }
        }

        public int iUserOpt
        {

            get
            {
                return _iUserOpt;
            }
            set
            {
                _iUserOpt = value;
            }
        }

        public int iTopStatus
        {

            get
            {
                return _iTopStatus;
            }
            set
            {
                _iTopStatus = value;
            }
        }

        public string sTraceId
        {

            get
            {
                return _sTraceId;
            }
            set
            {
                _sTraceId = value;
            }
        }

        public string sServerContext
        {

            get
            {
                return _sServerContext;
            }
            set
            {
                _sServerContext = value;
            }
        }

        /// <summary>
        /// Writes properties in ascending tag order; tag 10 is skipped between iShareCount and
        /// iCTime, 23 between iCardType and iStepOnCount, 26 before iTopStatus, and 29 and 30
        /// before sServerContext. A new property must use the tag the peer expects for it, and it
        /// needs the matching line in ReadFrom and Display.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lMomId, 0);
            _os.Write(this.iType, 1);
            _os.Write(this.lUid, 2);
            _os.Write(this.sNickName, 3, true);
            _os.Write(this.sIconUrl, 4, true);
            _os.Write(this.sTitle, 5, true);
            _os.Write(this.sContent, 6, true);
            _os.Write(this.iFavorCount, 7);
            _os.Write(this.iCommentCount, 8);
            _os.Write(this.iShareCount, 9);
            // iCTime is written at tag 11, not 10, even though it follows iShareCount at tag 9.
            _os.Write(this.iCTime, 11);
            _os.Write(this.iStatus, 12);
            _os.Write(this.iOpt, 13);
            // The nested VideoInfo is cast to JceStruct so the struct overload writes it at tag
            // 14.
            _os.Write((JceStruct)this.tVideoInfo, 14);
            // Lists are cast to object to reach the general Write overload, which handles the
            // collection at its tag; the same cast is used for tags 17, 19 and 20.
            _os.Write((object)this.vKeyWord, 15);
            _os.Write(this.iHasDraw, 16);
            _os.Write((object)this.vCoverUrl, 17);
            _os.Write(this.sHtmlDoc, 18, true);
            _os.Write((object)this.vTags, 19);
            _os.Write((object)this.vBelongPlate, 20);
            _os.Write(this.iBrowseCount, 21);
            _os.Write(this.iCardType, 22);
            _os.Write(this.iStepOnCount, 24);
            _os.Write(this.iUserOpt, 25);
            _os.Write(this.iTopStatus, 27);
            _os.Write(this.sTraceId, 28, true);
            _os.Write(this.sServerContext, 31, true);
        }

        /// <summary>
        /// Reads the same tags in the same order, none required; each call gets the current value,
        /// so a missing tag leaves that property as it was, and a reused instance keeps its old
        /// values for any tag the new stream omits.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lMomId = _is.Read(this.lMomId, 0, false);
            this.iType = _is.Read(this.iType, 1, false);
            this.lUid = _is.Read(this.lUid, 2, false);
            this.sNickName = _is.Read(this.sNickName, 3, false);
            this.sIconUrl = _is.Read(this.sIconUrl, 4, false);
            this.sTitle = _is.Read(this.sTitle, 5, false);
            this.sContent = _is.Read(this.sContent, 6, false);
            this.iFavorCount = _is.Read(this.iFavorCount, 7, false);
            this.iCommentCount = _is.Read(this.iCommentCount, 8, false);
            this.iShareCount = _is.Read(this.iShareCount, 9, false);
            // Tag 11 must match the tag used in WriteTo; reading iCTime at 10 would leave it at
            // its default and miss the written value.
            this.iCTime = _is.Read(this.iCTime, 11, false);
            this.iStatus = _is.Read(this.iStatus, 12, false);
            this.iOpt = _is.Read(this.iOpt, 13, false);
            // On a fresh instance null goes in for tVideoInfo, so without tag 14 in the stream the
            // property stays null.
            this.tVideoInfo = (VideoInfo)_is.Read<VideoInfo>(this.tVideoInfo, 14, false);
            // Each list read passes the current list, null on a new instance, as the fallback for
            // an absent tag.
            this.vKeyWord = (System.Collections.Generic.List<System.String>)_is.Read<System.Collections.Generic.List<System.String>>(this.vKeyWord, 15, false);
            this.iHasDraw = _is.Read(this.iHasDraw, 16, false);
            this.vCoverUrl = (System.Collections.Generic.List<System.String>)_is.Read<System.Collections.Generic.List<System.String>>(this.vCoverUrl, 17, false);
            this.sHtmlDoc = _is.Read(this.sHtmlDoc, 18, false);
            this.vTags = (System.Collections.Generic.List<System.String>)_is.Read<System.Collections.Generic.List<System.String>>(this.vTags, 19, false);
            this.vBelongPlate = (System.Collections.Generic.List<System.String>)_is.Read<System.Collections.Generic.List<System.String>>(this.vBelongPlate, 20, false);
            this.iBrowseCount = _is.Read(this.iBrowseCount, 21, false);
            this.iCardType = _is.Read(this.iCardType, 22, false);
            // iStepOnCount comes from tag 24, with 23 unread, and iTopStatus below from 27, with
            // 26 unread, mirroring WriteTo exactly.
            this.iStepOnCount = _is.Read(this.iStepOnCount, 24, false);
            this.iUserOpt = _is.Read(this.iUserOpt, 25, false);
            this.iTopStatus = _is.Read(this.iTopStatus, 27, false);
            this.sTraceId = _is.Read(this.sTraceId, 28, false);
            // sServerContext is the last read at tag 31; tags 29 and 30 are neither read nor
            // written by this class.
            this.sServerContext = _is.Read(this.sServerContext, 31, false);
        }

        /// <summary>
        /// Prints the properties by name in the same tag order as WriteTo; the nested VideoInfo and
        /// the string lists go through the generic Display overloads.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.lMomId, "lMomId");
            _jd.Display(this.iType, "iType");
            _jd.Display(this.lUid, "lUid");
            _jd.Display(this.sNickName, "sNickName");
            _jd.Display(this.sIconUrl, "sIconUrl");
            _jd.Display(this.sTitle, "sTitle");
            _jd.Display(this.sContent, "sContent");
            _jd.Display(this.iFavorCount, "iFavorCount");
            _jd.Display(this.iCommentCount, "iCommentCount");
            _jd.Display(this.iShareCount, "iShareCount");
            _jd.Display(this.iCTime, "iCTime");
            _jd.Display(this.iStatus, "iStatus");
            _jd.Display(this.iOpt, "iOpt");
            _jd.Display<VideoInfo>(this.tVideoInfo, "tVideoInfo");
            _jd.Display<System.String>(this.vKeyWord, "vKeyWord");
            _jd.Display(this.iHasDraw, "iHasDraw");
            _jd.Display<System.String>(this.vCoverUrl, "vCoverUrl");
            _jd.Display(this.sHtmlDoc, "sHtmlDoc");
            _jd.Display<System.String>(this.vTags, "vTags");
            _jd.Display<System.String>(this.vBelongPlate, "vBelongPlate");
            _jd.Display(this.iBrowseCount, "iBrowseCount");
            _jd.Display(this.iCardType, "iCardType");
            _jd.Display(this.iStepOnCount, "iStepOnCount");
            _jd.Display(this.iUserOpt, "iUserOpt");
            _jd.Display(this.iTopStatus, "iTopStatus");
            _jd.Display(this.sTraceId, "sTraceId");
            _jd.Display(this.sServerContext, "sServerContext");
        }

        /// <summary>
        /// Defaults come from the field initialisers: zero for the numbers and empty strings for
        /// text, while the four lists and tVideoInfo stay null.
        /// </summary>
        public MomentInfo()
        {
        }
    }
}
