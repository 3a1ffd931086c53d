/*
 * Record for one guardian entry in the Jce tagged format: a user id and nickname, a level, an end
 * time, two month counters and a further id, lPid. WriteTo writes tags 0 to 6 in ascending order
 * and ReadFrom reads the same tags back, so these tag numbers form the wire contract with the
 * other side. Display appends the same fields by name for debug text.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class GuardPresenterInfo : JceStruct
    {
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

        public string sNick
        {
            get
            {
                return _sNick;
            }
            set
            {
                _sNick = value;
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

        public long lEndTime
        {
            get
            {
                return _lEndTime;
            }
            set
            {
                _lEndTime = value;
            }
        }

        public int iUseMonth
        {
            get
            {
                return _iUseMonth;
            }
            set
            {
                _iUseMonth = value;
            }
        }

        public int iLeftMonth
        {
            get
            {
                return _iLeftMonth;
            }
            set
            {
                _iLeftMonth = value;
            }
        }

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
        /// A new field needs a fresh tag such as 7. Reusing or renumbering tags 0 to 6 would make
        /// readers place values in the wrong properties.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNick, 1, false);
            _os.Write(iLevel, 2);
            _os.Write(lEndTime, 3);
            _os.Write(iUseMonth, 4);
            _os.Write(iLeftMonth, 5);
            _os.Write(lPid, 6);
        }

        /// <summary>
        /// Every tag is optional on read. For example, a record that omits tag 5 keeps iLeftMonth
        /// at its current value, which is 0 for a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNick = _is.Read(sNick, 1, false);
            iLevel = _is.Read(iLevel, 2, false);
            lEndTime = _is.Read(lEndTime, 3, false);
            iUseMonth = _is.Read(iUseMonth, 4, false);
            iLeftMonth = _is.Read(iLeftMonth, 5, false);
            lPid = _is.Read(lPid, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(lUid, "lUid");
            _jd.Display(sNick, "sNick");
            _jd.Display(iLevel, "iLevel");
            _jd.Display(lEndTime, "lEndTime");
            _jd.Display(iUseMonth, "iUseMonth");
            _jd.Display(iLeftMonth, "iLeftMonth");
            _jd.Display(lPid, "lPid");
        }

        /// <summary>
        /// sNick starts as an empty string, so it is not null on a freshly built record and tag 1
        /// is written as empty.
        /// </summary>
        private string _sNick = "";
        private long _lUid;
        private int _iLevel;
        private long _lEndTime;
        private int _iUseMonth;
        private int _iLeftMonth;
        private long _lPid;
    }

}
