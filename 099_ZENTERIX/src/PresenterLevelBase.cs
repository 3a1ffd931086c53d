/*
 * Record of an id, a level and an experience total under Jce tags 0 to 2. It is nested as tag 0 in
 * the level progress and level notice messages.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class PresenterLevelBase : JceStruct
    {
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
        /// <summary>
        /// The write order matches the read order in ReadFrom. Both must keep lPid at tag 0, iLevel
        /// at 1 and lExp at 2.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(iLevel, 1);
            _os.Write(lExp, 2);
        }

        /// <summary>
        /// All reads are optional. Absent tags leave the fields as they are, which is 0 for a new
        /// instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            iLevel = _is.Read(iLevel, 1, false);
            lExp = _is.Read(lExp, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(lPid, "lPid");
            _jd.Display(iLevel, "iLevel");
            _jd.Display(lExp, "lExp");
        }

        private long _lPid;
        private int _iLevel;
        private long _lExp;
    }

}
