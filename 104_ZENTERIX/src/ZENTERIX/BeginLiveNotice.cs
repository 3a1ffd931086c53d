/*
 * Describes a live broadcast that has begun: the presenter's ids, nickname and avatar, the game
 * category, the stream, CDN and mixed-stream lists, the default bit rate for each client type, the
 * channel ids, and assorted flags. The struct moves all of this through the Jce tagged format.
 * WriteTo writes tags 0 to 34 in order with no gaps, ReadFrom reads the same 35 tags back into the
 * same properties, and Display prints each field by name. Because the tags are contiguous, each
 * number from 0 to 34 maps to exactly one property.
 */
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 开播通知
    /// </summary>
    public sealed partial class BeginLiveNotice : JceStruct
    {
        /// <summary>
        /// The constructor does nothing. Strings start as "", numbers as 0, and vStreamInfo,
        /// vCdnList, vMultiStreamInfo and mMiscInfo as null, since they have no initializers.
        /// </summary>
        public BeginLiveNotice()
        {
        }

        /// <summary>
        /// 主播Uid
        /// </summary>
        private long _lPresenterUid;
        /// <summary>
        /// A 64-bit long at tag 0. No string or number in this struct is checked against the others
        /// when set.
        /// </summary>
        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }
        /// <summary>
        /// 直播游戏分类ID
        /// </summary>
        private int _iGameId;
        public int iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }
        /// <summary>
        /// 直播游戏名称
        /// </summary>
        private string _sGameName = "";
        public string sGameName
        {
            get { return _sGameName; }
            set { _sGameName = value; }
        }
        /// <summary>
        /// 默认的随机取值范围
        /// </summary>
        private int _iRandomRange;
        /// <summary>
        /// Stored and sent under tag 3 as given. Nothing in this struct draws a random value from
        /// it.
        /// </summary>
        public int iRandomRange
        {
            get { return _iRandomRange; }
            set { _iRandomRange = value; }
        }
        /// <summary>
        /// 当前支持的客户端类型
        /// </summary>
        private int _iStreamType;
        public int iStreamType
        {
            get { return _iStreamType; }
            set { _iStreamType = value; }
        }
        /// <summary>
        /// 直播流信息列表
        /// </summary>
        public List<StreamInfo> vStreamInfo
        {
            // Null on a new instance. It is written at tag 5 through the object overload and read
            // back as List<StreamInfo>.
            get;
            set;
        }
        /// <summary>
        /// CDN列表
        /// </summary>
        public List<string> vCdnList
        {
            // A list of plain strings at tag 6, null until assigned or read.
            get;
            set;
        }
        /// <summary>
        /// 直播ID
        /// </summary>
        private long _lLiveId;
        public long lLiveId
        {
            get { return _lLiveId; }
            set { _lLiveId = value; }
        }
        /// <summary>
        /// PC端默认码率
        /// </summary>
        private int _iPCDefaultBitRate;
        public int iPCDefaultBitRate
        {
            // The PC, web and mobile default bit rates are three separate ints at tags 8, 9 and
            // 10. No unit is stated and no range is enforced.
            get { return _iPCDefaultBitRate; }
            set { _iPCDefaultBitRate = value; }
        }
        /// <summary>
        /// Web端默认码率
        /// </summary>
        private int _iWebDefaultBitRate;
        public int iWebDefaultBitRate
        {
            get { return _iWebDefaultBitRate; }
            set { _iWebDefaultBitRate = value; }
        }
        /// <summary>
        /// 移动端默认码率
        /// </summary>
        private int _iMobileDefaultBitRate;
        public int iMobileDefaultBitRate
        {
            get { return _iMobileDefaultBitRate; }
            set { _iMobileDefaultBitRate = value; }
        }
        /// <summary>
        /// 直播混码标志
        /// </summary>
        private long _lMultiStreamFlag;
        public long lMultiStreamFlag
        {
            // Held as a 64-bit long at tag 11. This struct does not test or combine its bits.
            get { return _lMultiStreamFlag; }
            set { _lMultiStreamFlag = value; }
        }
        /// <summary>
        /// 主播昵称
        /// </summary>
        private string _sNick = "";
        public string sNick
        {
            get { return _sNick; }
            set { _sNick = value; }
        }
        /// <summary>
        /// 主播YY
        /// </summary>
        private long _lYYId;
        public long lYYId
        {
            get { return _lYYId; }
            set { _lYYId = value; }
        }
        /// <summary>
        /// 直播间当前人数
        /// </summary>
        private long _lAttendeeCount;
        public long lAttendeeCount
        {
            // A long at tag 14, so counts beyond the int range fit. The value is a snapshot
            // carried in the notice, not something this class updates.
            get { return _lAttendeeCount; }
            set { _lAttendeeCount = value; }
        }
        /// <summary>
        /// 编码方式，0为h264, 1为webp
        /// </summary>
        private int _iCodecType;
        public int iCodecType
        {
            // Only 0 and 1 are described. The setter does no check, so any other int is stored and
            // sent unchanged at tag 15.
            get { return _iCodecType; }
            set { _iCodecType = value; }
        }
        /// <summary>
        /// 大小屏标志, 1为独秀模式
        /// </summary>
        private int _iScreenType;
        public int iScreenType
        {
            get { return _iScreenType; }
            set { _iScreenType = value; }
        }
        /// <summary>
        /// 混码流后的信息，
        /// </summary>
        public List<MultiStreamInfo> vMultiStreamInfo
        {
            get;
            set;
        }
        /// <summary>
        /// 直播间简介
        /// </summary>
        private string _sLiveDesc = "";
        public string sLiveDesc
        {
            get { return _sLiveDesc; }
            set { _sLiveDesc = value; }
        }
        /// <summary>
        /// 开播兼容标志
        /// </summary>
        private long _lLiveCompatibleFlag;
        public long lLiveCompatibleFlag
        {
            get { return _lLiveCompatibleFlag; }
            set { _lLiveCompatibleFlag = value; }
        }
        /// <summary>
        /// 主播头像Url
        /// </summary>
        private string _sAvatarUrl = "";
        public string sAvatarUrl
        {
            get { return _sAvatarUrl; }
            set { _sAvatarUrl = value; }
        }
        /// <summary>
        /// 0 签约 1 星秀 2 找茬专用
        /// </summary>
        private int _iSourceType;
        public int iSourceType
        {
            // The setter accepts any int. Values other than 0, 1 and 2 pass through tag 21
            // unchanged.
            get { return _iSourceType; }
            set { _iSourceType = value; }
        }
        /// <summary>
        /// 子频道名称
        /// </summary>
        private string _sSubchannelName = "";
        public string sSubchannelName
        {
            get { return _sSubchannelName; }
            set { _sSubchannelName = value; }
        }
        /// <summary>
        /// 视频源地址
        /// </summary>
        private string _sVideoCaptureUrl = "";
        public string sVideoCaptureUrl
        {
            get { return _sVideoCaptureUrl; }
            set { _sVideoCaptureUrl = value; }
        }
        /// <summary>
        /// 开播时间
        /// </summary>
        private int _iStartTime;
        public int iStartTime
        {
            // A 32-bit int at tag 24, unlike the ids around it, which are 64-bit longs. No unit is
            // given in this code.
            get { return _iStartTime; }
            set { _iStartTime = value; }
        }
        /// <summary>
        /// 频道id
        /// </summary>
        private long _lChannelId;
        public long lChannelId
        {
            // lChannelId and lSubChannelId are longs at tags 25 and 26, while the subchannel's
            // display name travels separately as a string at tag 22.
            get { return _lChannelId; }
            set { _lChannelId = value; }
        }
        /// <summary>
        /// 子频道id
        /// </summary>
        private long _lSubChannelId;
        public long lSubChannelId
        {
            get { return _lSubChannelId; }
            set { _lSubChannelId = value; }
        }
        /// <summary>
        /// 主播地理位置
        /// </summary>
        private string _sLocation = "";
        public string sLocation
        {
            get { return _sLocation; }
            set { _sLocation = value; }
        }
        /// <summary>
        /// 非法cdn优先级
        /// </summary>
        private int _iCdnPolicyLevel;
        public int iCdnPolicyLevel
        {
            get { return _iCdnPolicyLevel; }
            set { _iCdnPolicyLevel = value; }
        }
        /// <summary>
        /// 游戏分类类型
        /// </summary>
        private int _iGameType;
        public int iGameType
        {
            get { return _iGameType; }
            set { _iGameType = value; }
        }
        /// <summary>
        /// 额外信息
        /// </summary>
        public Dictionary<string, string> mMiscInfo
        {
            // Null on a new instance. It is sent as a string-to-string map under tag 30 through
            // the IDictionary overload.
            get;
            set;
        }
        /// <summary>
        /// 是否短视频频道
        /// </summary>
        private int _iShortChannel;
        public int iShortChannel
        {
            get { return _iShortChannel; }
            set { _iShortChannel = value; }
        }
        /// <summary>
        /// 秀场房间Id
        /// </summary>
        private int _iRoomId;
        public int iRoomId
        {
            get { return _iRoomId; }
            set { _iRoomId = value; }
        }
        /// <summary>
        /// 是否是加密房间
        /// </summary>
        private int _bIsRoomSecret;
        public int bIsRoomSecret
        {
            // Despite its prefix this field is an int, written and read with the int overloads at
            // tag 33.
            get { return _bIsRoomSecret; }
            set { _bIsRoomSecret = value; }
        }
        /// <summary>
        /// 加密CDN HashType
        /// </summary>
        private int _iHashPolicy;
        public int iHashPolicy
        {
            // The last field, at tag 34.
            get { return _iHashPolicy; }
            set { _iHashPolicy = value; }
        }

        /// <summary>
        /// Writes tags 0 through 34 in ascending order. Each string passes a trailing true, the
        /// three lists are cast to object, and mMiscInfo is cast to IDictionary, so the compiler
        /// binds those overloads.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lPresenterUid, 0);
            _os.Write(this.iGameId, 1);
            _os.Write(this.sGameName, 2, true);
            _os.Write(this.iRandomRange, 3);
            _os.Write(this.iStreamType, 4);
            _os.Write((object)this.vStreamInfo, 5);
            _os.Write((object)this.vCdnList, 6);
            _os.Write(this.lLiveId, 7);
            _os.Write(this.iPCDefaultBitRate, 8);
            _os.Write(this.iWebDefaultBitRate, 9);
            _os.Write(this.iMobileDefaultBitRate, 10);
            _os.Write(this.lMultiStreamFlag, 11);
            _os.Write(this.sNick, 12, true);
            _os.Write(this.lYYId, 13);
            _os.Write(this.lAttendeeCount, 14);
            _os.Write(this.iCodecType, 15);
            _os.Write(this.iScreenType, 16);
            // vMultiStreamInfo uses the same object overload as the other two lists, at tag 17.
            _os.Write((object)this.vMultiStreamInfo, 17);
            _os.Write(this.sLiveDesc, 18, true);
            _os.Write(this.lLiveCompatibleFlag, 19);
            _os.Write(this.sAvatarUrl, 20, true);
            _os.Write(this.iSourceType, 21);
            _os.Write(this.sSubchannelName, 22, true);
            _os.Write(this.sVideoCaptureUrl, 23, true);
            _os.Write(this.iStartTime, 24);
            _os.Write(this.lChannelId, 25);
            _os.Write(this.lSubChannelId, 26);
            _os.Write(this.sLocation, 27, true);
            _os.Write(this.iCdnPolicyLevel, 28);
            _os.Write(this.iGameType, 29);
            _os.Write((IDictionary)this.mMiscInfo, 30);
            _os.Write(this.iShortChannel, 31);
            _os.Write(this.iRoomId, 32);
            _os.Write(this.bIsRoomSecret, 33);
            _os.Write(this.iHashPolicy, 34);
        }

        /// <summary>
        /// Reads the same 35 tags WriteTo writes, each with the required flag false. Each
        /// property's current value is passed in, and the result is assigned back in tag order.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lPresenterUid = _is.Read(this.lPresenterUid, 0, false);
            this.iGameId = _is.Read(this.iGameId, 1, false);
            this.sGameName = _is.Read(this.sGameName, 2, false);
            this.iRandomRange = _is.Read(this.iRandomRange, 3, false);
            this.iStreamType = _is.Read(this.iStreamType, 4, false);
            // List reads return a value that is cast back to the concrete list type. For a null
            // property the value passed in is null.
            this.vStreamInfo = (List<StreamInfo>)_is.Read(this.vStreamInfo, 5, false);
            this.vCdnList = (List<string>)_is.Read(this.vCdnList, 6, false);
            this.lLiveId = _is.Read(this.lLiveId, 7, false);
            this.iPCDefaultBitRate = _is.Read(this.iPCDefaultBitRate, 8, false);
            this.iWebDefaultBitRate = _is.Read(this.iWebDefaultBitRate, 9, false);
            this.iMobileDefaultBitRate = _is.Read(this.iMobileDefaultBitRate, 10, false);
            this.lMultiStreamFlag = _is.Read(this.lMultiStreamFlag, 11, false);
            this.sNick = _is.Read(this.sNick, 12, false);
            this.lYYId = _is.Read(this.lYYId, 13, false);
            this.lAttendeeCount = _is.Read(this.lAttendeeCount, 14, false);
            this.iCodecType = _is.Read(this.iCodecType, 15, false);
            this.iScreenType = _is.Read(this.iScreenType, 16, false);
            this.vMultiStreamInfo = (List<MultiStreamInfo>)_is.Read(this.vMultiStreamInfo, 17, false);
            this.sLiveDesc = _is.Read(this.sLiveDesc, 18, false);
            this.lLiveCompatibleFlag = _is.Read(this.lLiveCompatibleFlag, 19, false);
            this.sAvatarUrl = _is.Read(this.sAvatarUrl, 20, false);
            this.iSourceType = _is.Read(this.iSourceType, 21, false);
            this.sSubchannelName = _is.Read(this.sSubchannelName, 22, false);
            this.sVideoCaptureUrl = _is.Read(this.sVideoCaptureUrl, 23, false);
            this.iStartTime = _is.Read(this.iStartTime, 24, false);
            this.lChannelId = _is.Read(this.lChannelId, 25, false);
            this.lSubChannelId = _is.Read(this.lSubChannelId, 26, false);
            this.sLocation = _is.Read(this.sLocation, 27, false);
            this.iCdnPolicyLevel = _is.Read(this.iCdnPolicyLevel, 28, false);
            this.iGameType = _is.Read(this.iGameType, 29, false);
            // The map at tag 30 is cast back to Dictionary<string, string>.
            this.mMiscInfo = (Dictionary<string, string>)_is.Read(this.mMiscInfo, 30, false);
            this.iShortChannel = _is.Read(this.iShortChannel, 31, false);
            this.iRoomId = _is.Read(this.iRoomId, 32, false);
            this.bIsRoomSecret = _is.Read(this.bIsRoomSecret, 33, false);
            this.iHashPolicy = _is.Read(this.iHashPolicy, 34, false);
        }

        /// <summary>
        /// Appends every field with its name to the caller's StringBuilder at the given indent
        /// level, in the same order as the tags.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lPresenterUid, "lPresenterUid");
            _ds.Display(this.iGameId, "iGameId");
            _ds.Display(this.sGameName, "sGameName");
            _ds.Display(this.iRandomRange, "iRandomRange");
            _ds.Display(this.iStreamType, "iStreamType");
            _ds.Display(this.vStreamInfo, "vStreamInfo");
            _ds.Display(this.vCdnList, "vCdnList");
            _ds.Display(this.lLiveId, "lLiveId");
            _ds.Display(this.iPCDefaultBitRate, "iPCDefaultBitRate");
            _ds.Display(this.iWebDefaultBitRate, "iWebDefaultBitRate");
            _ds.Display(this.iMobileDefaultBitRate, "iMobileDefaultBitRate");
            _ds.Display(this.lMultiStreamFlag, "lMultiStreamFlag");
            _ds.Display(this.sNick, "sNick");
            _ds.Display(this.lYYId, "lYYId");
            _ds.Display(this.lAttendeeCount, "lAttendeeCount");
            _ds.Display(this.iCodecType, "iCodecType");
            _ds.Display(this.iScreenType, "iScreenType");
            _ds.Display(this.vMultiStreamInfo, "vMultiStreamInfo");
            _ds.Display(this.sLiveDesc, "sLiveDesc");
            _ds.Display(this.lLiveCompatibleFlag, "lLiveCompatibleFlag");
            _ds.Display(this.sAvatarUrl, "sAvatarUrl");
            _ds.Display(this.iSourceType, "iSourceType");
            _ds.Display(this.sSubchannelName, "sSubchannelName");
            _ds.Display(this.sVideoCaptureUrl, "sVideoCaptureUrl");
            _ds.Display(this.iStartTime, "iStartTime");
            _ds.Display(this.lChannelId, "lChannelId");
            _ds.Display(this.lSubChannelId, "lSubChannelId");
            _ds.Display(this.sLocation, "sLocation");
            _ds.Display(this.iCdnPolicyLevel, "iCdnPolicyLevel");
            _ds.Display(this.iGameType, "iGameType");
            _ds.Display(this.mMiscInfo, "mMiscInfo");
            _ds.Display(this.iShortChannel, "iShortChannel");
            _ds.Display(this.iRoomId, "iRoomId");
            _ds.Display(this.bIsRoomSecret, "bIsRoomSecret");
            _ds.Display(this.iHashPolicy, "iHashPolicy");
        }
    }
}
