/*
 * Reports fan-count figures for one id on tags 0 to 11. Three strings (nickname, logo and badge
 * name) come first, then the counts, a rank, a growth figure, quotas and two long scores. WriteTo,
 * ReadFrom and Display share one field order. The strings start empty and every number starts at
 * 0, and ReadFrom keeps these values for absent tags. FansNumVInfo has a subset of these numeric
 * fields under other tag numbers; iFansNum, for example, is tag 4 here and tag 1 there, so the two
 * encodings are not interchangeable.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    ///  指定主播的粉丝数信息
    /// </summary>
    public sealed class FansNumInfoRsp : JceStruct
    {
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
        long _lPid;
        /// <summary>
        ///  指定主播的粉丝数信息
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
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
        public string sNickName
        {
            get
            {
                return _sNickName;
            }
            set
            {
                _sNickName = value;
            }
        }
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
        public string sLogo
        {
            get
            {
                return _sLogo;
            }
            set
            {
                _sLogo = value;
            }
        }
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
        public string sBadgeName
        {
            get
            {
                return _sBadgeName;
            }
            set
            {
                _sBadgeName = value;
            }
        }
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
        int _iFansNum;
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
        public int iFansNum
        {
            get
            {
                return _iFansNum;
            }
            set
            {
                _iFansNum = value;
            }
        }
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
        int _iFansNumRank;
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
        public int iFansNumRank
        {
            get
            {
                return _iFansNumRank;
            }
            set
            {
                _iFansNumRank = value;
            }
        }
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
        int _iFansNumUp;
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
        public int iFansNumUp
        {
            get
            {
                return _iFansNumUp;
            }
            set
            {
                _iFansNumUp = value;
            }
        }
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
        int _iVFansNum;
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
        public int iVFansNum
        {
            get
            {
                return _iVFansNum;
            }
            set
            {
                _iVFansNum = value;
            }
        }
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
        int _iVFansQuota;
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
        public int iVFansQuota
        {
            get
            {
                return _iVFansQuota;
            }
            set
            {
                _iVFansQuota = value;
            }
        }
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
        long _lScore;
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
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
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
        long _lNextScore;
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
        public long lNextScore
        {
            get
            {
                return _lNextScore;
            }
            set
            {
                _lNextScore = value;
            }
        }
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
        int _iNextVFansQuota;
        /// <summary>
        ///  指定主播的粉丝数信息
        /// </summary>
        public int iNextVFansQuota
        {
            get
            {
                return _iNextVFansQuota;
            }
            set
            {
                _iNextVFansQuota = value;
            }
        }
        /// <summary>
        /// The strings occupy tags 1 to 3 and carry the extra true argument. The numbers follow
        /// from tag 4 onward.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(sNickName, 1, true);
            _os.Write(sLogo, 2, true);
            _os.Write(sBadgeName, 3, true);
            // iFansNum, iFansNumRank and iFansNumUp are ints, so a value above int.MaxValue cannot
            // be held. The scores at tags 9 and 10 are longs.
            _os.Write(iFansNum, 4);
            _os.Write(iFansNumRank, 5);
            _os.Write(iFansNumUp, 6);
            _os.Write(iVFansNum, 7);
            _os.Write(iVFansQuota, 8);
            _os.Write(lScore, 9);
            _os.Write(lNextScore, 10);
            _os.Write(iNextVFansQuota, 11);
        }
        /// <summary>
        /// Every read is optional and falls back to the current value. For example, a message that
        /// stops after tag 4 leaves the rank, growth, quota and score fields at 0 on a fresh
        /// instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            sNickName = _is.Read(sNickName, 1, false);
            sLogo = _is.Read(sLogo, 2, false);
            sBadgeName = _is.Read(sBadgeName, 3, false);
            iFansNum = _is.Read(iFansNum, 4, false);
            iFansNumRank = _is.Read(iFansNumRank, 5, false);
            iFansNumUp = _is.Read(iFansNumUp, 6, false);
            iVFansNum = _is.Read(iVFansNum, 7, false);
            iVFansQuota = _is.Read(iVFansQuota, 8, false);
            lScore = _is.Read(lScore, 9, false);
            lNextScore = _is.Read(lNextScore, 10, false);
            iNextVFansQuota = _is.Read(iNextVFansQuota, 11, false);
        }
        /// <summary>
        /// Prints the twelve fields with their property names as labels, in the same order as the
        /// tags.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(lPid, "lPid");
            _jd.Display(sNickName, "sNickName");
            _jd.Display(sLogo, "sLogo");
            _jd.Display(sBadgeName, "sBadgeName");
            _jd.Display(iFansNum, "iFansNum");
            _jd.Display(iFansNumRank, "iFansNumRank");
            _jd.Display(iFansNumUp, "iFansNumUp");
            _jd.Display(iVFansNum, "iVFansNum");
            _jd.Display(iVFansQuota, "iVFansQuota");
            _jd.Display(lScore, "lScore");
            _jd.Display(lNextScore, "lNextScore");
            _jd.Display(iNextVFansQuota, "iNextVFansQuota");
        }
        /// <summary>
        /// The three string fields start empty, which keeps them non-null until a caller assigns
        /// null.
        /// </summary>
        string _sNickName = "";
        string _sLogo = "";
        string _sBadgeName = "";
    }
}
