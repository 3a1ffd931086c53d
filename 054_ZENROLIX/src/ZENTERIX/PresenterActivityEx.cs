/*
 * Describes one presenter with a nested ActivityEx, a uid and lYYId, nick and avatar strings, a
 * live flag with a nested GameLiveInfo, a level, subscription fields, gender, fan counts,
 * sDiamondUrl, and flags for presenter, certification and room. WriteTo writes these nineteen
 * fields under tags 0 to 18 in order. ReadFrom reads them back under the same tags in the same
 * order, and Display prints them in that order too. PersonalPageDataRsp holds a list of these
 * under its tag 7.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class PresenterActivityEx : JceStruct
    {
        private long _lUid;
        private long _lYYId;
        /// <summary>
        /// The strings start empty rather than null, so an absent tag 3, 4 or 15 yields an empty
        /// string.
        /// </summary>
        private string _sNick = "";
        private string _sAvatar = "";
        /// <summary>
        /// bLive is the only numeric or boolean field here that does not start at its type's
        /// default. It begins true, so a stream missing tag 5 reads as live.
        /// </summary>
        private bool _bLive = true;
        private int _iLevel;
        private int _iCanBeSubscribed;
        private int _iSubscribeStatus;
        /// <summary>
        /// lSubscribeCount is a long while the other counts are int. Changing its type changes
        /// which Write and Read overloads run for tag 10.
        /// </summary>
        private long _lSubscribeCount;
        private int _iGender;
        private int _iFansNum;
        private int _iDiamondFansNum;
        private int _iDiamondFansQuota;
        private string _sDiamondUrl = "";
        private int _iIsPresenter;
        private int _iCertified;
        private int _iRoomId;

        /// <summary>
        /// tAct and tLive have no initializer. They stay null until they are assigned or read from
        /// tags 0 and 6.
        /// </summary>
        public ActivityEx tAct { get; set; }

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        public long lYYId
        {
            get { return _lYYId; }
            set { _lYYId = value; }
        }

        public string sNick
        {
            get { return _sNick; }
            set { _sNick = value; }
        }

        public string sAvatar
        {
            get { return _sAvatar; }
            set { _sAvatar = value; }
        }

        public bool bLive
        {
            get { return _bLive; }
            set { _bLive = value; }
        }

        public GameLiveInfo tLive { get; set; }

        public int iLevel
        {
            get { return _iLevel; }
            set { _iLevel = value; }
        }

        public int iCanBeSubscribed
        {
            get { return _iCanBeSubscribed; }
            set { _iCanBeSubscribed = value; }
        }

        public int iSubscribeStatus
        {
            get { return _iSubscribeStatus; }
            set { _iSubscribeStatus = value; }
        }

        public long lSubscribeCount
        {
            get { return _lSubscribeCount; }
            set { _lSubscribeCount = value; }
        }

        public int iGender
        {
            get { return _iGender; }
            set { _iGender = value; }
        }

        public int iFansNum
        {
            get { return _iFansNum; }
            set { _iFansNum = value; }
        }

        public int iDiamondFansNum
        {
            get { return _iDiamondFansNum; }
            set { _iDiamondFansNum = value; }
        }

        public int iDiamondFansQuota
        {
            get { return _iDiamondFansQuota; }
            set { _iDiamondFansQuota = value; }
        }

        public string sDiamondUrl
        {
            get { return _sDiamondUrl; }
            set { _sDiamondUrl = value; }
        }

        public int iIsPresenter
        {
            get { return _iIsPresenter; }
            set { _iIsPresenter = value; }
        }

        public int iCertified
        {
            get { return _iCertified; }
            set { _iCertified = value; }
        }

        public int iRoomId
        {
            get { return _iRoomId; }
            set { _iRoomId = value; }
        }

        /// <summary>
        /// Tags must stay ascending and match ReadFrom one to one. A new field should take tag 19
        /// or higher rather than renumbering the existing ones, because both ends of the stream
        /// must agree on each tag number.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // The nested structs are cast to JceStruct so that C# picks the struct overload of
            // Write for tags 0 and 6.
            _os.Write((JceStruct)tAct, 0);
            _os.Write(lUid, 1);
            _os.Write(lYYId, 2);
            _os.Write(sNick, 3, false);
            _os.Write(sAvatar, 4, false);
            _os.Write(bLive, 5);
            _os.Write((JceStruct)tLive, 6);
            _os.Write(iLevel, 7);
            _os.Write(iCanBeSubscribed, 8);
            _os.Write(iSubscribeStatus, 9);
            _os.Write(lSubscribeCount, 10);
            _os.Write(iGender, 11);
            _os.Write(iFansNum, 12);
            _os.Write(iDiamondFansNum, 13);
            _os.Write(iDiamondFansQuota, 14);
            _os.Write(sDiamondUrl, 15, false);
            _os.Write(iIsPresenter, 16);
            _os.Write(iCertified, 17);
            _os.Write(iRoomId, 18);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Read<T> returns object, so each nested result is cast back. The current tAct is
            // passed as the fallback for when tag 0 is absent.
            tAct = (ActivityEx)_is.Read<ActivityEx>(tAct, 0, false);
            lUid = _is.Read(lUid, 1, false);
            lYYId = _is.Read(lYYId, 2, false);
            sNick = _is.Read(sNick, 3, false);
            sAvatar = _is.Read(sAvatar, 4, false);
            bLive = _is.Read(bLive, 5, false);
            tLive = (GameLiveInfo)_is.Read<GameLiveInfo>(tLive, 6, false);
            iLevel = _is.Read(iLevel, 7, false);
            iCanBeSubscribed = _is.Read(iCanBeSubscribed, 8, false);
            iSubscribeStatus = _is.Read(iSubscribeStatus, 9, false);
            lSubscribeCount = _is.Read(lSubscribeCount, 10, false);
            iGender = _is.Read(iGender, 11, false);
            iFansNum = _is.Read(iFansNum, 12, false);
            iDiamondFansNum = _is.Read(iDiamondFansNum, 13, false);
            iDiamondFansQuota = _is.Read(iDiamondFansQuota, 14, false);
            sDiamondUrl = _is.Read(sDiamondUrl, 15, false);
            iIsPresenter = _is.Read(iIsPresenter, 16, false);
            iCertified = _is.Read(iCertified, 17, false);
            iRoomId = _is.Read(iRoomId, 18, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<ActivityEx>(tAct, "tAct");
            displayer.Display(lUid, "lUid");
            displayer.Display(lYYId, "lYYId");
            displayer.Display(sNick, "sNick");
            displayer.Display(sAvatar, "sAvatar");
            displayer.Display(bLive, "bLive");
            displayer.Display<GameLiveInfo>(tLive, "tLive");
            displayer.Display(iLevel, "iLevel");
            displayer.Display(iCanBeSubscribed, "iCanBeSubscribed");
            displayer.Display(iSubscribeStatus, "iSubscribeStatus");
            displayer.Display(lSubscribeCount, "lSubscribeCount");
            displayer.Display(iGender, "iGender");
            displayer.Display(iFansNum, "iFansNum");
            displayer.Display(iDiamondFansNum, "iDiamondFansNum");
            displayer.Display(iDiamondFansQuota, "iDiamondFansQuota");
            displayer.Display(sDiamondUrl, "sDiamondUrl");
            displayer.Display(iIsPresenter, "iIsPresenter");
            displayer.Display(iCertified, "iCertified");
            displayer.Display(iRoomId, "iRoomId");
        }
    }
}
