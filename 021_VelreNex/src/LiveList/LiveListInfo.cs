/*
 * Holds one live-list entry as a JCE struct with 45 values: user identity, room and host
 * addresses, game, live channel, audience counts, display and payment flags, times, a map of
 * CornerInfo values and a nested ImgRecInfo. WriteTo puts each value on a JceOutputStream under a
 * fixed numeric tag from 0 to 44. ReadFrom takes the values back from a JceInputStream under the
 * same tags, and Display prints them by name through a JceDisplayer. All three methods go through
 * the values in the same order, so the tag list shared by WriteTo and ReadFrom is the contract
 * with whatever encodes or decodes the other side. Nothing checks or converts a value on its way
 * in or out.
 */
using System.Text;
using Wup.Jce;
using System.Collections.Generic;
namespace LiveList
{
    /// <summary>
    /// Sealed, so no subclass can add to this tag layout. A new value needs its own unused tag
    /// added to WriteTo, ReadFrom and Display together, because reusing a number from 0 to 44 would
    /// clash with an existing value on the wire.
    /// </summary>
    public sealed  class LiveListInfo : JceStruct
    {
        /// <summary>
        /// Every backing field starts at 0 or an empty string. A freshly constructed instance
        /// therefore writes those values under each tag unless a property is set first.
        /// </summary>
        private long _lUid = 0;
        /// <summary>
        /// _sNick is declared before _lYyid, but the tags put lYyid at 1 and sNick at 2.
        /// Declaration order has no effect on the encoding; only the tag numbers in WriteTo and
        /// ReadFrom do.
        /// </summary>
        private string _sNick = "";
        private long _lYyid = 0;
        private int _iSex = 0;
        private int _iLevel = 0;
        private string _sAvatar180 = "";
        private long _lProfileRoom = 0;
        private string _sPrivateHost = "";
        private string _sProfileHomeHost = "";
        private int _iIsPlatinum = 0;
        private long _lActivityId = 0;
        private long _lActivityCount = 0;
        private int _iGid = 0;
        private int _iGameId = 0;
        private string _sGameFullName = "";
        private string _sGameHostName = "";
        private int _iBussType = 0;
        private long _lLiveId = 0;
        private long _lChannel = 0;
        private long _lLiveChannel = 0;
        private long _lUserCount = 0;
        private long _lTotalCount = 0;
        private string _sRoomName = "";
        private string _sIntroduction = "";
        private string _sPreviewUrl = "";
        private int _iLiveSourceType = 0;
        private int _iScreenType = 0;
        private string _sScreenshot = "";
        private int _iIsSecret = 0;
        private int _iCameraOpen = 0;
        private int _iIsBluRay = 0;
        private string _sBluRayMBitRate = "";
        private int _iBitRate = 0;
        private long _lLiveCompatibleFlag = 0;
        private int _iRecommendStatus = 0;
        private string _sRecommendTagName = "";
        private int _iIsRoomPay = 0;
        private string _sRoomPayTag = "";
        private int _iIsWatchTogetherVip = 0;
        private int _iStartTime = 0;
        private int _iTime = 0;
        private int _iUpdateCacheTime = 0;
        private int _iIsGaming = 0;

        /// <summary>
        /// The properties pass values straight to their backing fields with no range or null check.
        /// A string property can therefore be set to null, and a count can be set to a negative
        /// number.
        /// </summary>
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        /// <summary>
        /// The property order follows the tag order, lUid 0 then lYyid 1 then sNick 2, rather than
        /// the order of the backing fields above.
        /// </summary>
        public long lYyid
        {
            get { return _lYyid; }
            set { _lYyid = value; }
        }

        public string sNick
        {
            get { return _sNick; }
            set { _sNick = value; }
        }

        public int iSex
        {
            get { return _iSex; }
            set { _iSex = value; }
        }

        public int iLevel
        {
            get { return _iLevel; }
            set { _iLevel = value; }
        }

        public string sAvatar180
        {
            get { return _sAvatar180; }
            set { _sAvatar180 = value; }
        }

        public long lProfileRoom
        {
            get { return _lProfileRoom; }
            set { _lProfileRoom = value; }
        }

        public string sPrivateHost
        {
            get { return _sPrivateHost; }
            set { _sPrivateHost = value; }
        }

        public string sProfileHomeHost
        {
            get { return _sProfileHomeHost; }
            set { _sProfileHomeHost = value; }
        }
        
        public int iIsPlatinum
        {
            get { return _iIsPlatinum; }
            set { _iIsPlatinum = value; }
        }

        public long lActivityId
        {
            get { return _lActivityId; }
            set { _lActivityId = value; }
        }

        public long lActivityCount
        {
            get { return _lActivityCount; }
            set { _lActivityCount = value; }
        }

        public int iGid
        {
            get { return _iGid; }
            set { _iGid = value; }
        }

        public int iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }

        public string sGameFullName
        {
            get { return _sGameFullName; }
            set { _sGameFullName = value; }
        }

        public string sGameHostName
        {
            get { return _sGameHostName; }
            set { _sGameHostName = value; }
        }

        public int iBussType
        {
            get { return _iBussType; }
            set { _iBussType = value; }
        }

        public long lLiveId
        {
            get { return _lLiveId; }
            set { _lLiveId = value; }
        }

        public long lChannel
        {
            get { return _lChannel; }
            set { _lChannel = value; }
        }

        public long lLiveChannel
        {
            get { return _lLiveChannel; }
            set { _lLiveChannel = value; }
        }

        public long lUserCount
        {
            get { return _lUserCount; }
            set { _lUserCount = value; }
        }

        public long lTotalCount
        {
            get { return _lTotalCount; }
            set { _lTotalCount = value; }
        }

        public string sRoomName
        {
            get { return _sRoomName; }
            set { _sRoomName = value; }
        }

        public string sIntroduction
        {
            get { return _sIntroduction; }
            set { _sIntroduction = value; }
        }

        public string sPreviewUrl
        {
            get { return _sPreviewUrl; }
            set { _sPreviewUrl = value; }
        }

        public int iLiveSourceType
        {
            get { return _iLiveSourceType; }
            set { _iLiveSourceType = value; }
        }

        public int iScreenType
        {
            get { return _iScreenType; }
            set { _iScreenType = value; }
        }

        public string sScreenshot
        {
            get { return _sScreenshot; }
            set { _sScreenshot = value; }
        }

        public int iIsSecret
        {
            get { return _iIsSecret; }
            set { _iIsSecret = value; }
        }

        public int iCameraOpen
        {
            get { return _iCameraOpen; }
            set { _iCameraOpen = value; }
        }

        public int iIsBluRay
        {
            get { return _iIsBluRay; }
            set { _iIsBluRay = value; }
        }

        public string sBluRayMBitRate
        {
            get { return _sBluRayMBitRate; }
            set { _sBluRayMBitRate = value; }
        }

        public int iBitRate
        {
            get { return _iBitRate; }
            set { _iBitRate = value; }
        }

        public long lLiveCompatibleFlag
        {
            get { return _lLiveCompatibleFlag; }
            set { _lLiveCompatibleFlag = value; }
        }

        public int iRecommendStatus
        {
            get { return _iRecommendStatus; }
            set { _iRecommendStatus = value; }
        }

        public string sRecommendTagName
        {
            get { return _sRecommendTagName; }
            set { _sRecommendTagName = value; }
        }

        public int iIsRoomPay
        {
            get { return _iIsRoomPay; }
            set { _iIsRoomPay = value; }
        }

        public string sRoomPayTag
        {
            get { return _sRoomPayTag; }
            set { _sRoomPayTag = value; }
        }

        public int iIsWatchTogetherVip
        {
            get { return _iIsWatchTogetherVip; }
            set { _iIsWatchTogetherVip = value; }
        }

        public int iStartTime
        {
            get { return _iStartTime; }
            set { _iStartTime = value; }
        }

        public int iTime
        {
            get { return _iTime; }
            set { _iTime = value; }
        }

        public int iUpdateCacheTime
        {
            get { return _iUpdateCacheTime; }
            set { _iUpdateCacheTime = value; }
        }

        /// <summary>
        /// Unlike the other values, this auto-property has no initializer, so it is null on a new
        /// instance until it is assigned or filled by ReadFrom.
        /// </summary>
        public Dictionary<string, CornerInfo> mpCorner
        {
            get;
            set;
        }

        /// <summary>
        /// Like mpCorner, this starts as null because it has no backing field with a default. It is
        /// the only value whose type is another struct rather than a primitive, string or map.
        /// </summary>
        public ImgRecInfo tImgRecInfo
        {
            get;
            set;
        }

        /// <summary>
        /// iIsGaming is declared after the two auto-properties and takes the last tag, 44, after
        /// mpCorner at 42 and tImgRecInfo at 43.
        /// </summary>
        public int iIsGaming
        {
            get { return _iIsGaming; }
            set { _iIsGaming = value; }
        }
        
        /// <summary>
        /// Writes all 45 values in ascending tag order, from lUid at 0 to iIsGaming at 44, reading
        /// each through its property rather than its field. Each call's overload is picked by the
        /// property's static type, so long, int, string, dictionary and struct values each reach
        /// the stream's matching Write.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // Each tag here must match the one used for the same property in ReadFrom. If only one
            // side changes, that value is decoded under another property's tag.
            _os.Write(this.lUid, 0);
            _os.Write(this.lYyid, 1);
            // String writes pass a third argument, true, which the numeric writes do not. Its
            // effect belongs to JceOutputStream, and the same argument appears on all eleven
            // string tags.
            _os.Write(this.sNick, 2, true);
            _os.Write(this.iSex, 3);
            _os.Write(this.iLevel, 4);
            _os.Write(this.sAvatar180, 5, true);
            _os.Write(this.lProfileRoom, 6);
            _os.Write(this.sPrivateHost, 7, true);
            _os.Write(this.sProfileHomeHost, 8, true);
            _os.Write(this.iIsPlatinum, 9);
            _os.Write(this.lActivityId, 10);
            _os.Write(this.lActivityCount, 11);
            _os.Write(this.iGid, 12);
            _os.Write(this.iGameId, 13);
            _os.Write(this.sGameFullName, 14, true);
            _os.Write(this.sGameHostName, 15, true);
            // iBussType through lTotalCount fill tags 16 to 21 in one run, so inserting a value
            // here would shift nothing else only if it takes a new tag number instead of
            // renumbering these.
            _os.Write(this.iBussType, 16);
            _os.Write(this.lLiveId, 17);
            _os.Write(this.lChannel, 18);
            _os.Write(this.lLiveChannel, 19);
            _os.Write(this.lUserCount, 20);
            _os.Write(this.lTotalCount, 21);
            _os.Write(this.sRoomName, 22, true);
            _os.Write(this.sIntroduction, 23, true);
            _os.Write(this.sPreviewUrl, 24, true);
            _os.Write(this.iLiveSourceType, 25);
            _os.Write(this.iScreenType, 26);
            _os.Write(this.sScreenshot, 27, true);
            _os.Write(this.iIsSecret, 28);
            _os.Write(this.iCameraOpen, 29);
            _os.Write(this.iIsBluRay, 30);
            _os.Write(this.sBluRayMBitRate, 31, true);
            _os.Write(this.iBitRate, 32);
            _os.Write(this.lLiveCompatibleFlag, 33);
            _os.Write(this.iRecommendStatus, 34);
            _os.Write(this.sRecommendTagName, 35, true);
            _os.Write(this.iIsRoomPay, 36);
            _os.Write(this.sRoomPayTag, 37, true);
            _os.Write(this.iIsWatchTogetherVip, 38);
            _os.Write(this.iStartTime, 39);
            _os.Write(this.iTime, 40);
            _os.Write(this.iUpdateCacheTime, 41);
            // The map is written as it stands in the property, including when it was never set and
            // is still null. Tag 42 is the only map in the struct.
            _os.Write(this.mpCorner, 42);
            // tImgRecInfo goes out as a nested struct under tag 43, and its own contents are
            // written by its type rather than by this method.
            _os.Write(this.tImgRecInfo, 43);
            _os.Write(this.iIsGaming, 44);
        }

        /// <summary>
        /// Each Read gets the property's current value, the tag and false, and its return value
        /// replaces the property. Passing the current value lets C# choose the overload by type, so
        /// a long tag is read as long and a string tag as string. The false is the same on all 45
        /// reads, so this method marks no tag as required.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // The reads follow the same ascending tag order as WriteTo, 0 to 44, so one pass over
            // the input matches the layout the writer produced.
            this.lUid = _is.Read(this.lUid, 0, false);
            this.lYyid = _is.Read(this.lYyid, 1, false);
            // sNick gets tag 2 here just as in WriteTo, even though its backing field is declared
            // before lYyid's.
            this.sNick = _is.Read(this.sNick, 2, false);
            this.iSex = _is.Read(this.iSex, 3, false);
            this.iLevel = _is.Read(this.iLevel, 4, false);
            this.sAvatar180 = _is.Read(this.sAvatar180, 5, false);
            this.lProfileRoom = _is.Read(this.lProfileRoom, 6, false);
            this.sPrivateHost = _is.Read(this.sPrivateHost, 7, false);
            this.sProfileHomeHost = _is.Read(this.sProfileHomeHost, 8, false);
            this.iIsPlatinum = _is.Read(this.iIsPlatinum, 9, false);
            this.lActivityId = _is.Read(this.lActivityId, 10, false);
            this.lActivityCount = _is.Read(this.lActivityCount, 11, false);
            this.iGid = _is.Read(this.iGid, 12, false);
            this.iGameId = _is.Read(this.iGameId, 13, false);
            this.sGameFullName = _is.Read(this.sGameFullName, 14, false);
            this.sGameHostName = _is.Read(this.sGameHostName, 15, false);
            this.iBussType = _is.Read(this.iBussType, 16, false);
            this.lLiveId = _is.Read(this.lLiveId, 17, false);
            this.lChannel = _is.Read(this.lChannel, 18, false);
            this.lLiveChannel = _is.Read(this.lLiveChannel, 19, false);
            this.lUserCount = _is.Read(this.lUserCount, 20, false);
            this.lTotalCount = _is.Read(this.lTotalCount, 21, false);
            // sRoomName, sIntroduction and sPreviewUrl sit at tags 22 to 24, between the counts at
            // 20 and 21 and the source and screen types at 25 and 26.
            this.sRoomName = _is.Read(this.sRoomName, 22, false);
            this.sIntroduction = _is.Read(this.sIntroduction, 23, false);
            this.sPreviewUrl = _is.Read(this.sPreviewUrl, 24, false);
            this.iLiveSourceType = _is.Read(this.iLiveSourceType, 25, false);
            this.iScreenType = _is.Read(this.iScreenType, 26, false);
            this.sScreenshot = _is.Read(this.sScreenshot, 27, false);
            this.iIsSecret = _is.Read(this.iIsSecret, 28, false);
            this.iCameraOpen = _is.Read(this.iCameraOpen, 29, false);
            this.iIsBluRay = _is.Read(this.iIsBluRay, 30, false);
            this.sBluRayMBitRate = _is.Read(this.sBluRayMBitRate, 31, false);
            this.iBitRate = _is.Read(this.iBitRate, 32, false);
            this.lLiveCompatibleFlag = _is.Read(this.lLiveCompatibleFlag, 33, false);
            this.iRecommendStatus = _is.Read(this.iRecommendStatus, 34, false);
            this.sRecommendTagName = _is.Read(this.sRecommendTagName, 35, false);
            this.iIsRoomPay = _is.Read(this.iIsRoomPay, 36, false);
            this.sRoomPayTag = _is.Read(this.sRoomPayTag, 37, false);
            this.iIsWatchTogetherVip = _is.Read(this.iIsWatchTogetherVip, 38, false);
            this.iStartTime = _is.Read(this.iStartTime, 39, false);
            this.iTime = _is.Read(this.iTime, 40, false);
            this.iUpdateCacheTime = _is.Read(this.iUpdateCacheTime, 41, false);
            // On an instance that was never assigned mpCorner or tImgRecInfo, these two reads get
            // null as their first argument. Every other read gets at least its field default of 0
            // or an empty string, unless the property was set to null earlier.
            this.mpCorner = _is.Read(this.mpCorner, 42, false);
            this.tImgRecInfo = _is.Read(this.tImgRecInfo, 43, false);
            // iIsGaming is read last at tag 44 and mirrors the last write in WriteTo, keeping the
            // two methods the same length.
            this.iIsGaming = _is.Read(this.iIsGaming, 44, false);
        }

        /// <summary>
        /// Appends each value with its name to the given builder. The builder and _level go once
        /// into a single JceDisplayer, and that displayer prints every value in the same order as
        /// WriteTo.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            // Every Display call below goes through this one displayer, so all 45 entries share
            // the same builder and level.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            // The labels are string literals, not taken from the property names. Renaming a
            // property leaves its printed label unchanged until the literal here is edited as
            // well.
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.lYyid, "lYyid");
            _ds.Display(this.sNick, "sNick");
            _ds.Display(this.iSex, "iSex");
            _ds.Display(this.iLevel, "iLevel");
            _ds.Display(this.sAvatar180, "sAvatar180");
            _ds.Display(this.lProfileRoom, "lProfileRoom");
            _ds.Display(this.sPrivateHost, "sPrivateHost");
            _ds.Display(this.sProfileHomeHost, "sProfileHomeHost");
            _ds.Display(this.iIsPlatinum, "iIsPlatinum");
            _ds.Display(this.lActivityId, "lActivityId");
            _ds.Display(this.lActivityCount, "lActivityCount");
            _ds.Display(this.iGid, "iGid");
            _ds.Display(this.iGameId, "iGameId");
            _ds.Display(this.sGameFullName, "sGameFullName");
            _ds.Display(this.sGameHostName, "sGameHostName");
            _ds.Display(this.iBussType, "iBussType");
            _ds.Display(this.lLiveId, "lLiveId");
            _ds.Display(this.lChannel, "lChannel");
            _ds.Display(this.lLiveChannel, "lLiveChannel");
            _ds.Display(this.lUserCount, "lUserCount");
            _ds.Display(this.lTotalCount, "lTotalCount");
            _ds.Display(this.sRoomName, "sRoomName");
            _ds.Display(this.sIntroduction, "sIntroduction");
            _ds.Display(this.sPreviewUrl, "sPreviewUrl");
            _ds.Display(this.iLiveSourceType, "iLiveSourceType");
            _ds.Display(this.iScreenType, "iScreenType");
            _ds.Display(this.sScreenshot, "sScreenshot");
            _ds.Display(this.iIsSecret, "iIsSecret");
            _ds.Display(this.iCameraOpen, "iCameraOpen");
            _ds.Display(this.iIsBluRay, "iIsBluRay");
            _ds.Display(this.sBluRayMBitRate, "sBluRayMBitRate");
            _ds.Display(this.iBitRate, "iBitRate");
            _ds.Display(this.lLiveCompatibleFlag, "lLiveCompatibleFlag");
            _ds.Display(this.iRecommendStatus, "iRecommendStatus");
            _ds.Display(this.sRecommendTagName, "sRecommendTagName");
            _ds.Display(this.iIsRoomPay, "iIsRoomPay");
            _ds.Display(this.sRoomPayTag, "sRoomPayTag");
            _ds.Display(this.iIsWatchTogetherVip, "iIsWatchTogetherVip");
            _ds.Display(this.iStartTime, "iStartTime");
            _ds.Display(this.iTime, "iTime");
            _ds.Display(this.iUpdateCacheTime, "iUpdateCacheTime");
            // mpCorner and tImgRecInfo go to the displayer as they are, so a null from a fresh
            // instance reaches Display just as it reaches WriteTo.
            _ds.Display(this.mpCorner, "mpCorner");
            _ds.Display(this.tImgRecInfo, "tImgRecInfo");
            // The last label printed is iIsGaming, matching the last tag written and read.
            _ds.Display(this.iIsGaming, "iIsGaming");
        }
    }

}
