/*
 * Carries the description of one live stream line as a Jce structure: a version range, channel
 * ids, a presenter uid, a stream name, address data for FLV, HLS and P2P, per-platform rate
 * values, an IP list and a free-traffic flag. WriteTo emits all 25 properties under tags 0 through
 * 24, and ReadFrom reads the same tags back into the same properties. Display prints them by name
 * in that same order. The three methods share nothing but the properties, so any change to a field
 * must be made in all three places with the same tag.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    /// <summary>
    /// LimitedStreamInfo
    /// iVerMin 最小版本
    /// iVerMax 最大版本
    /// 
    /// sCdnType cdn类型
    /// iIsMaster 是否后台主线路
    /// lChannelId 频道
    /// lSubChannelId 子频道
    /// lPresenterUid 主播uid
    /// sStreamName 直播码流（json串）
    /// sFlvUrl flv直播地址
    /// sFlvAntiCode 防盗链
    /// sHlsUrl hls直播地址
    /// iLineIndex 线路
    /// iIsMultiStream 是否有多码流
    /// 
    /// iPCPriorityRate pc码率
    /// iWebPriorityRate web码率
    /// iMobilePriorityRate 手机码率
    /// vFlvIPList IP列表
    /// lFreeFlag 流量状态码，>0该主播当前处于免流量状态
    /// </summary>
    public sealed class LimitedStreamInfo : JceStruct
    {
        /// <summary>
        /// The constructor sets nothing. Each string property starts as an empty string and each
        /// number as zero through its field initializer, while vFlvIPList starts as null until it
        /// is assigned or read.
        /// </summary>
        public LimitedStreamInfo()
        {
        }

        /// <summary>
        /// Backing fields are plain storage with no checks, so any int, including a negative one,
        /// passes through the setter unchanged and is written out as given.
        /// </summary>
        private int _iVerMin = default(int);
        public int iVerMin
        {
            get
            {
                return _iVerMin;
            }
            set
            {
                _iVerMin = value;
            }
        }

        private int _iVerMax = default(int);
        public int iVerMax
        {
            get
            {
                return _iVerMax;
            }
            set
            {
                _iVerMax = value;
            }
        }

        /// <summary>
        /// String backing fields start as "" rather than null, so a freshly built instance hands a
        /// non-null value to every string Write call.
        /// </summary>
        private string _sCdnType = "";
        public string sCdnType
        {
            get
            {
                return _sCdnType;
            }
            set
            {
                _sCdnType = value;
            }
        }

        /// <summary>
        /// iIsMaster, like iIsMultiStream and iIsP2PSupport below, is carried as an int rather than
        /// a bool. The setter accepts any value, and nothing here limits it to 0 or 1.
        /// </summary>
        private int _iIsMaster = default(int);
        public int iIsMaster
        {
            get
            {
                return _iIsMaster;
            }
            set
            {
                _iIsMaster = value;
            }
        }

        /// <summary>
        /// Channel, sub-channel and presenter ids are 64-bit longs at tags 4 to 6. Narrowing any of
        /// them to int would make WriteTo and ReadFrom pick the int overloads instead.
        /// </summary>
        private long _lChannelId = default(long);
        public long lChannelId
        {
            get
            {
                return _lChannelId;
            }
            set
            {
                _lChannelId = value;
            }
        }

        private long _lSubChannelId = default(long);
        public long lSubChannelId
        {
            get
            {
                return _lSubChannelId;
            }
            set
            {
                _lSubChannelId = value;
            }
        }

        private long _lPresenterUid = default(long);
        public long lPresenterUid
        {
            get
            {
                return _lPresenterUid;
            }
            set
            {
                _lPresenterUid = value;
            }
        }

        /// <summary>
        /// The class stores sStreamName as an opaque string and never parses or validates its
        /// content.
        /// </summary>
        private string _sStreamName = "";
        public string sStreamName
        {
            get
            {
                return _sStreamName;
            }
            set
            {
                _sStreamName = value;
            }
        }

        /// <summary>
        /// sFlvUrl, sFlvUrlSuffix and sFlvAntiCode form one group at tags 8, 9 and 10. The HLS
        /// group at 11 to 13 and the P2P group at 21 to 23 repeat the same url, suffix and
        /// anti-code shape. The class keeps each of these as a separate string and never joins them
        /// into one address.
        /// </summary>
        private string _sFlvUrl = "";
        public string sFlvUrl
        {
            get
            {
                return _sFlvUrl;
            }
            set
            {
                _sFlvUrl = value;
            }
        }
        private string _sFlvUrlSuffix = "";
        public string sFlvUrlSuffix
        {
            get
            {
                return _sFlvUrlSuffix;
            }
            set
            {
                _sFlvUrlSuffix = value;
            }
        }

        private string _sFlvAntiCode = "";
        public string sFlvAntiCode
        {
            get
            {
                return _sFlvAntiCode;
            }
            set
            {
                _sFlvAntiCode = value;
            }
        }

        private string _sHlsUrl = "";
        public string sHlsUrl
        {
            get
            {
                return _sHlsUrl;
            }
            set
            {
                _sHlsUrl = value;
            }
        }

        private string _sHlsUrlSuffix = "";
        public string sHlsUrlSuffix
        {
            get
            {
                return _sHlsUrlSuffix;
            }
            set
            {
                _sHlsUrlSuffix = value;
            }
        }

        private string _sHlsAntiCode = "";
        public string sHlsAntiCode
        {
            get
            {
                return _sHlsAntiCode;
            }
            set
            {
                _sHlsAntiCode = value;
            }
        }

        private int _iLineIndex = default(int);
        public int iLineIndex
        {
            get
            {
                return _iLineIndex;
            }
            set
            {
                _iLineIndex = value;
            }
        }

        private int _iIsMultiStream = default(int);
        public int iIsMultiStream
        {
            get
            {
                return _iIsMultiStream;
            }
            set
            {
                _iIsMultiStream = value;
            }
        }

        /// <summary>
        /// The PC, web and mobile priority rates are independent ints at tags 16, 17 and 18. The
        /// class neither compares them nor picks one of them.
        /// </summary>
        private int _iPCPriorityRate = default(int);
        public int iPCPriorityRate
        {
            get
            {
                return _iPCPriorityRate;
            }
            set
            {
                _iPCPriorityRate = value;
            }
        }

        private int _iWebPriorityRate = default(int);
        public int iWebPriorityRate
        {
            get
            {
                return _iWebPriorityRate;
            }
            set
            {
                _iWebPriorityRate = value;
            }
        }

        private int _iMobilePriorityRate = default(int);
        public int iMobilePriorityRate
        {
            get
            {
                return _iMobilePriorityRate;
            }
            set
            {
                _iMobilePriorityRate = value;
            }
        }

        /// <summary>
        /// vFlvIPList is an auto-property with no initializer, so unlike the string fields it is
        /// null on a new instance. ReadFrom passes that current value into the generic Read call
        /// for tag 19 and stores whatever comes back.
        /// </summary>
        public List<string> vFlvIPList
        {
            get;
            set;
        }

        private int _iIsP2PSupport = default(int);
        public int iIsP2PSupport
        {
            get
            {
                return _iIsP2PSupport;
            }
            set
            {
                _iIsP2PSupport = value;
            }
        }

        private string _sP2pUrl = "";
        public string sP2pUrl
        {
            get
            {
                return _sP2pUrl;
            }
            set
            {
                _sP2pUrl = value;
            }
        }

        private string _sP2pUrlSuffix = "";
        public string sP2pUrlSuffix
        {
            get
            {
                return _sP2pUrlSuffix;
            }
            set
            {
                _sP2pUrlSuffix = value;
            }
        }

        private string _sP2pAntiCode = "";
        public string sP2pAntiCode
        {
            get
            {
                return _sP2pAntiCode;
            }
            set
            {
                _sP2pAntiCode = value;
            }
        }

        /// <summary>
        /// lFreeFlag takes the last tag, 24. A new field would need tag 25 or higher so that every
        /// existing tag keeps pairing with the same property on both sides.
        /// </summary>
        private long _lFreeFlag = default(long);
        public long lFreeFlag
        {
            get
            {
                return _lFreeFlag;
            }
            set
            {
                _lFreeFlag = value;
            }
        }


        /// <summary>
        /// Writes every property in ascending tag order from 0 to 24. Each number here must equal
        /// the one ReadFrom uses for the same property, or a value would be read into a different
        /// property. String writes pass an extra false argument that the numeric writes do not
        /// take.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iVerMin, 0);
            _os.Write(this.iVerMax, 1);
            _os.Write(this.sCdnType, 2, false);
            _os.Write(this.iIsMaster, 3);
            _os.Write(this.lChannelId, 4);
            _os.Write(this.lSubChannelId, 5);
            _os.Write(this.lPresenterUid, 6);
            _os.Write(this.sStreamName, 7, false);
            _os.Write(this.sFlvUrl, 8, false);
            _os.Write(this.sFlvUrlSuffix, 9, false);
            _os.Write(this.sFlvAntiCode, 10, false);
            _os.Write(this.sHlsUrl, 11, false);
            _os.Write(this.sHlsUrlSuffix, 12, false);
            _os.Write(this.sHlsAntiCode, 13, false);
            _os.Write(this.iLineIndex, 14);
            _os.Write(this.iIsMultiStream, 15);
            _os.Write(this.iPCPriorityRate, 16);
            _os.Write(this.iWebPriorityRate, 17);
            _os.Write(this.iMobilePriorityRate, 18);
            _os.Write(this.vFlvIPList, 19);
            _os.Write(this.iIsP2PSupport, 20);
            _os.Write(this.sP2pUrl, 21, false);
            _os.Write(this.sP2pUrlSuffix, 22, false);
            _os.Write(this.sP2pAntiCode, 23, false);
            _os.Write(this.lFreeFlag, 24);
        }

        /// <summary>
        /// Reads each tag back into its property, passing the property's current value as the first
        /// argument and false as the last for all 25 tags. Because every result is assigned through
        /// the public setter, reading into an existing instance overwrites its properties one by
        /// one in tag order.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iVerMin = _is.Read(this.iVerMin, 0, false);
            this.iVerMax = _is.Read(this.iVerMax, 1, false);
            this.sCdnType = _is.Read(this.sCdnType, 2, false);
            this.iIsMaster = _is.Read(this.iIsMaster, 3, false);
            this.lChannelId = _is.Read(this.lChannelId, 4, false);
            this.lSubChannelId = _is.Read(this.lSubChannelId, 5, false);
            this.lPresenterUid = _is.Read(this.lPresenterUid, 6, false);
            this.sStreamName = _is.Read(this.sStreamName, 7, false);
            this.sFlvUrl = _is.Read(this.sFlvUrl, 8, false);
            this.sFlvUrlSuffix = _is.Read(this.sFlvUrlSuffix, 9, false);
            this.sFlvAntiCode = _is.Read(this.sFlvAntiCode, 10, false);
            this.sHlsUrl = _is.Read(this.sHlsUrl, 11, false);
            this.sHlsUrlSuffix = _is.Read(this.sHlsUrlSuffix, 12, false);
            this.sHlsAntiCode = _is.Read(this.sHlsAntiCode, 13, false);
            this.iLineIndex = _is.Read(this.iLineIndex, 14, false);
            this.iIsMultiStream = _is.Read(this.iIsMultiStream, 15, false);
            this.iPCPriorityRate = _is.Read(this.iPCPriorityRate, 16, false);
            this.iWebPriorityRate = _is.Read(this.iWebPriorityRate, 17, false);
            this.iMobilePriorityRate = _is.Read(this.iMobilePriorityRate, 18, false);
            // The list goes through the generic Read<List<string>> overload with the current list
            // as its first argument, and the result is cast to List<string> before it is stored.
            this.vFlvIPList = (List<string>)(_is.Read<List<string>>(this.vFlvIPList, 19, false));
            this.iIsP2PSupport = _is.Read(this.iIsP2PSupport, 20, false);
            this.sP2pUrl = _is.Read(this.sP2pUrl, 21, false);
            this.sP2pUrlSuffix = _is.Read(this.sP2pUrlSuffix, 22, false);
            this.sP2pAntiCode = _is.Read(this.sP2pAntiCode, 23, false);
            this.lFreeFlag = _is.Read(this.lFreeFlag, 24, false);
        }

        /// <summary>
        /// Builds a readable dump: a JceDisplayer wraps the caller's StringBuilder at the given
        /// nesting level, and each Display call adds one named value in tag order. The names are
        /// string literals, so renaming a property leaves its printed label unchanged until the
        /// literal here is edited too.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iVerMin, "iVerMin");
            _ds.Display(this.iVerMax, "iVerMax");
            _ds.Display(this.sCdnType, "sCdnType");
            _ds.Display(this.iIsMaster, "iIsMaster");
            _ds.Display(this.lChannelId, "lChannelId");
            _ds.Display(this.lSubChannelId, "lSubChannelId");
            _ds.Display(this.lPresenterUid, "lPresenterUid");
            _ds.Display(this.sStreamName, "sStreamName");
            _ds.Display(this.sFlvUrl, "sFlvUrl");
            _ds.Display(this.sFlvUrlSuffix, "sFlvUrlSuffix");
            _ds.Display(this.sFlvAntiCode, "sFlvAntiCode");
            _ds.Display(this.sHlsUrl, "sHlsUrl");
            _ds.Display(this.sHlsUrlSuffix, "sHlsUrlSuffix");
            _ds.Display(this.sHlsAntiCode, "sHlsAntiCode");
            _ds.Display(this.iLineIndex, "iLineIndex");
            _ds.Display(this.iIsMultiStream, "iIsMultiStream");

            _ds.Display(this.iPCPriorityRate, "iPCPriorityRate");
            _ds.Display(this.iWebPriorityRate, "iWebPriorityRate");
            _ds.Display(this.iMobilePriorityRate, "iMobilePriorityRate");
            // The IP list is passed whole, so how it is printed depends on the displayer's
            // handling of lists rather than on a loop here.
            _ds.Display(this.vFlvIPList, "vFlvIPList");
            _ds.Display(this.iIsP2PSupport, "iIsP2PSupport");
            _ds.Display(this.sP2pUrl, "sP2pUrl");
            _ds.Display(this.sP2pUrlSuffix, "sP2pUrlSuffix");
            _ds.Display(this.sP2pAntiCode, "sP2pAntiCode");
            _ds.Display(this.lFreeFlag, "lFreeFlag");
        }
    }
}
