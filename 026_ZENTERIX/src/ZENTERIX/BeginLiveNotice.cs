/*
 * Defines the live-start notice as a JCE struct carrying presenter, game, stream, CDN, channel and
 * room details, 35 fields in all. WriteTo encodes every property under a fixed tag from 0 to 34.
 * ReadFrom decodes the same tags in the same ascending order. Display prints each field by name
 * for debugging. The three methods share only the property values. A notice built by hand, or
 * decoded from a stream that lacks some tags, keeps the field initializers: 0, 0L or an empty
 * string for scalars, and null for the two lists of stream info, the CDN list and the misc map.
 */
using Wup.Jce;
using System.Collections.Generic;

namespace ZENTERIX
{
    /// <summary>
    /// Each scalar property wraps a private field whose initializer is the fallback that ReadFrom
    /// passes to the stream, so that value is what an absent tag decodes to. The collection
    /// properties are auto-properties with no initializer, so they are null until assigned or
    /// decoded.
    /// </summary>
    public sealed class BeginLiveNotice : JceStruct
    {
        public long lPresenterUid { get { return _lPresenterUid; } set { _lPresenterUid = value; } }
        private long _lPresenterUid = 0L;

        public int iGameId { get { return _iGameId; } set { _iGameId = value; } }
        private int _iGameId = 0;

        public string sGameName { get { return _sGameName; } set { _sGameName = value; } }
        private string _sGameName = "";

        public int iRandomRange { get { return _iRandomRange; } set { _iRandomRange = value; } }
        private int _iRandomRange = 0;

        public int iStreamType { get { return _iStreamType; } set { _iStreamType = value; } }
        private int _iStreamType = 0;

        /// <summary>
        /// No initializer, so this is null on a new instance. WriteTo sends it under tag 5 and
        /// ReadFrom casts the decoded value back to List&lt;StreamInfo&gt;.
        /// </summary>
        public List<StreamInfo> vStreamInfo { get; set;}

        public List<string> vCdnList { get; set;}

        public long lLiveId { get { return _lLiveId; } set { _lLiveId = value; } }
        private long _lLiveId = 0L;

        public int iPCDefaultBitRate { get { return _iPCDefaultBitRate; } set { _iPCDefaultBitRate = value; } }
        private int _iPCDefaultBitRate = 0;

        public int iWebDefaultBitRate { get { return _iWebDefaultBitRate; } set { _iWebDefaultBitRate = value; } }
        private int _iWebDefaultBitRate = 0;

        public int iMobileDefaultBitRate { get { return _iMobileDefaultBitRate; } set { _iMobileDefaultBitRate = value; } }
        private int _iMobileDefaultBitRate = 0;

        public long lMultiStreamFlag { get { return _lMultiStreamFlag; } set { _lMultiStreamFlag = value; } }
        private long _lMultiStreamFlag = 0L;

        public string sNick { get { return _sNick; } set { _sNick = value; } }
        private string _sNick = "";

        public long lYYId { get { return _lYYId; } set { _lYYId = value; } }
        private long _lYYId = 0L;

        public long lAttendeeCount { get { return _lAttendeeCount; } set { _lAttendeeCount = value; } }
        private long _lAttendeeCount = 0L;

        public int iCodecType { get { return _iCodecType; } set { _iCodecType = value; } }
        private int _iCodecType = 0;

        public int iScreenType { get { return _iScreenType; } set { _iScreenType = value; } }
        private int _iScreenType = 0;

        /// <summary>
        /// Like vStreamInfo, this starts null and travels under tag 17, between iScreenType (16)
        /// and sLiveDesc (18).
        /// </summary>
        public List<MultiStreamInfo> vMultiStreamInfo { get; set;}

        public string sLiveDesc { get { return _sLiveDesc; } set { _sLiveDesc = value; } }
        private string _sLiveDesc = "";

        public long lLiveCompatibleFlag { get { return _lLiveCompatibleFlag; } set { _lLiveCompatibleFlag = value; } }
        private long _lLiveCompatibleFlag = 0L;

        public string sAvatarUrl { get { return _sAvatarUrl; } set { _sAvatarUrl = value; } }
        private string _sAvatarUrl = "";

        public int iSourceType { get { return _iSourceType; } set { _iSourceType = value; } }
        private int _iSourceType = 0;

        public string sSubchannelName { get { return _sSubchannelName; } set { _sSubchannelName = value; } }
        private string _sSubchannelName = "";

        public string sVideoCaptureUrl { get { return _sVideoCaptureUrl; } set { _sVideoCaptureUrl = value; } }
        private string _sVideoCaptureUrl = "";

        public int iStartTime { get { return _iStartTime; } set { _iStartTime = value; } }
        private int _iStartTime = 0;

        public long lChannelId { get { return _lChannelId; } set { _lChannelId = value; } }
        private long _lChannelId = 0L;

        public long lSubChannelId { get { return _lSubChannelId; } set { _lSubChannelId = value; } }
        private long _lSubChannelId = 0L;

        public string sLocation { get { return _sLocation; } set { _sLocation = value; } }
        private string _sLocation = "";

        public int iCdnPolicyLevel { get { return _iCdnPolicyLevel; } set { _iCdnPolicyLevel = value; } }
        private int _iCdnPolicyLevel = 0;

        public int iGameType { get { return _iGameType; } set { _iGameType = value; } }
        private int _iGameType = 0;

        /// <summary>
        /// A string-to-string map sent under tag 30. It is null until set, and its keys and values
        /// are free-form strings as far as this struct is concerned.
        /// </summary>
        public Dictionary<string, string> mMiscInfo { get; set;}

        public int iShortChannel { get { return _iShortChannel; } set { _iShortChannel = value; } }
        private int _iShortChannel = 0;

        public int iRoomId { get { return _iRoomId; } set { _iRoomId = value; } }
        private int _iRoomId = 0;

        /// <summary>
        /// Despite its prefix this is declared int, so it is encoded and decoded as an integer
        /// under tag 33 and not as a boolean.
        /// </summary>
        public int bIsRoomSecret { get { return _bIsRoomSecret; } set { _bIsRoomSecret = value; } }
        private int _bIsRoomSecret = 0;

        public int iHashPolicy { get { return _iHashPolicy; } set { _iHashPolicy = value; } }
        private int _iHashPolicy = 0;

        /// <summary>
        /// Writes every property under its tag in ascending order, 0 through 34. The tag numbers
        /// are the wire contract, not the property names: renumbering, reusing or reordering a tag
        /// breaks decoding by any peer that uses the same layout, and a new field needs an unused
        /// tag here and in ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lPresenterUid, 0);
            _os.Write(this.iGameId, 1);
            // Every string field in this method passes true as a third argument, and no scalar or
            // collection does. Keep that pattern when adding a string field.
            _os.Write(this.sGameName, 2, true);
            _os.Write(this.iRandomRange, 3);
            _os.Write(this.iStreamType, 4);
            // The cast to object makes the compiler pick the general Write(object, int) overload
            // for the list. vCdnList and vMultiStreamInfo use the same cast.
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
            // The cast to the non-generic IDictionary selects the map overload of Write for
            // mMiscInfo.
            _os.Write((System.Collections.IDictionary)this.mMiscInfo, 30);
            _os.Write(this.iShortChannel, 31);
            _os.Write(this.iRoomId, 32);
            _os.Write(this.bIsRoomSecret, 33);
            _os.Write(this.iHashPolicy, 34);
        }

        /// <summary>
        /// Each Read passes the property's current value as the fallback and false as the required
        /// flag, so a tag missing from the stream leaves that property unchanged. On a fresh
        /// instance that means the initializer. On a reused instance it means the value left by the
        /// previous decode or assignment, not a reset.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lPresenterUid = _is.Read(this.lPresenterUid, 0, false);
            this.iGameId = _is.Read(this.iGameId, 1, false);
            this.sGameName = _is.Read(this.sGameName, 2, false);
            this.iRandomRange = _is.Read(this.iRandomRange, 3, false);
            this.iStreamType = _is.Read(this.iStreamType, 4, false);
            // The stream returns object for collections, so each list and map read is cast back to
            // its declared type. The current value is passed in as the template for decoding.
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
            // Casts the decoded map back to Dictionary<string, string> for tag 30, the only map in
            // this struct.
            this.mMiscInfo = (Dictionary<string, string>)_is.Read(this.mMiscInfo, 30, false);
            this.iShortChannel = _is.Read(this.iShortChannel, 31, false);
            this.iRoomId = _is.Read(this.iRoomId, 32, false);
            this.bIsRoomSecret = _is.Read(this.bIsRoomSecret, 33, false);
            this.iHashPolicy = _is.Read(this.iHashPolicy, 34, false);
        }

        /// <summary>
        /// Prints each field with its name through a JceDisplayer at indentation _level, in the
        /// same order as the tags. The generic Display overloads handle the lists and the map so
        /// that their elements are printed too.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, (int)_level);
            _ds.Display(this.lPresenterUid, "lPresenterUid");
            _ds.Display(this.iGameId, "iGameId");
            _ds.Display(this.sGameName, "sGameName");
            _ds.Display(this.iRandomRange, "iRandomRange");
            _ds.Display(this.iStreamType, "iStreamType");
            _ds.Display<StreamInfo>(this.vStreamInfo, "vStreamInfo");
            _ds.Display<string>(this.vCdnList, "vCdnList");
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
            _ds.Display<MultiStreamInfo>(this.vMultiStreamInfo, "vMultiStreamInfo");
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
            _ds.Display<string, string>(this.mMiscInfo, "mMiscInfo");
            _ds.Display(this.iShortChannel, "iShortChannel");
            _ds.Display(this.iRoomId, "iRoomId");
            _ds.Display(this.bIsRoomSecret, "bIsRoomSecret");
            _ds.Display(this.iHashPolicy, "iHashPolicy");
        }
    }
}
