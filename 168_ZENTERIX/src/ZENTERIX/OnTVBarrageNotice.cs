/*
 * Carries a notice holding a nested OnTVBarrage together with the sender's UID, nickname, noble
 * and badge details, avatar URL and flags, and serialises it in the JCE tagged format. WriteTo and
 * ReadFrom handle the same fifteen fields under the same tags 0 to 14, so the two methods must
 * change together and stay in step with whatever peer produces or consumes this structure. Display
 * renders those fields as named text for logging. Scalar fields start at zero or an empty string,
 * while the two nested structures start as null until they are set or read.
 */
#pragma warning disable 1591
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVBarrageNotice : JceStruct
    {
        /// <summary>
        /// 用户UID
        /// </summary>
        private long _lUid = (long) (0L);

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }


        /// <summary>
        /// Auto-property with no initializer, so it stays null until assigned or read; ReadFrom
        /// passes this current value into the stream read and casts the result back to OnTVBarrage.
        /// </summary>
        public OnTVBarrage tBarrage
        {
            get;
            set;
        }


        /// <summary>
        /// 用户昵称
        /// </summary>
        private string _sNickName = "";

        public string sNickName
        {
            get { return _sNickName; }
            set { _sNickName = value; }
        }

        /// <summary>
        /// 贵族等级
        /// </summary>
        private int _iNobleLevel = (int) (0);

        public int iNobleLevel
        {
            get { return _iNobleLevel; }
            set { _iNobleLevel = value; }
        }

        /// <summary>
        /// 徽章ID
        /// </summary>
        private long _lBadgeId = (long) (0L);

        public long lBadgeId
        {
            get { return _lBadgeId; }
            set { _lBadgeId = value; }
        }

        /// <summary>
        /// 徽章名
        /// </summary>
        private string _sBadgeName = "";

        public string sBadgeName
        {
            get { return _sBadgeName; }
            set { _sBadgeName = value; }
        }

        /// <summary>
        /// 徽章等级
        /// </summary>
        private int _iBadgeLevel = (int) (0);

        public int iBadgeLevel
        {
            get { return _iBadgeLevel; }
            set { _iBadgeLevel = value; }
        }

        /// <summary>
        /// 开通日期
        /// </summary>
        private int _lNobleValidDate = (int) (0);

        /// <summary>
        /// Despite the l prefix this date is kept as a 32-bit int, so it goes through the int
        /// overloads of Write and Read on tag 7.
        /// </summary>
        public int lNobleValidDate
        {
            get { return _lNobleValidDate; }
            set { _lNobleValidDate = value; }
        }

        /// <summary>
        /// 兑奖类型
        /// </summary>
        private int _iAwardMode = (int) (0);

        public int iAwardMode
        {
            get { return _iAwardMode; }
            set { _iAwardMode = value; }
        }

        /// <summary>
        /// 兑奖的pid，目前只针对stpid
        /// </summary>
        private long _lPid = (long) (0L);

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        /// <summary>
        /// for 炫彩昵称
        /// </summary>
        private string _sDiyIcon = "";

        public string sDiyIcon
        {
            get { return _sDiyIcon; }
            set { _sDiyIcon = value; }
        }

        /// <summary>
        /// 徽章类型(0:守护,1:贵族)
        /// </summary>
        private int _iBadgeType = (int) (0);

        public int iBadgeType
        {
            get { return _iBadgeType; }
            set { _iBadgeType = value; }
        }

        /// <summary>
        /// 带头像框的URL
        /// </summary>
        private string _sAvatarUrl = "";

        public string sAvatarUrl
        {
            get { return _sAvatarUrl; }
            set { _sAvatarUrl = value; }
        }


        /// <summary>
        /// Like tBarrage, it starts as null and is filled by ReadFrom from tag 13.
        /// </summary>
        public NobleLevelInfo tNobleLv
        {
            get;
            set;
        }

        /// <summary>
        /// 是否是录播房
        /// </summary>
        private int _iSFFlag = (int) (0);

        public int iSFFlag
        {
            get { return _iSFFlag; }
            set { _iSFFlag = value; }
        }

        /// <summary>
        /// Emits each field under a fixed numeric tag in ascending order. Fields are identified on
        /// the wire by these tag numbers, not by property names, so renumbering or reusing a tag
        /// breaks compatibility with existing data.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.tBarrage, 1);
            _os.Write(this.sNickName, 2);
            _os.Write(this.iNobleLevel, 3);
            _os.Write(this.lBadgeId, 4);
            _os.Write(this.sBadgeName, 5);
            _os.Write(this.iBadgeLevel, 6);
            _os.Write(this.lNobleValidDate, 7);
            _os.Write(this.iAwardMode, 8);
            _os.Write(this.lPid, 9);
            _os.Write(this.sDiyIcon, 10);
            _os.Write(this.iBadgeType, 11);
            _os.Write(this.sAvatarUrl, 12);
            _os.Write(this.tNobleLv, 13);
            _os.Write(this.iSFFlag, 14);
        }

        /// <summary>
        /// Reads each tag with the required flag set to false, so a missing tag is not an error:
        /// the value currently held is passed as the fallback and comes back unchanged. Calling
        /// this on a fresh instance therefore yields the field defaults for any absent tags.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.tBarrage = (OnTVBarrage) _is.Read(this.tBarrage, 1, false);
            this.sNickName = _is.Read(this.sNickName, 2, false);
            this.iNobleLevel = _is.Read(this.iNobleLevel, 3, false);
            this.lBadgeId = _is.Read(this.lBadgeId, 4, false);
            this.sBadgeName = _is.Read(this.sBadgeName, 5, false);
            this.iBadgeLevel = _is.Read(this.iBadgeLevel, 6, false);
            this.lNobleValidDate = _is.Read(this.lNobleValidDate, 7, false);
            this.iAwardMode = _is.Read(this.iAwardMode, 8, false);
            this.lPid = _is.Read(this.lPid, 9, false);
            this.sDiyIcon = _is.Read(this.sDiyIcon, 10, false);
            this.iBadgeType = _is.Read(this.iBadgeType, 11, false);
            this.sAvatarUrl = _is.Read(this.sAvatarUrl, 12, false);
            this.tNobleLv = (NobleLevelInfo) _is.Read(this.tNobleLv, 13, false);
            this.iSFFlag = _is.Read(this.iSFFlag, 14, false);
        }

        /// <summary>
        /// Builds indented name and value text for debugging through a JceDisplayer at the given
        /// nesting level, in the same order as the tags.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.tBarrage, "tBarrage");
            _ds.Display(this.sNickName, "sNickName");
            _ds.Display(this.iNobleLevel, "iNobleLevel");
            _ds.Display(this.lBadgeId, "lBadgeId");
            _ds.Display(this.sBadgeName, "sBadgeName");
            _ds.Display(this.iBadgeLevel, "iBadgeLevel");
            _ds.Display(this.lNobleValidDate, "lNobleValidDate");
            _ds.Display(this.iAwardMode, "iAwardMode");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.sDiyIcon, "sDiyIcon");
            _ds.Display(this.iBadgeType, "iBadgeType");
            _ds.Display(this.sAvatarUrl, "sAvatarUrl");
            _ds.Display(this.tNobleLv, "tNobleLv");
            _ds.Display(this.iSFFlag, "iSFFlag");
        }
    }
}
#pragma warning restore 1591
