/*
 * Broadcast message describing a change to a user's DIY mount, with seventeen fields under tags 0
 * to 16. Most are plain longs, ints and strings; tNobleLevel is the single nested struct, under
 * tag 13. WriteTo emits the fields in tag order, ReadFrom fills them back from the same tags, and
 * Display prints them in that order under their property names. Old and new state sit side by side
 * in one message: sOldMountsName next to sMountsName, and iOldBaseLevel next to iDIYMountsType.
 */
namespace ZENTERIX
{
    /// <summary>
    /// UserDIYMountsChanged DIY座驾展示广播
    /// </summary>
    using System.Text;
    using Wup.Jce;

    /// <summary>
    /// Strings start as empty text and numbers at 0; only tNobleLevel starts as null.
    /// </summary>
    public sealed class UserDIYMountsChanged : JceStruct
    {

        private long _lUid;

        // 用户UID
        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }
        /// <summary>
        /// Int under tag 1; the class does not enumerate or check its values.
        /// </summary>
        private int _iChangedType;

        // 变化类型，比如是丢入了列表，还是将座驾更新
        public int iChangedType
        {
            get
            {
                return _iChangedType;
            }
            set
            {
                _iChangedType = value;
            }
        }
        private long _lMountsId;

        // DIY座驾ID，前端特效用
        public long lMountsId
        {
            get
            {
                return _lMountsId;
            }
            set
            {
                _lMountsId = value;
            }
        }
        private string _sMountsName = "";

        // DIY座驾名称
        public string sMountsName
        {
            get
            {
                return _sMountsName;
            }
            set
            {
                _sMountsName = value;
            }
        }
        private string _sUserNickName = "";

        // 用户昵称，记得过滤
        public string sUserNickName
        {
            get
            {
                return _sUserNickName;
            }
            set
            {
                _sUserNickName = value;
            }
        }
        private string _sModuleName = "";

        // 变化后的理由，比如 "使用超豪华座驾座驾", "升级到豪华"
        public string sModuleName
        {
            get
            {
                return _sModuleName;
            }
            set
            {
                _sModuleName = value;
            }
        }
        /// <summary>
        /// The class does no counting itself; iCount is written and read as the value the sender
        /// set.
        /// </summary>
        private int _iCount;

        // 前端根据前一个状态cout+1
        public int iCount
        {
            get
            {
                return _iCount;
            }
            set
            {
                _iCount = value;
            }
        }
        /// <summary>
        /// Long under tag 7; no arithmetic links it to lScoreChanged in this class.
        /// </summary>
        private long _lScore;

        // 用户坚守分
        public long lScore
        {
            get
            {
                return _lScore;
            }
            set
            {
                _lScore = value;
            }
        }
        private string _sLevel = "";

        // 前端状态描述
        public string sLevel
        {
            get
            {
                return _sLevel;
            }
            set
            {
                _sLevel = value;
            }
        }
        /// <summary>
        /// Tag 9 string with no comment of its own; it is handled like the other strings, empty by
        /// default.
        /// </summary>
        private string _sEffectName = "";

        public string sEffectName
        {
            get
            {
                return _sEffectName;
            }
            set
            {
                _sEffectName = value;
            }
        }
        private string _sUserLogo = "";

        // 用户头像
        public string sUserLogo
        {
            get
            {
                return _sUserLogo;
            }
            set
            {
                _sUserLogo = value;
            }
        }
        private long _lPid;

        // 主播ID
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }
        /// <summary>
        /// Tag 12 long, carried separately from the total in lScore; no sum or difference between
        /// them is computed here.
        /// </summary>
        private long _lScoreChanged;

        //本次座驾值变更，前端收到通知后显示
        public long lScoreChanged
        {
            get
            {
                return _lScoreChanged;
            }
            set
            {
                _lScoreChanged = value;
            }
        }
        /// <summary>
        /// Nested struct under tag 13, null on a new instance and cast back from object when read.
        /// </summary>
        public ZENTERIX.NobleLevelInfo tNobleLevel
        {
            get;
            set;
        }
        /// <summary>
        /// Int under tag 14, paired with iDIYMountsType under tag 15 so a receiver gets the old
        /// value and the current one in the same message.
        /// </summary>
        private int _iOldBaseLevel;

        // 旧的类型
        public int iOldBaseLevel
        {
            get
            {
                return _iOldBaseLevel;
            }
            set
            {
                _iOldBaseLevel = value;
            }
        }
        private int _iDIYMountsType;

        // 座驾类型，便于前端判断如果是超豪华，从应用类型变更到超豪华的座驾时，弹窗提示等级变化
        public int iDIYMountsType
        {
            get
            {
                return _iDIYMountsType;
            }
            set
            {
                _iDIYMountsType = value;
            }
        }
        /// <summary>
        /// Last field, tag 16; it starts as empty text like the other strings.
        /// </summary>
        private string _sOldMountsName = "";

        // 旧的DIY座驾名称
        public string sOldMountsName
        {
            get
            {
                return _sOldMountsName;
            }
            set
            {
                _sOldMountsName = value;
            }
        }
        /// <summary>
        /// The seven string fields (tags 3, 4, 5, 8, 9, 10 and 16) are the only writes that pass
        /// the extra true argument.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.iChangedType, 1);
            _os.Write(this.lMountsId, 2);
            _os.Write(this.sMountsName, 3, true);
            _os.Write(this.sUserNickName, 4, true);
            _os.Write(this.sModuleName, 5, true);
            _os.Write(this.iCount, 6);
            _os.Write(this.lScore, 7);
            _os.Write(this.sLevel, 8, true);
            _os.Write(this.sEffectName, 9, true);
            _os.Write(this.sUserLogo, 10, true);
            _os.Write(this.lPid, 11);
            _os.Write(this.lScoreChanged, 12);
            _os.Write(this.tNobleLevel, 13);
            _os.Write(this.iOldBaseLevel, 14);
            _os.Write(this.iDIYMountsType, 15);
            _os.Write(this.sOldMountsName, 16, true);
        }
        /// <summary>
        /// Reads tags 0 to 16 in the same order WriteTo writes them; only tNobleLevel needs a cast.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.iChangedType = _is.Read(this.iChangedType, 1, false);
            this.lMountsId = _is.Read(this.lMountsId, 2, false);
            this.sMountsName = _is.Read(this.sMountsName, 3, false);
            this.sUserNickName = _is.Read(this.sUserNickName, 4, false);
            this.sModuleName = _is.Read(this.sModuleName, 5, false);
            this.iCount = _is.Read(this.iCount, 6, false);
            this.lScore = _is.Read(this.lScore, 7, false);
            this.sLevel = _is.Read(this.sLevel, 8, false);
            this.sEffectName = _is.Read(this.sEffectName, 9, false);
            this.sUserLogo = _is.Read(this.sUserLogo, 10, false);
            this.lPid = _is.Read(this.lPid, 11, false);
            this.lScoreChanged = _is.Read(this.lScoreChanged, 12, false);
            this.tNobleLevel = (ZENTERIX.NobleLevelInfo)_is.Read(this.tNobleLevel, 13, false);
            this.iOldBaseLevel = _is.Read(this.iOldBaseLevel, 14, false);
            this.iDIYMountsType = _is.Read(this.iDIYMountsType, 15, false);
            this.sOldMountsName = _is.Read(this.sOldMountsName, 16, false);
        }
        /// <summary>
        /// Prints the seventeen fields in tag order, each under its property name.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iChangedType, "iChangedType");
            _ds.Display(this.lMountsId, "lMountsId");
            _ds.Display(this.sMountsName, "sMountsName");
            _ds.Display(this.sUserNickName, "sUserNickName");
            _ds.Display(this.sModuleName, "sModuleName");
            _ds.Display(this.iCount, "iCount");
            _ds.Display(this.lScore, "lScore");
            _ds.Display(this.sLevel, "sLevel");
            _ds.Display(this.sEffectName, "sEffectName");
            _ds.Display(this.sUserLogo, "sUserLogo");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lScoreChanged, "lScoreChanged");
            _ds.Display(this.tNobleLevel, "tNobleLevel");
            _ds.Display(this.iOldBaseLevel, "iOldBaseLevel");
            _ds.Display(this.iDIYMountsType, "iDIYMountsType");
            _ds.Display(this.sOldMountsName, "sOldMountsName");
        }
    }


}
