/*
 * Holds one presenter's profile and live-room details as a Jce struct, with each value kept in a
 * private backing field behind a plain get/set property. WriteTo encodes the fields as tags 0
 * through 28, ReadFrom decodes the same tags back into the properties, and Display prints them by
 * name into a StringBuilder at a given indent level. The three methods share only these
 * properties, so a value survives a round trip only if its tag number is the same in WriteTo and
 * ReadFrom. String fields start as empty strings and numbers at zero, while the nested tTag starts
 * null until a caller or ReadFrom assigns it.
 */
using Wup.Jce;

namespace ZENTERIX
{
    // 主播信息
    public sealed class SSPresenterInfo : JceStruct
    {
        // 主播id
        private long _lPresenterId = 0;
        /// <summary>
        /// Setters like this one assign the backing field directly with no range or null check, so
        /// whatever is assigned, including a null string, is exactly what WriteTo later passes to
        /// the stream.
        /// </summary>
        public long lPresenterId
        {
            get { return _lPresenterId; }
            set { _lPresenterId = value; }
        }

        // 主播昵称
        private string _sNickName = "";
        public string sNickName
        {
            get { return _sNickName; }
            set { _sNickName = value; }
        }

        // 关注数
        private long _lSubscribe = 0;
        public long lSubscribe
        {
            get { return _lSubscribe; }
            set { _lSubscribe = value; }
        }

        // 是否在线
        private bool _bLive = false;
        /// <summary>
        /// bLive starts as false, so a struct built in code without setting it is written out with
        /// tag 3 as false.
        /// </summary>
        public bool bLive
        {
            get { return _bLive; }
            set { _bLive = value; }
        }

        // 频道id
        private long _lTid = 0;
        public long lTid
        {
            get { return _lTid; }
            set { _lTid = value; }
        }

        // 子频道id
        private long _lSTid = 0;
        public long lSTid
        {
            get { return _lSTid; }
            set { _lSTid = value; }
        }

        // 群id
        private long _lSid = 0;
        public long lSid
        {
            get { return _lSid; }
            set { _lSid = value; }
        }

        // 群名
        private string _sSidName = "";
        public string sSidName
        {
            get { return _sSidName; }
            set { _sSidName = value; }
        }

        // 自定义名字
        public MSProfileTag tTag { get; set; }

        // 直播大图url
        private string _sAvatarUrl = "";
        public string sAvatarUrl
        {
            get { return _sAvatarUrl; }
            set { _sAvatarUrl = value; }
        }

        // 直播间的简介
        private string _sLiveIntro = "";
        public string sLiveIntro
        {
            get { return _sLiveIntro; }
            set { _sLiveIntro = value; }
        }

        // 游戏分类id
        private int _iGameId = 0;
        public int iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }

        // 直播的游戏名
        private string _sGameName = "";
        public string sGameName
        {
            get { return _sGameName; }
            set { _sGameName = value; }
        }

        // 观看数
        private long _lAttendeeCount = 0;
        public long lAttendeeCount
        {
            get { return _lAttendeeCount; }
            set { _lAttendeeCount = value; }
        }

        // 昵称
        private string _sSimpleNick = "";
        public string sSimpleNick
        {
            get { return _sSimpleNick; }
            set { _sSimpleNick = value; }
        }

        // 平台类型
        private int _iSourceType = 0;
        public int iSourceType
        {
            get { return _iSourceType; }
            set { _iSourceType = value; }
        }

        // 屏幕类型 1横版 2竖版
        private int _iScreenType = 0;
        /// <summary>
        /// The default of 0 matches neither of the two values named in the comment above (1 or 2),
        /// so a struct built without setting this carries a screen type outside that pair.
        /// </summary>
        public int iScreenType
        {
            get { return _iScreenType; }
            set { _iScreenType = value; }
        }

        // av相关
        private long _lImid = 0;
        public long lImid
        {
            get { return _lImid; }
            set { _lImid = value; }
        }

        // av相关
        private string _sPrivateHost = "";
        public string sPrivateHost
        {
            get { return _sPrivateHost; }
            set { _sPrivateHost = value; }
        }

        // 排序，越大越靠前
        private int _iSortIdx = 0;
        public int iSortIdx
        {
            get { return _iSortIdx; }
            set { _iSortIdx = value; }
        }

        // 直播间开播兼容支持能力，0.h5+端，1：flash端
        private long _lLiveCompatibleFlag = 0;
        /// <summary>
        /// Although the comment above names only the values 0 and 1, the field is a long and the
        /// setter accepts any long without checking.
        /// </summary>
        public long lLiveCompatibleFlag
        {
            get { return _lLiveCompatibleFlag; }
            set { _lLiveCompatibleFlag = value; }
        }

        // 所属活动ID，0=正常媒体场ID>0=活动场（内含ID0 + ID1）<0=特殊活动场
        private int _iAid = 0;
        public int iAid
        {
            get { return _iAid; }
            set { _iAid = value; }
        }

        // 开播时间
        private int _iRecLiveTime = 0;
        public int iRecLiveTime
        {
            get { return _iRecLiveTime; }
            set { _iRecLiveTime = value; }
        }

        // 直播的游戏名
        private string _sRecGameName = "";
        /// <summary>
        /// sRecGameName is separate from sGameName even though both carry the same label; it uses
        /// tag 23 while sGameName uses tag 12, and each is written, read and displayed on its own.
        /// </summary>
        public string sRecGameName
        {
            get { return _sRecGameName; }
            set { _sRecGameName = value; }
        }

        // 等级
        private int _iLevel = 0;
        public int iLevel
        {
            get { return _iLevel; }
            set { _iLevel = value; }
        }

        // 预约标题信息
        private string _sRecommendedText = "";
        public string sRecommendedText
        {
            get { return _sRecommendedText; }
            set { _sRecommendedText = value; }
        }

        // 房间号（老房间号，后续房间号若进行切换可能存在老房间号归零的情况）
        private int _iRoomId = 0;
        public int iRoomId
        {
            get { return _iRoomId; }
            set { _iRoomId = value; }
        }

        // 微博房间号
        private int _iRoomIdWb = 0;
        /// <summary>
        /// iRoomIdWb, iRoomId and sZenterixId are three independent identifiers; nothing in this
        /// class links or derives one from another.
        /// </summary>
        public int iRoomIdWb
        {
            get { return _iRoomIdWb; }
            set { _iRoomIdWb = value; }
        }

        // 平台号
        private string _sZenterixId = "";
        public string sZenterixId
        {
            get { return _sZenterixId; }
            set { _sZenterixId = value; }
        }

        #region Serialization.

        /// <summary>
        /// Writes every field in ascending tag order from 0 to 28. Only the string fields take the
        /// extra true argument, while numbers, bools and the nested tTag do not, so a new field
        /// should follow the same pattern and take the next unused tag, 29. The tag numbers form
        /// the encoded contract, so renumbering an existing field breaks decoding for any peer that
        /// uses the old numbering.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPresenterId, 0);
            _os.Write(sNickName, 1, true);
            _os.Write(lSubscribe, 2);
            _os.Write(bLive, 3);
            _os.Write(lTid, 4);
            _os.Write(lSTid, 5);
            _os.Write(lSid, 6);
            _os.Write(sSidName, 7, true);
            // tTag has no initializer, so unless a caller has set it, the value passed for tag 8
            // is null.
            _os.Write(tTag, 8);
            _os.Write(sAvatarUrl, 9, true);
            _os.Write(sLiveIntro, 10, true);
            _os.Write(iGameId, 11);
            _os.Write(sGameName, 12, true);
            _os.Write(lAttendeeCount, 13);
            _os.Write(sSimpleNick, 14, true);
            _os.Write(iSourceType, 15);
            _os.Write(iScreenType, 16);
            _os.Write(lImid, 17);
            _os.Write(sPrivateHost, 18, true);
            _os.Write(iSortIdx, 19);
            _os.Write(lLiveCompatibleFlag, 20);
            _os.Write(iAid, 21);
            _os.Write(iRecLiveTime, 22);
            _os.Write(sRecGameName, 23, true);
            _os.Write(iLevel, 24);
            _os.Write(sRecommendedText, 25, true);
            _os.Write(iRoomId, 26);
            _os.Write(iRoomIdWb, 27);
            _os.Write(sZenterixId, 28, true);
        }

        /// <summary>
        /// Each Read call receives the field's current value together with its tag and false, which
        /// marks the tag as not required. The result then overwrites the property. The tags here
        /// must mirror WriteTo one for one.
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
            // The nested struct comes back through a Read overload whose result has to be cast to
            // MSProfileTag. The current tTag is passed in alongside tag 8.
            tTag = (MSProfileTag)_is.Read(tTag, 8, false);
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
            iAid = _is.Read(iAid, 21, false);
            iRecLiveTime = _is.Read(iRecLiveTime, 22, false);
            sRecGameName = _is.Read(sRecGameName, 23, false);
            iLevel = _is.Read(iLevel, 24, false);
            sRecommendedText = _is.Read(sRecommendedText, 25, false);
            iRoomId = _is.Read(iRoomId, 26, false);
            iRoomIdWb = _is.Read(iRoomIdWb, 27, false);
            sZenterixId = _is.Read(sZenterixId, 28, false);
        }

        /// <summary>
        /// Builds a JceDisplayer over the given builder and indent level, then prints every field
        /// under its property name in the same order as the tags, so output lines up with the
        /// encoded layout.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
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
            _ds.Display(sZenterixId, "sZenterixId");
        }

        #endregion
    }
}
