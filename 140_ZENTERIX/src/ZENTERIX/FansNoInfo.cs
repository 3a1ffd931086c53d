/*
 * Carries a long id, two strings and an aspect-ratio int on tags 0 to 3, in one shared order for
 * write, read and display. The ratio starts at 200 rather than 0, so an instance whose input lacks
 * tag 3 still reports 200.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    ///  获取粉丝团应援号
    /// </summary>
    public sealed class FansNoInfo : JceStruct
    {
        /// <summary>
        ///  获取粉丝团应援号
        /// </summary>
        long _lPid;
        /// <summary>
        ///  获取粉丝团应援号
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
        ///  获取粉丝团应援号
        /// </summary>
        public string sNo
        {
            get
            {
                return _sNo;
            }
            set
            {
                _sNo = value;
            }
        }
        /// <summary>
        ///  获取粉丝团应援号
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
        ///  获取粉丝团应援号
        /// </summary>
        int _iAspectRatio = 200;
        /// <summary>
        ///  获取粉丝团应援号
        /// </summary>
        public int iAspectRatio
        {
            // Returns 200 until a caller sets it or ReadFrom finds tag 3 in the input.
            get
            {
                return _iAspectRatio;
            }
            set
            {
                _iAspectRatio = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(sNo, 1, true);
            _os.Write(sIcon, 2, true);
            // Written as a plain int. The default of 200 is sent whenever no caller has changed
            // it.
            _os.Write(iAspectRatio, 3);
        }
        /// <summary>
        /// The reads are optional and fall back to the current values. Of those fallbacks, only
        /// iAspectRatio has one that is neither zero nor empty: 200.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            sNo = _is.Read(sNo, 1, false);
            sIcon = _is.Read(sIcon, 2, false);
            iAspectRatio = _is.Read(iAspectRatio, 3, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(lPid, "lPid");
            _jd.Display(sNo, "sNo");
            _jd.Display(sIcon, "sIcon");
            _jd.Display(iAspectRatio, "iAspectRatio");
        }
        /// <summary>
        /// Both strings start empty, so WriteTo and Display see non-null text on a fresh instance.
        /// </summary>
        string _sNo = "";
        string _sIcon = "";
    }
}
