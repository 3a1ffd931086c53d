/*
 * Describes a live broadcast starting: presenter and game identity, stream and CDN lists,
 * per-platform default bit rates, presenter nick and avatar, channel ids, location and a string
 * map of extra data. WriteTo writes the thirty-five properties under tags 0 to 34 in declaration
 * order. ReadFrom reads each one back from the same tag with required set to false, and Display
 * prints them in that order with their property names. A new field takes the next free tag, 35, in
 * all three methods.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class BeginLiveNotice : JceStruct
  {
    /// <summary>
    /// In each private-field and property pair like this one, the field's initializer is the value
    /// seen before any set or ReadFrom call.
    /// </summary>
    private long _lPresenterUid = 0;
    public long lPresenterUid
    {
      get => _lPresenterUid;
      set => _lPresenterUid = value;
    }

    private int _iGameId = 0;
    public int iGameId
    {
      get => _iGameId;
      set => _iGameId = value;
    }

    private string _sGameName = "";
    public string sGameName
    {
      get => _sGameName;
      set => _sGameName = value;
    }

    private int _iRandomRange = 0;
    public int iRandomRange
    {
      get => _iRandomRange;
      set => _iRandomRange = value;
    }

    private int _iStreamType = 0;
    public int iStreamType
    {
      get => _iStreamType;
      set => _iStreamType = value;
    }

    /// <summary>
    /// One of the four collection properties with no backing field or initializer. vStreamInfo,
    /// vCdnList, vMultiStreamInfo and mMiscInfo all start null, while every string starts empty and
    /// every number starts at zero.
    /// </summary>
    public List<StreamInfo> vStreamInfo
    {
      get;
      set;
    }

    public List<string> vCdnList
    {
      get;
      set;
    }

    private long _lLiveId = 0;
    public long lLiveId
    {
      get => _lLiveId;
      set => _lLiveId = value;
    }

    /// <summary>
    /// The three default bit rates are separate ints under consecutive tags 8, 9 and 10. Reordering
    /// these property declarations does not change their tags, which are fixed by the literals in
    /// WriteTo and ReadFrom.
    /// </summary>
    private int _iPCDefaultBitRate = 0;
    public int iPCDefaultBitRate
    {
      get => _iPCDefaultBitRate;
      set => _iPCDefaultBitRate = value;
    }

    private int _iWebDefaultBitRate = 0;
    public int iWebDefaultBitRate
    {
      get => _iWebDefaultBitRate;
      set => _iWebDefaultBitRate = value;
    }

    private int _iMobileDefaultBitRate = 0;
    public int iMobileDefaultBitRate
    {
      get => _iMobileDefaultBitRate;
      set => _iMobileDefaultBitRate = value;
    }

    /// <summary>
    /// Declared long, not int, and written as tag 11. ReadFrom must keep the (long) cast, because
    /// unboxing the returned object needs the exact boxed type.
    /// </summary>
    private long _lMultiStreamFlag = 0;
    public long lMultiStreamFlag
    {
      get => _lMultiStreamFlag;
      set => _lMultiStreamFlag = value;
    }

    private string _sNick = "";
    public string sNick
    {
      get => _sNick;
      set => _sNick = value;
    }

    private long _lYYId = 0;
    public long lYYId
    {
      get => _lYYId;
      set => _lYYId = value;
    }

    private long _lAttendeeCount = 0;
    public long lAttendeeCount
    {
      get => _lAttendeeCount;
      set => _lAttendeeCount = value;
    }

    private int _iCodecType = 0;
    public int iCodecType
    {
      get => _iCodecType;
      set => _iCodecType = value;
    }

    private int _iScreenType = 0;
    public int iScreenType
    {
      get => _iScreenType;
      set => _iScreenType = value;
    }

    public List<MultiStreamInfo> vMultiStreamInfo
    {
      get;
      set;
    }

    private string _sLiveDesc = "";
    public string sLiveDesc
    {
      get => _sLiveDesc;
      set => _sLiveDesc = value;
    }

    private long _lLiveCompatibleFlag = 0;
    public long lLiveCompatibleFlag
    {
      get => _lLiveCompatibleFlag;
      set => _lLiveCompatibleFlag = value;
    }

    private string _sAvatarUrl = "";
    public string sAvatarUrl
    {
      get => _sAvatarUrl;
      set => _sAvatarUrl = value;
    }

    private int _iSourceType = 0;
    public int iSourceType
    {
      get => _iSourceType;
      set => _iSourceType = value;
    }

    private string _sSubchannelName = "";
    public string sSubchannelName
    {
      get => _sSubchannelName;
      set => _sSubchannelName = value;
    }

    private string _sVideoCaptureUrl = "";
    public string sVideoCaptureUrl
    {
      get => _sVideoCaptureUrl;
      set => _sVideoCaptureUrl = value;
    }

    /// <summary>
    /// An int, unlike the long id fields that follow it. Widening it to long means changing the
    /// property type and its cast in ReadFrom together.
    /// </summary>
    private int _iStartTime = 0;
    public int iStartTime
    {
      get => _iStartTime;
      set => _iStartTime = value;
    }

    private long _lChannelId = 0;
    public long lChannelId
    {
      get => _lChannelId;
      set => _lChannelId = value;
    }

    private long _lSubChannelId = 0;
    public long lSubChannelId
    {
      get => _lSubChannelId;
      set => _lSubChannelId = value;
    }

    private string _sLocation = "";
    public string sLocation
    {
      get => _sLocation;
      set => _sLocation = value;
    }

    private int _iCdnPolicyLevel = 0;
    public int iCdnPolicyLevel
    {
      get => _iCdnPolicyLevel;
      set => _iCdnPolicyLevel = value;
    }

    private int _iGameType = 0;
    public int iGameType
    {
      get => _iGameType;
      set => _iGameType = value;
    }

    /// <summary>
    /// A string-to-string map under tag 30. Read returns object, so the cast to
    /// Dictionary&lt;string, string&gt; must match the key and value types the sender wrote.
    /// </summary>
    public Dictionary<string, string> mMiscInfo
    {
      get;
      set;
    }

    private int _iShortChannel = 0;
    public int iShortChannel
    {
      get => _iShortChannel;
      set => _iShortChannel = value;
    }

    private int _iRoomId = 0;
    public int iRoomId
    {
      get => _iRoomId;
      set => _iRoomId = value;
    }

    /// <summary>
    /// Stored as an int, so it is written, read back through an (int) cast and displayed as a
    /// number, defaulting to zero.
    /// </summary>
    private int _bIsRoomSecret = 0;
    public int bIsRoomSecret
    {
      get => _bIsRoomSecret;
      set => _bIsRoomSecret = value;
    }

    private int _iHashPolicy = 0;
    public int iHashPolicy
    {
      get => _iHashPolicy;
      set => _iHashPolicy = value;
    }

    /// <summary>
    /// Writes tags 0 to 34 in ascending order. The string writes pass an extra false argument that
    /// the numeric, list and map writes do not.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(lPresenterUid, 0);
      _os.Write(iGameId, 1);
      _os.Write(sGameName, 2, false);
      _os.Write(iRandomRange, 3);
      _os.Write(iStreamType, 4);
      _os.Write(vStreamInfo, 5);
      _os.Write(vCdnList, 6);
      _os.Write(lLiveId, 7);
      _os.Write(iPCDefaultBitRate, 8);
      _os.Write(iWebDefaultBitRate, 9);
      _os.Write(iMobileDefaultBitRate, 10);
      _os.Write(lMultiStreamFlag, 11);
      _os.Write(sNick, 12, false);
      _os.Write(lYYId, 13);
      _os.Write(lAttendeeCount, 14);
      _os.Write(iCodecType, 15);
      _os.Write(iScreenType, 16);
      // vMultiStreamInfo at tag 17 is a separate list from vStreamInfo at tag 5, with its own
      // element type, MultiStreamInfo.
      _os.Write(vMultiStreamInfo, 17);
      _os.Write(sLiveDesc, 18, false);
      _os.Write(lLiveCompatibleFlag, 19);
      _os.Write(sAvatarUrl, 20, false);
      _os.Write(iSourceType, 21);
      _os.Write(sSubchannelName, 22, false);
      _os.Write(sVideoCaptureUrl, 23, false);
      _os.Write(iStartTime, 24);
      _os.Write(lChannelId, 25);
      _os.Write(lSubChannelId, 26);
      _os.Write(sLocation, 27, false);
      _os.Write(iCdnPolicyLevel, 28);
      _os.Write(iGameType, 29);
      _os.Write(mMiscInfo, 30);
      _os.Write(iShortChannel, 31);
      _os.Write(iRoomId, 32);
      _os.Write(bIsRoomSecret, 33);
      _os.Write(iHashPolicy, 34);
    }

    /// <summary>
    /// Reads each tag with required false, passing the current property value as the first
    /// argument. The casts mirror the declared types, so changing one property's type means
    /// changing its cast here as well.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
      lPresenterUid = (long)_is.Read(lPresenterUid, 0, false);
      iGameId = (int)_is.Read(iGameId, 1, false);
      sGameName = (string)_is.Read(sGameName, 2, false);
      iRandomRange = (int)_is.Read(iRandomRange, 3, false);
      iStreamType = (int)_is.Read(iStreamType, 4, false);
      vStreamInfo = (List<StreamInfo>)_is.Read(vStreamInfo, 5, false);
      vCdnList = (List<string>)_is.Read(vCdnList, 6, false);
      lLiveId = (long)_is.Read(lLiveId, 7, false);
      iPCDefaultBitRate = (int)_is.Read(iPCDefaultBitRate, 8, false);
      iWebDefaultBitRate = (int)_is.Read(iWebDefaultBitRate, 9, false);
      iMobileDefaultBitRate = (int)_is.Read(iMobileDefaultBitRate, 10, false);
      lMultiStreamFlag = (long)_is.Read(lMultiStreamFlag, 11, false);
      sNick = (string)_is.Read(sNick, 12, false);
      lYYId = (long)_is.Read(lYYId, 13, false);
      lAttendeeCount = (long)_is.Read(lAttendeeCount, 14, false);
      iCodecType = (int)_is.Read(iCodecType, 15, false);
      iScreenType = (int)_is.Read(iScreenType, 16, false);
      vMultiStreamInfo = (List<MultiStreamInfo>)_is.Read(vMultiStreamInfo, 17, false);
      sLiveDesc = (string)_is.Read(sLiveDesc, 18, false);
      lLiveCompatibleFlag = (long)_is.Read(lLiveCompatibleFlag, 19, false);
      sAvatarUrl = (string)_is.Read(sAvatarUrl, 20, false);
      iSourceType = (int)_is.Read(iSourceType, 21, false);
      sSubchannelName = (string)_is.Read(sSubchannelName, 22, false);
      sVideoCaptureUrl = (string)_is.Read(sVideoCaptureUrl, 23, false);
      iStartTime = (int)_is.Read(iStartTime, 24, false);
      lChannelId = (long)_is.Read(lChannelId, 25, false);
      lSubChannelId = (long)_is.Read(lSubChannelId, 26, false);
      sLocation = (string)_is.Read(sLocation, 27, false);
      iCdnPolicyLevel = (int)_is.Read(iCdnPolicyLevel, 28, false);
      iGameType = (int)_is.Read(iGameType, 29, false);
      mMiscInfo = (Dictionary<string, string>)_is.Read(mMiscInfo, 30, false);
      iShortChannel = (int)_is.Read(iShortChannel, 31, false);
      iRoomId = (int)_is.Read(iRoomId, 32, false);
      bIsRoomSecret = (int)_is.Read(bIsRoomSecret, 33, false);
      iHashPolicy = (int)_is.Read(iHashPolicy, 34, false);
    }

    /// <summary>
    /// Prints every field through one JceDisplayer created at _level. Each label is a string
    /// literal, so renaming a property leaves its label unchanged unless the string is edited too.
    /// </summary>
    public override void Display(System.Text.StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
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
}
