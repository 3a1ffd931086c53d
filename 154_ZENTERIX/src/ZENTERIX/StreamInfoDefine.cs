/*
 * Defines Jce structures for describing live video streams, plus a small constants class.
 * ClassifiedStreamInfoPack groups a list of LimitedStreamInfo entries with a CDN list and three
 * per-client-type string-to-int maps. GetLivingStreamInfoReq and GetLivingStreamInfoRsp form a
 * request and reply pair, and the reply embeds a LivingStreamInfoNotice. Every JceStruct here
 * writes its fields by numbered tags in WriteTo, reads them back by the same tags in ReadFrom, and
 * prints them via JceDisplayer in Display. Changing a tag number or type therefore changes the
 * wire format for any peer.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    //分类视频流数据
    public sealed class ClassifiedStreamInfoPack : JceStruct
    {
        /// <summary>
        /// Scalars and strings are backed by fields initialised to 0, 0L or an empty string. Lists
        /// and dictionaries are auto-properties that start null until assigned or read from a
        /// stream.
        /// </summary>
        private int _iLiveScenarioType = 0;
        private long _lLiveId = 0L;
        private string _sLinkGroupId = "";

        public int iLiveScenarioType
        {
            get { return _iLiveScenarioType; }

            set { _iLiveScenarioType = value; }
        }

        /// <summary>
        /// Each element is a full LimitedStreamInfo struct, so the list's encoded size grows with
        /// that struct's 25 tagged fields per entry.
        /// </summary>
        public List<LimitedStreamInfo> vStreamInfo
        {
            get;
            set;
        }

        public List<string> vCdnList
        {
            get;
            set;
        }

        public long lLiveId
        {
            get { return _lLiveId; }

            set { _lLiveId = value; }
        }

        public string sLinkGroupId
        {
            get { return _sLinkGroupId; }

            set { _sLinkGroupId = value; }
        }

        /// <summary>
        /// The three maps sit at tags 5 (Web), 6 (PC) and 7 (Mobile). LimitedStreamInfo orders its
        /// per-client rates differently, PC at 16, Web at 17 and Mobile at 18, so the two layouts
        /// must not be matched by position.
        /// </summary>
        public Dictionary<string, int> mStreamRatioWeb
        {
            get;
            set;
        }

        public Dictionary<string, int> mStreamRatioPC
        {
            get;
            set;
        }

        public Dictionary<string, int> mStreamRatioMobile
        {
            get;
            set;
        }

        /// <summary>
        /// Fields are written at tags 0 to 7 in ascending order. lLiveId at tag 3 sits between the
        /// two lists and the dictionaries, so adding a field means taking tag 8 rather than
        /// inserting.
        /// </summary>
        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(iLiveScenarioType, 0);
            _os.Write(vStreamInfo, 1);
            _os.Write(vCdnList, 2);
            _os.Write(lLiveId, 3);
            _os.Write(sLinkGroupId, 4);
            _os.Write(mStreamRatioWeb, 5);
            _os.Write(mStreamRatioPC, 6);
            _os.Write(mStreamRatioMobile, 7);
        }

        /// <summary>
        /// Each Read receives the property's current value as the type to decode and as the
        /// fallback when that tag is absent, since the required flag is false throughout. The casts
        /// must match the written types: a dictionary read back as a different key or value type
        /// would fail the cast.
        /// </summary>
        override public void ReadFrom(JceInputStream _is)
        {
            iLiveScenarioType = (int)_is.Read(iLiveScenarioType, 0, false);
            vStreamInfo = (List<LimitedStreamInfo>)_is.Read(vStreamInfo, 1, false);
            vCdnList = (List<string>)_is.Read(vCdnList, 2, false);
            lLiveId = (long)_is.Read(lLiveId, 3, false);
            sLinkGroupId = (string)_is.Read(sLinkGroupId, 4, false);
            mStreamRatioWeb = (Dictionary<string, int>)_is.Read(mStreamRatioWeb, 5, false);
            mStreamRatioPC = (Dictionary<string, int>)_is.Read(mStreamRatioPC, 6, false);
            mStreamRatioMobile = (Dictionary<string, int>)_is.Read(mStreamRatioMobile, 7, false);
        }

        /// <summary>
        /// Prints all eight fields in tag order at the given nesting level. Nested
        /// LimitedStreamInfo entries are displayed through the same JceDisplayer.
        /// </summary>
        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iLiveScenarioType, "iLiveScenarioType");
            _ds.Display(vStreamInfo, "vStreamInfo");
            _ds.Display(vCdnList, "vCdnList");
            _ds.Display(lLiveId, "lLiveId");
            _ds.Display(sLinkGroupId, "sLinkGroupId");
            _ds.Display(mStreamRatioWeb, "mStreamRatioWeb");
            _ds.Display(mStreamRatioPC, "mStreamRatioPC");
            _ds.Display(mStreamRatioMobile, "mStreamRatioMobile");
        }
    }

    /// <summary>
    /// Request keyed by a user id plus three 64-bit ids and a trace string. tId is a nested struct
    /// at tag 0, and the three longs follow at tags 1 to 3.
    /// </summary>
    public sealed class GetLivingStreamInfoReq : JceStruct
    {
        private long _lTopSid = 0L;
        private long _lSubSid = 0L;
        private long _lPresenterUid = 0L;
        private string _sTraceSource = "";

        /// <summary>
        /// Starts null like the other auto-properties. The caller sets it before WriteTo if tag 0
        /// is meant to carry a user.
        /// </summary>
        public UserId tId
        {
            get;
            set;
        }

        public long lTopSid
        {
            get { return _lTopSid; }

            set { _lTopSid = value; }
        }

        public long lSubSid
        {
            get { return _lSubSid; }

            set { _lSubSid = value; }
        }

        public long lPresenterUid
        {
            get { return _lPresenterUid; }

            set { _lPresenterUid = value; }
        }

        public string sTraceSource
        {
            get { return _sTraceSource; }

            set { _sTraceSource = value; }
        }

        /// <summary>
        /// The order of writes matches the tag numbers 0 to 4. ReadFrom uses the same numbers,
        /// which keeps a request written here readable by a peer built from the same definition.
        /// </summary>
        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lTopSid, 1);
            _os.Write(lSubSid, 2);
            _os.Write(lPresenterUid, 3);
            _os.Write(sTraceSource, 4);
        }

        override public void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lTopSid = (long)_is.Read(lTopSid, 1, false);
            lSubSid = (long)_is.Read(lSubSid, 2, false);
            lPresenterUid = (long)_is.Read(lPresenterUid, 3, false);
            sTraceSource = (string)_is.Read(sTraceSource, 4, false);
        }

        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lTopSid, "lTopSid");
            _ds.Display(lSubSid, "lSubSid");
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(sTraceSource, "sTraceSource");
        }
    }

    /// <summary>
    /// Reply carrying two int flags around an embedded notice struct. The flags sit at tags 0 and 2
    /// and tNotice at tag 1.
    /// </summary>
    public sealed class GetLivingStreamInfoRsp : JceStruct
    {
        /// <summary>
        /// Although named like booleans, these are ints and are written and read as ints. A peer
        /// sending a Jce bool at these tags would not match the int cast in ReadFrom.
        /// </summary>
        private int _bIsLiving = 0;
        private int _bIsSelfLiving = 0;

        public int bIsLiving
        {
            get { return _bIsLiving; }

            set { _bIsLiving = value; }
        }

        public LivingStreamInfoNotice tNotice
        {
            get;
            set;
        }

        public int bIsSelfLiving
        {
            get { return _bIsSelfLiving; }

            set { _bIsSelfLiving = value; }
        }

        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(bIsLiving, 0);
            _os.Write(tNotice, 1);
            _os.Write(bIsSelfLiving, 2);
        }

        /// <summary>
        /// tNotice is read at tag 1 between the two flags. If the notice is absent, the property
        /// keeps whatever value it held before the call, which is null on a new instance.
        /// </summary>
        override public void ReadFrom(JceInputStream _is)
        {
            bIsLiving = (int)_is.Read(bIsLiving, 0, false);
            tNotice = (LivingStreamInfoNotice)_is.Read(tNotice, 1, false);
            bIsSelfLiving = (int)_is.Read(bIsSelfLiving, 2, false);
        }

        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(bIsLiving, "bIsLiving");
            _ds.Display(tNotice, "tNotice");
            _ds.Display(bIsSelfLiving, "bIsSelfLiving");
        }
    }

    /// <summary>
    /// Not a JceStruct and never serialized. It only holds compile-time constants visible within
    /// this assembly.
    /// </summary>
    internal class Const
    {
        #region Redis
        /// <summary>
        /// Three distinct negative codes, -100, -101 and -102, so a caller can tell a failed
        /// connection, a failed command and a missing record apart by value.
        /// </summary>
        public const int REDIS_CONNECT_FAIL = -100;
        public const int REDIS_COMMAND_FAIL = -101;
        public const int REDIS_RECORD_NOT_EXIST = -102;
        #endregion

        public const string UTSMD5KEY = "<UTS_MD5_KEY>";
    }

    //不限制CDN优先级的视频流地址
    public sealed class LimitedStreamInfo : JceStruct
    {
        /// <summary>
        /// Twenty-four backing fields initialised to zero or an empty string. Together with
        /// vFlvIPList they make up the 25 tagged fields, numbered 0 to 24 without gaps.
        /// </summary>
        private int _iVerMin = 0;
        private int _iVerMax = 0;
        private string _sCdnType = "";
        private int _iIsMaster = 0;
        private long _lChannelId = 0L;
        private long _lSubChannelId = 0L;
        private long _lPresenterUid = 0L;
        private string _sStreamName = "";
        private string _sFlvUrl = "";
        private string _sFlvUrlSuffix = "";
        private string _sFlvAntiCode = "";
        private string _sHlsUrl = "";
        private string _sHlsUrlSuffix = "";
        private string _sHlsAntiCode = "";
        private int _iLineIndex = 0;
        private int _iIsMultiStream = 0;
        private int _iPCPriorityRate = 0;
        private int _iWebPriorityRate = 0;
        private int _iMobilePriorityRate = 0;
        private int _iIsP2PSupport = 0;
        private string _sP2pUrl = "";
        private string _sP2pUrlSuffix = "";
        private string _sP2pAntiCode = "";
        private long _lFreeFlag = 0L;

        public int iVerMin
        {
            get { return _iVerMin; }

            set { _iVerMin = value; }
        }

        public int iVerMax
        {
            get { return _iVerMax; }

            set { _iVerMax = value; }
        }

        public string sCdnType
        {
            get { return _sCdnType; }

            set { _sCdnType = value; }
        }

        public int iIsMaster
        {
            get { return _iIsMaster; }

            set { _iIsMaster = value; }
        }

        public long lChannelId
        {
            get { return _lChannelId; }

            set { _lChannelId = value; }
        }

        public long lSubChannelId
        {
            get { return _lSubChannelId; }

            set { _lSubChannelId = value; }
        }

        public long lPresenterUid
        {
            get { return _lPresenterUid; }

            set { _lPresenterUid = value; }
        }

        public string sStreamName
        {
            get { return _sStreamName; }

            set { _sStreamName = value; }
        }

        public string sFlvUrl
        {
            get { return _sFlvUrl; }

            set { _sFlvUrl = value; }
        }

        public string sFlvUrlSuffix
        {
            get { return _sFlvUrlSuffix; }

            set { _sFlvUrlSuffix = value; }
        }

        public string sFlvAntiCode
        {
            get { return _sFlvAntiCode; }

            set { _sFlvAntiCode = value; }
        }

        public string sHlsUrl
        {
            get { return _sHlsUrl; }

            set { _sHlsUrl = value; }
        }

        public string sHlsUrlSuffix
        {
            get { return _sHlsUrlSuffix; }

            set { _sHlsUrlSuffix = value; }
        }

        public string sHlsAntiCode
        {
            get { return _sHlsAntiCode; }

            set { _sHlsAntiCode = value; }
        }

        public int iLineIndex
        {
            get { return _iLineIndex; }

            set { _iLineIndex = value; }
        }

        public int iIsMultiStream
        {
            get { return _iIsMultiStream; }

            set { _iIsMultiStream = value; }
        }

        public int iPCPriorityRate
        {
            get { return _iPCPriorityRate; }

            set { _iPCPriorityRate = value; }
        }

        public int iWebPriorityRate
        {
            get { return _iWebPriorityRate; }

            set { _iWebPriorityRate = value; }
        }

        public int iMobilePriorityRate
        {
            get { return _iMobilePriorityRate; }

            set { _iMobilePriorityRate = value; }
        }

        /// <summary>
        /// The only list here and the only auto-property in this struct, so it alone starts null.
        /// It is written at tag 19, between iMobilePriorityRate and iIsP2PSupport.
        /// </summary>
        public List<string> vFlvIPList
        {
            get;
            set;
        }

        public int iIsP2PSupport
        {
            get { return _iIsP2PSupport; }

            set { _iIsP2PSupport = value; }
        }

        public string sP2pUrl
        {
            get { return _sP2pUrl; }

            set { _sP2pUrl = value; }
        }

        public string sP2pUrlSuffix
        {
            get { return _sP2pUrlSuffix; }

            set { _sP2pUrlSuffix = value; }
        }

        public string sP2pAntiCode
        {
            get { return _sP2pAntiCode; }

            set { _sP2pAntiCode = value; }
        }

        public long lFreeFlag
        {
            get { return _lFreeFlag; }

            set { _lFreeFlag = value; }
        }

        /// <summary>
        /// Tags run 0 to 24 in declaration order. The Flv, Hls and P2p groups each write a url, a
        /// suffix and an anti-code string at three consecutive tags: 8 to 10, 11 to 13 and 21 to
        /// 23.
        /// </summary>
        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(iVerMin, 0);
            _os.Write(iVerMax, 1);
            _os.Write(sCdnType, 2);
            _os.Write(iIsMaster, 3);
            _os.Write(lChannelId, 4);
            _os.Write(lSubChannelId, 5);
            _os.Write(lPresenterUid, 6);
            _os.Write(sStreamName, 7);
            _os.Write(sFlvUrl, 8);
            _os.Write(sFlvUrlSuffix, 9);
            _os.Write(sFlvAntiCode, 10);
            _os.Write(sHlsUrl, 11);
            _os.Write(sHlsUrlSuffix, 12);
            _os.Write(sHlsAntiCode, 13);
            _os.Write(iLineIndex, 14);
            _os.Write(iIsMultiStream, 15);
            _os.Write(iPCPriorityRate, 16);
            _os.Write(iWebPriorityRate, 17);
            _os.Write(iMobilePriorityRate, 18);
            _os.Write(vFlvIPList, 19);
            _os.Write(iIsP2PSupport, 20);
            _os.Write(sP2pUrl, 21);
            _os.Write(sP2pUrlSuffix, 22);
            _os.Write(sP2pAntiCode, 23);
            _os.Write(lFreeFlag, 24);
        }

        /// <summary>
        /// Reads mirror the writes tag by tag, each with the required flag false. An older sender
        /// that stops before tag 24 leaves the remaining fields at their current values, for
        /// example lFreeFlag stays 0L on a new instance.
        /// </summary>
        override public void ReadFrom(JceInputStream _is)
        {
            iVerMin = (int)_is.Read(iVerMin, 0, false);
            iVerMax = (int)_is.Read(iVerMax, 1, false);
            sCdnType = (string)_is.Read(sCdnType, 2, false);
            iIsMaster = (int)_is.Read(iIsMaster, 3, false);
            lChannelId = (long)_is.Read(lChannelId, 4, false);
            lSubChannelId = (long)_is.Read(lSubChannelId, 5, false);
            lPresenterUid = (long)_is.Read(lPresenterUid, 6, false);
            sStreamName = (string)_is.Read(sStreamName, 7, false);
            sFlvUrl = (string)_is.Read(sFlvUrl, 8, false);
            sFlvUrlSuffix = (string)_is.Read(sFlvUrlSuffix, 9, false);
            sFlvAntiCode = (string)_is.Read(sFlvAntiCode, 10, false);
            sHlsUrl = (string)_is.Read(sHlsUrl, 11, false);
            sHlsUrlSuffix = (string)_is.Read(sHlsUrlSuffix, 12, false);
            sHlsAntiCode = (string)_is.Read(sHlsAntiCode, 13, false);
            iLineIndex = (int)_is.Read(iLineIndex, 14, false);
            iIsMultiStream = (int)_is.Read(iIsMultiStream, 15, false);
            iPCPriorityRate = (int)_is.Read(iPCPriorityRate, 16, false);
            iWebPriorityRate = (int)_is.Read(iWebPriorityRate, 17, false);
            iMobilePriorityRate = (int)_is.Read(iMobilePriorityRate, 18, false);
            vFlvIPList = (List<string>)_is.Read(vFlvIPList, 19, false);
            iIsP2PSupport = (int)_is.Read(iIsP2PSupport, 20, false);
            sP2pUrl = (string)_is.Read(sP2pUrl, 21, false);
            sP2pUrlSuffix = (string)_is.Read(sP2pUrlSuffix, 22, false);
            sP2pAntiCode = (string)_is.Read(sP2pAntiCode, 23, false);
            lFreeFlag = (long)_is.Read(lFreeFlag, 24, false);
        }

        /// <summary>
        /// Output order and labels follow the tag order. A new field needs its own Display line
        /// here to appear in the printed dump.
        /// </summary>
        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iVerMin, "iVerMin");
            _ds.Display(iVerMax, "iVerMax");
            _ds.Display(sCdnType, "sCdnType");
            _ds.Display(iIsMaster, "iIsMaster");
            _ds.Display(lChannelId, "lChannelId");
            _ds.Display(lSubChannelId, "lSubChannelId");
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(sStreamName, "sStreamName");
            _ds.Display(sFlvUrl, "sFlvUrl");
            _ds.Display(sFlvUrlSuffix, "sFlvUrlSuffix");
            _ds.Display(sFlvAntiCode, "sFlvAntiCode");
            _ds.Display(sHlsUrl, "sHlsUrl");
            _ds.Display(sHlsUrlSuffix, "sHlsUrlSuffix");
            _ds.Display(sHlsAntiCode, "sHlsAntiCode");
            _ds.Display(iLineIndex, "iLineIndex");
            _ds.Display(iIsMultiStream, "iIsMultiStream");
            _ds.Display(iPCPriorityRate, "iPCPriorityRate");
            _ds.Display(iWebPriorityRate, "iWebPriorityRate");
            _ds.Display(iMobilePriorityRate, "iMobilePriorityRate");
            _ds.Display(vFlvIPList, "vFlvIPList");
            _ds.Display(iIsP2PSupport, "iIsP2PSupport");
            _ds.Display(sP2pUrl, "sP2pUrl");
            _ds.Display(sP2pUrlSuffix, "sP2pUrlSuffix");
            _ds.Display(sP2pAntiCode, "sP2pAntiCode");
            _ds.Display(lFreeFlag, "lFreeFlag");
        }
    }
}
