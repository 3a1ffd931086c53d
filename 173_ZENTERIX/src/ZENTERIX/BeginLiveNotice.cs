/*
 * Describes the start of a live broadcast: presenter and channel identifiers, game, stream and
 * codec settings, per-platform default bit rates, display metadata and a free-form string map. It
 * is a flat Jce struct whose 35 fields map one-to-one onto tags 0 to 34. WriteTo emits them in tag
 * order and ReadFrom decodes them by the same tags with none required. Display lists them in that
 * order for logs. The StreamInfo and MultiStreamInfo lists and the mMiscInfo dictionary are handed
 * to the stream as whole values and have no initializer, so they stay null until they are assigned
 * or read.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX{
/// <summary>
/// proto
/// </summary>
public sealed class BeginLiveNotice : JceStruct
{
    public long lPresenterUid
    {
        get { return _lPresenterUid;}
        set { _lPresenterUid = value;}
    }
    /// <summary>
    /// Tag 0, the first value written; being a long, it holds identifiers beyond the 32-bit range,
    /// and a stream that omits it leaves 0.
    /// </summary>
    private long _lPresenterUid = 0;
    public int iGameId
    {
        get { return _iGameId;}
        set { _iGameId = value;}
    }
    /// <summary>
    /// The numeric game id goes at tag 1 and the name at tag 2; they are set and written
    /// independently, so nothing here keeps them consistent with each other.
    /// </summary>
    private int _iGameId = 0;
    public string sGameName
    {
        get { return _sGameName;}
        set { _sGameName = value;}
    }
    private string _sGameName = "";
    public int iRandomRange
    {
        get { return _iRandomRange;}
        set { _iRandomRange = value;}
    }
    /// <summary>
    /// Stored and passed through at tag 3 without any range check; whatever range callers use is
    /// not enforced by this class.
    /// </summary>
    private int _iRandomRange = 0;
    public int iStreamType
    {
        get { return _iStreamType;}
        set { _iStreamType = value;}
    }
    /// <summary>
    /// Tag 4. The value 2 is the case in which the docs call lMultiStreamFlag and vMultiStreamInfo
    /// meaningful, but this class never checks it, so callers must keep those fields consistent
    /// with the stream type themselves.
    /// </summary>
    private int _iStreamType = 0;
    /// <summary>
    /// 兼容flash废弃字段，发0
    /// </summary>
    public List<StreamInfo> vStreamInfo { get; set; }
    /// <summary>
    /// 兼容flash废弃字段，发空
    /// </summary>
    public List<string> vCdnList { get; set; }
    /// <summary>
    /// 新增长度64位的liveId
    /// </summary>
    public long lLiveId
    {
        get { return _lLiveId;}
        set { _lLiveId = value;}
    }
    /// <summary>
    /// Written at tag 7, after the two list fields at tags 5 and 6, which keep their tags even
    /// though their docs mark them as retained only for compatibility.
    /// </summary>
    private long _lLiveId = 0;
    /// <summary>
    /// 主播设置的PC端默认清晰度
    /// </summary>
    public int iPCDefaultBitRate
    {
        get { return _iPCDefaultBitRate;}
        set { _iPCDefaultBitRate = value;}
    }
    /// <summary>
    /// Tags 8, 9 and 10 hold the PC, Web and Mobile defaults in that order; each tag is fixed, so a
    /// new platform needs a new tag rather than a shift.
    /// </summary>
    private int _iPCDefaultBitRate = 0;
    /// <summary>
    /// 主播设置的Web端默认清晰度
    /// </summary>
    public int iWebDefaultBitRate
    {
        get { return _iWebDefaultBitRate;}
        set { _iWebDefaultBitRate = value;}
    }
    private int _iWebDefaultBitRate = 0;
    /// <summary>
    /// 主播设置的Mobile端默认清晰度
    /// </summary>
    public int iMobileDefaultBitRate
    {
        get { return _iMobileDefaultBitRate;}
        set { _iMobileDefaultBitRate = value;}
    }
    private int _iMobileDefaultBitRate = 0;
    /// <summary>
    /// [StreamType=2]能力，主播是否开启了多路视频流
    /// </summary>
    public long lMultiStreamFlag
    {
        get { return _lMultiStreamFlag;}
        set { _lMultiStreamFlag = value;}
    }
    /// <summary>
    /// A long at tag 11 with default 0, which is also what a reader gets from a sender that leaves
    /// the tag out.
    /// </summary>
    private long _lMultiStreamFlag = 0;
    public string sNick
    {
        get { return _sNick;}
        set { _sNick = value;}
    }
    /// <summary>
    /// Tag 12; the empty-string default is what ReadFrom leaves when the tag is absent.
    /// </summary>
    private string _sNick = "";
    /// <summary>
    /// 主播YYID
    /// </summary>
    public long lYYId
    {
        get { return _lYYId;}
        set { _lYYId = value;}
    }
    private long _lYYId = 0;
    /// <summary>
    /// 开播人数，估计为用户总人数
    /// </summary>
    public long lAttendeeCount
    {
        get { return _lAttendeeCount;}
        set { _lAttendeeCount = value;}
    }
    /// <summary>
    /// A long at tag 14, so counts beyond the int range are carried without overflow.
    /// </summary>
    private long _lAttendeeCount = 0;
    /// <summary>
    /// [新] 直播的codec类型 {@link #ZENTERIX_CODEC_TYPE_H265}
    /// </summary>
    public int iCodecType
    {
        get { return _iCodecType;}
        set { _iCodecType = value;}
    }
    /// <summary>
    /// Holds the raw int at tag 15 and is compared against constants defined elsewhere; an unknown
    /// codec value passes through unchanged.
    /// </summary>
    private int _iCodecType = 0;
    /// <summary>
    /// [新] 直播的屏幕类型 {@link #ZENTERIX_SCREEN_PORTRAIT}
    /// </summary>
    public int iScreenType
    {
        get { return _iScreenType;}
        set { _iScreenType = value;}
    }
    /// <summary>
    /// Like iCodecType, a raw int at tag 16 with no validation against the screen constants.
    /// </summary>
    private int _iScreenType = 0;
    /// <summary>
    /// [新]StreamType=2情况下，主播支持的多个视频流的描述 streamType=2开播场景下才会有意义。StreamType=2定义，参考： {@link #TYPE_SCREEN_CAST_1080P_2500}
    /// </summary>
    public List<MultiStreamInfo> vMultiStreamInfo { get; set; }
    /// <summary>
    /// [new]直播间描述,最长不超过50字
    /// </summary>
    public string sLiveDesc
    {
        get { return _sLiveDesc;}
        set { _sLiveDesc = value;}
    }
    /// <summary>
    /// The 50-character limit in the doc is not enforced here; a longer string is written and read
    /// as it is.
    /// </summary>
    private string _sLiveDesc = "";
    /// <summary>
    /// [new] 直播提供兼容性服务的map掩码。请参考 {@link #LIVECOMPATIBLEFLAG_REMUX_TS} (0x1)
    /// </summary>
    public long lLiveCompatibleFlag
    {
        get { return _lLiveCompatibleFlag;}
        set { _lLiveCompatibleFlag = value;}
    }
    /// <summary>
    /// Treated as a bit mask: a value of 1 means only the 0x1 bit is set, so combine flags with
    /// bitwise OR rather than plain assignment to avoid clearing other bits.
    /// </summary>
    private long _lLiveCompatibleFlag = 0;
    /// <summary>
    /// 主播头像的url
    /// </summary>
    public string sAvatarUrl
    {
        get { return _sAvatarUrl;}
        set { _sAvatarUrl = value;}
    }
    private string _sAvatarUrl = "";
    /// <summary>
    /// 开播设备的类型
    /// </summary>
    public int iSourceType
    {
        get { return _iSourceType;}
        set { _iSourceType = value;}
    }
    /// <summary>
    /// The source type is a plain int at tag 21; no mapping of its values appears in this class.
    /// </summary>
    private int _iSourceType = 0;
    /// <summary>
    /// 开播子频道名称
    /// </summary>
    public string sSubchannelName
    {
        get { return _sSubchannelName;}
        set { _sSubchannelName = value;}
    }
    private string _sSubchannelName = "";
    /// <summary>
    /// 截图上传地址
    /// </summary>
    public string sVideoCaptureUrl
    {
        get { return _sVideoCaptureUrl;}
        set { _sVideoCaptureUrl = value;}
    }
    private string _sVideoCaptureUrl = "";
    /// <summary>
    /// 开播时间,辅助字段，首开室大厅会用到，tars4cpp未使用
    /// </summary>
    public int iStartTime
    {
        get { return _iStartTime;}
        set { _iStartTime = value;}
    }
    /// <summary>
    /// An int rather than a long at tag 24, so any time value callers put here must fit in 32 bits.
    /// </summary>
    private int _iStartTime = 0;
    /// <summary>
    /// 顶级频道id
    /// </summary>
    public long lChannelId
    {
        get { return _lChannelId;}
        set { _lChannelId = value;}
    }
    /// <summary>
    /// Top-level and sub-channel ids are both longs, at tags 25 and 26, and are written in that
    /// order.
    /// </summary>
    private long _lChannelId = 0;
    /// <summary>
    /// 子频道id
    /// </summary>
    public long lSubChannelId
    {
        get { return _lSubChannelId;}
        set { _lSubChannelId = value;}
    }
    private long _lSubChannelId = 0;
    /// <summary>
    /// 主播当前所在地
    /// </summary>
    public string sLocation
    {
        get { return _sLocation;}
        set { _sLocation = value;}
    }
    private string _sLocation = "";
    /// <summary>
    /// 直播线路等级，MCDN
    /// </summary>
    public int iCdnPolicyLevel
    {
        get { return _iCdnPolicyLevel;}
        set { _iCdnPolicyLevel = value;}
    }
    private int _iCdnPolicyLevel = 0;
    /// <summary>
    /// 游戏类型：1-Flash游戏, 2-H5游戏, 默认0
    /// </summary>
    public int iGameType
    {
        get { return _iGameType;}
        set { _iGameType = value;}
    }
    /// <summary>
    /// Default 0 matches the doc's default; 1 and 2 are the only other values described, but any
    /// int is carried.
    /// </summary>
    private int _iGameType = 0;
    /// <summary>
    /// 开播信道,用于其他游戏等
    /// </summary>
    public Dictionary<string, string> mMiscInfo { get; set; }
    /// <summary>
    /// 短频道ID
    /// </summary>
    public int iShortChannel
    {
        get { return _iShortChannel;}
        set { _iShortChannel = value;}
    }
    /// <summary>
    /// The short channel id is an int at tag 31, narrower than the long channel ids at tags 25 and
    /// 26.
    /// </summary>
    private int _iShortChannel = 0;
    /// <summary>
    /// MC业务Bussinesskey
    /// </summary>
    public int iRoomId
    {
        get { return _iRoomId;}
        set { _iRoomId = value;}
    }
    private int _iRoomId = 0;
    /// <summary>
    /// 是否从秘密房间开播
    /// </summary>
    public int bIsRoomSecret
    {
        get { return _bIsRoomSecret;}
        set { _bIsRoomSecret = value;}
    }
    /// <summary>
    /// Held as an int rather than a bool, so it is encoded as an integer at tag 33 and any nonzero
    /// value is carried as it is.
    /// </summary>
    private int _bIsRoomSecret = 0;
    /// <summary>
    /// 多活cdn线路纬度
    /// </summary>
    public int iHashPolicy
    {
        get { return _iHashPolicy;}
        set { _iHashPolicy = value;}
    }
    /// <summary>
    /// The last tag, 34; a new field belongs at 35 so the existing numbering stays intact.
    /// </summary>
    private int _iHashPolicy = 0;

    /// <summary>
    /// Emits all 35 fields in ascending tag order, 0 through 34. A peer decodes by tag number, not
    /// property name, so renaming a property keeps the wire format while renumbering a tag breaks
    /// it.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.lPresenterUid, 0);
        _os.Write(this.iGameId, 1);
        _os.Write(this.sGameName, 2);
        _os.Write(this.iRandomRange, 3);
        _os.Write(this.iStreamType, 4);
        // The two compatibility lists are still written at tags 5 and 6, which keeps those tags
        // occupied.
        _os.Write(this.vStreamInfo, 5);
        _os.Write(this.vCdnList, 6);
        _os.Write(this.lLiveId, 7);
        _os.Write(this.iPCDefaultBitRate, 8);
        _os.Write(this.iWebDefaultBitRate, 9);
        _os.Write(this.iMobileDefaultBitRate, 10);
        _os.Write(this.lMultiStreamFlag, 11);
        _os.Write(this.sNick, 12);
        _os.Write(this.lYYId, 13);
        _os.Write(this.lAttendeeCount, 14);
        _os.Write(this.iCodecType, 15);
        _os.Write(this.iScreenType, 16);
        _os.Write(this.vMultiStreamInfo, 17);
        _os.Write(this.sLiveDesc, 18);
        _os.Write(this.lLiveCompatibleFlag, 19);
        _os.Write(this.sAvatarUrl, 20);
        _os.Write(this.iSourceType, 21);
        _os.Write(this.sSubchannelName, 22);
        _os.Write(this.sVideoCaptureUrl, 23);
        _os.Write(this.iStartTime, 24);
        _os.Write(this.lChannelId, 25);
        _os.Write(this.lSubChannelId, 26);
        _os.Write(this.sLocation, 27);
        _os.Write(this.iCdnPolicyLevel, 28);
        _os.Write(this.iGameType, 29);
        // The string map goes out at tag 30, between iGameType and iShortChannel, in the same
        // position ReadFrom expects it.
        _os.Write(this.mMiscInfo, 30);
        _os.Write(this.iShortChannel, 31);
        _os.Write(this.iRoomId, 32);
        _os.Write(this.bIsRoomSecret, 33);
        _os.Write(this.iHashPolicy, 34);
    } 

    /// <summary>
    /// Each call passes the current field value and false for required, so a short stream is not an
    /// error. For example, a stream holding only tags 0 to 10 leaves sNick as an empty string and
    /// iHashPolicy as 0 on a fresh object. Reads must stay in the same ascending order as the
    /// writes.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.lPresenterUid =  _is.Read(this.lPresenterUid, 0, false);
        this.iGameId =  _is.Read(this.iGameId, 1, false);
        this.sGameName =  _is.Read(this.sGameName, 2, false);
        this.iRandomRange =  _is.Read(this.iRandomRange, 3, false);
        this.iStreamType =  _is.Read(this.iStreamType, 4, false);
        // The generic type argument fixes the element type the decoder builds for the list at tag
        // 5, and likewise for the other collection reads below.
        this.vStreamInfo =  _is.Read<List<StreamInfo>>(this.vStreamInfo, 5, false);
        this.vCdnList =  _is.Read<List<string>>(this.vCdnList, 6, false);
        this.lLiveId =  _is.Read(this.lLiveId, 7, false);
        this.iPCDefaultBitRate =  _is.Read(this.iPCDefaultBitRate, 8, false);
        this.iWebDefaultBitRate =  _is.Read(this.iWebDefaultBitRate, 9, false);
        this.iMobileDefaultBitRate =  _is.Read(this.iMobileDefaultBitRate, 10, false);
        this.lMultiStreamFlag =  _is.Read(this.lMultiStreamFlag, 11, false);
        this.sNick =  _is.Read(this.sNick, 12, false);
        this.lYYId =  _is.Read(this.lYYId, 13, false);
        this.lAttendeeCount =  _is.Read(this.lAttendeeCount, 14, false);
        this.iCodecType =  _is.Read(this.iCodecType, 15, false);
        this.iScreenType =  _is.Read(this.iScreenType, 16, false);
        this.vMultiStreamInfo =  _is.Read<List<MultiStreamInfo>>(this.vMultiStreamInfo, 17, false);
        this.sLiveDesc =  _is.Read(this.sLiveDesc, 18, false);
        this.lLiveCompatibleFlag =  _is.Read(this.lLiveCompatibleFlag, 19, false);
        this.sAvatarUrl =  _is.Read(this.sAvatarUrl, 20, false);
        this.iSourceType =  _is.Read(this.iSourceType, 21, false);
        this.sSubchannelName =  _is.Read(this.sSubchannelName, 22, false);
        this.sVideoCaptureUrl =  _is.Read(this.sVideoCaptureUrl, 23, false);
        this.iStartTime =  _is.Read(this.iStartTime, 24, false);
        this.lChannelId =  _is.Read(this.lChannelId, 25, false);
        this.lSubChannelId =  _is.Read(this.lSubChannelId, 26, false);
        this.sLocation =  _is.Read(this.sLocation, 27, false);
        this.iCdnPolicyLevel =  _is.Read(this.iCdnPolicyLevel, 28, false);
        this.iGameType =  _is.Read(this.iGameType, 29, false);
        this.mMiscInfo =  _is.Read<Dictionary<string, string>>(this.mMiscInfo, 30, false);
        this.iShortChannel =  _is.Read(this.iShortChannel, 31, false);
        this.iRoomId =  _is.Read(this.iRoomId, 32, false);
        this.bIsRoomSecret =  _is.Read(this.bIsRoomSecret, 33, false);
        this.iHashPolicy =  _is.Read(this.iHashPolicy, 34, false);
    }

		
    /// <summary>
    /// Prints the fields in tag order under literal labels; these strings are not tied to the
    /// property names, so a rename has to update them by hand.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer d = new JceDisplayer(_os, _level);
        d.Display(this.lPresenterUid, "lPresenterUid");
        d.Display(this.iGameId, "iGameId");
        d.Display(this.sGameName, "sGameName");
        d.Display(this.iRandomRange, "iRandomRange");
        d.Display(this.iStreamType, "iStreamType");
        d.Display(this.vStreamInfo, "vStreamInfo");
        d.Display(this.vCdnList, "vCdnList");
        d.Display(this.lLiveId, "lLiveId");
        d.Display(this.iPCDefaultBitRate, "iPCDefaultBitRate");
        d.Display(this.iWebDefaultBitRate, "iWebDefaultBitRate");
        d.Display(this.iMobileDefaultBitRate, "iMobileDefaultBitRate");
        d.Display(this.lMultiStreamFlag, "lMultiStreamFlag");
        d.Display(this.sNick, "sNick");
        d.Display(this.lYYId, "lYYId");
        d.Display(this.lAttendeeCount, "lAttendeeCount");
        d.Display(this.iCodecType, "iCodecType");
        d.Display(this.iScreenType, "iScreenType");
        d.Display(this.vMultiStreamInfo, "vMultiStreamInfo");
        d.Display(this.sLiveDesc, "sLiveDesc");
        d.Display(this.lLiveCompatibleFlag, "lLiveCompatibleFlag");
        d.Display(this.sAvatarUrl, "sAvatarUrl");
        d.Display(this.iSourceType, "iSourceType");
        d.Display(this.sSubchannelName, "sSubchannelName");
        d.Display(this.sVideoCaptureUrl, "sVideoCaptureUrl");
        d.Display(this.iStartTime, "iStartTime");
        d.Display(this.lChannelId, "lChannelId");
        d.Display(this.lSubChannelId, "lSubChannelId");
        d.Display(this.sLocation, "sLocation");
        d.Display(this.iCdnPolicyLevel, "iCdnPolicyLevel");
        d.Display(this.iGameType, "iGameType");
        d.Display(this.mMiscInfo, "mMiscInfo");
        d.Display(this.iShortChannel, "iShortChannel");
        d.Display(this.iRoomId, "iRoomId");
        d.Display(this.bIsRoomSecret, "bIsRoomSecret");
        d.Display(this.iHashPolicy, "iHashPolicy");
    }
		
}
}
