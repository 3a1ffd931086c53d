/*
 * Holds fan-count figures for one id on tags 0 to 7: counts, a quota, a logo string, two long
 * scores and a next quota. Write, read and display use one order, with the only string at tag 4
 * between the ints and the longs. Numbers start at 0 and the string starts empty, and ReadFrom
 * keeps them when a tag is absent.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    ///  指定主播的粉丝数信息
    /// </summary>
    public sealed class FansNumVInfo : JceStruct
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
        public string sVLogo
        {
            get
            {
                return _sVLogo;
            }
            set
            {
                _sVLogo = value;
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
            // Backed by a long, as lNextScore is, while the counts and quotas are ints.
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
        /// The tag numbers here differ from FansNumInfoRsp's for the same-named fields; iFansNum,
        /// for example, is tag 1 here and tag 4 there. Each type must therefore read only its own
        /// encoding.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(iFansNum, 1);
            _os.Write(iVFansNum, 2);
            _os.Write(iVFansQuota, 3);
            // The string write carries the extra true argument, as every string write in these
            // structs does.
            _os.Write(sVLogo, 4, true);
            // The scores go out as longs at tags 5 and 6, and the next quota follows as an int at
            // tag 7.
            _os.Write(lScore, 5);
            _os.Write(lNextScore, 6);
            _os.Write(iNextVFansQuota, 7);
        }
        /// <summary>
        /// The reads are optional and fall back to the current values. If a message holds only tags
        /// 0 to 3, sVLogo stays empty and both scores stay 0 on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            iFansNum = _is.Read(iFansNum, 1, false);
            iVFansNum = _is.Read(iVFansNum, 2, false);
            iVFansQuota = _is.Read(iVFansQuota, 3, false);
            sVLogo = _is.Read(sVLogo, 4, false);
            lScore = _is.Read(lScore, 5, false);
            lNextScore = _is.Read(lNextScore, 6, false);
            iNextVFansQuota = _is.Read(iNextVFansQuota, 7, false);
        }
        /// <summary>
        /// Prints the fields in tag order, labelled with their property names.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(lPid, "lPid");
            _jd.Display(iFansNum, "iFansNum");
            _jd.Display(iVFansNum, "iVFansNum");
            _jd.Display(iVFansQuota, "iVFansQuota");
            _jd.Display(sVLogo, "sVLogo");
            _jd.Display(lScore, "lScore");
            _jd.Display(lNextScore, "lNextScore");
            _jd.Display(iNextVFansQuota, "iNextVFansQuota");
        }
        /// <summary>
        /// Starts empty, so sVLogo is non-null before any read.
        /// </summary>
        string _sVLogo = "";
    }
}
