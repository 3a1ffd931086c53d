/*
 * Describes a presenter's basic level data: id, level number, experience, and four image strings
 * for the medal, current level icon, next level icon and background. It is serialised as a JCE
 * struct with tags 0 to 6. PresenterLevelNotice and PresenterLevelProgressRsp both embed it at
 * their tag 0, so changing its tags affects both messages.
 */
namespace ZENTERIX
{

    /// <summary>
    /// 主播等级基础信息
    ///</summary>
    public sealed class PresenterLevelBase : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 主播id
        /// </summary>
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
        private long _lPid;

        /// <summary>
        /// 等级
        /// </summary>
        public int iLevel
        {
            get
            {
                return _iLevel;
            }
            set
            {
                _iLevel = value;
            }
        }
        /// <summary>
        /// Level and experience are stored independently, and nothing here checks that lExp matches
        /// iLevel.
        /// </summary>
        private int _iLevel;

        /// <summary>
        /// 经验
        /// </summary>
        public long lExp
        {
            get
            {
                return _lExp;
            }
            set
            {
                _lExp = value;
            }
        }
        private long _lExp;

        /// <summary>
        /// 勋章
        /// </summary>
        public string sIcon
        {
            get
            {
                return _sIcon;
            }
            set
            {
                _sIcon = value;
            }
        }
        /// <summary>
        /// Each image field defaults to an empty string, so a fresh object holds empty strings
        /// until a stream supplies tags 3 to 6.
        /// </summary>
        private string _sIcon = "";

        /// <summary>
        /// 等级图标
        /// </summary>
        public string sCurrLevelIcon
        {
            get
            {
                return _sCurrLevelIcon;
            }
            set
            {
                _sCurrLevelIcon = value;
            }
        }
        private string _sCurrLevelIcon = "";

        /// <summary>
        /// 下个等级图标
        /// </summary>
        public string sNextLevelIcon
        {
            get
            {
                return _sNextLevelIcon;
            }
            set
            {
                _sNextLevelIcon = value;
            }
        }
        private string _sNextLevelIcon = "";

        /// <summary>
        /// 背景图
        /// </summary>
        public string sBackGround
        {
            get
            {
                return _sBackGround;
            }
            set
            {
                _sBackGround = value;
            }
        }
        private string _sBackGround = "";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Numeric fields take tags 0 to 2 and strings take 3 to 6, the strings with the extra
            // true flag. Keep existing tag numbers fixed and give any new field an unused tag.
            _os.Write(lPid, 0);
            _os.Write(iLevel, 1);
            _os.Write(lExp, 2);
            _os.Write(sIcon, 3, true);
            _os.Write(sCurrLevelIcon, 4, true);
            _os.Write(sNextLevelIcon, 5, true);
            _os.Write(sBackGround, 6, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each Read is optional. A stream that lacks, for example, tag 1 leaves iLevel at its
            // prior value, which is 0 on a new instance.
            lPid = _is.Read(lPid, 0, false);
            iLevel = _is.Read(iLevel, 1, false);
            lExp = _is.Read(lExp, 2, false);
            sIcon = _is.Read(sIcon, 3, false);
            sCurrLevelIcon = _is.Read(sCurrLevelIcon, 4, false);
            sNextLevelIcon = _is.Read(sNextLevelIcon, 5, false);
            sBackGround = _is.Read(sBackGround, 6, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            // Prints the fields in tag order under their property names, at the depth given by
            // _level.
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(iLevel, "iLevel");
            _ds.Display(lExp, "lExp");
            _ds.Display(sIcon, "sIcon");
            _ds.Display(sCurrLevelIcon, "sCurrLevelIcon");
            _ds.Display(sNextLevelIcon, "sNextLevelIcon");
            _ds.Display(sBackGround, "sBackGround");
        }
    }
}
