/*
 * Pairs a long id with a logo string under tags 0 and 1. It is the element type of FaithInfo's
 * presenter list.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    ///  主播
    /// </summary>
    public sealed class FaithPresenter : JceStruct
    {
        /// <summary>
        ///  主播
        /// </summary>
        long _lPid;
        /// <summary>
        ///  主播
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
        ///  主播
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
        /// The id is written as a long under tag 0 without the extra true argument. Only the string
        /// at tag 1 passes that argument.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(sLogo, 1, true);
        }
        /// <summary>
        /// Both reads are optional. If the stream lacks a tag, a fresh instance keeps lPid at 0 and
        /// sLogo as an empty string.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            sLogo = _is.Read(sLogo, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(lPid, "lPid");
            _jd.Display(sLogo, "sLogo");
        }
        /// <summary>
        /// Starts empty, so sLogo is non-null unless a caller assigns null.
        /// </summary>
        string _sLogo = "";
    }
}
