/*
 * Record describing a guild in the Jce tagged format. It holds three numeric ids, four text fields
 * (one a creation time kept as a string), two sign counters and a type code, under tags 0 to 9.
 * WriteTo and ReadFrom use the same tag for each property, and Display prints the properties in
 * tag order. A new property must therefore take tag 10 or higher, consistently in all three
 * methods.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class GuildBaseInfo : JceStruct
    {
        public long lGuildId
        {
            get
            {
                return _lGuildId;
            }
            set
            {
                _lGuildId = value;
            }
        }

        public long lGuildNo
        {
            get
            {
                return _lGuildNo;
            }
            set
            {
                _lGuildNo = value;
            }
        }

        public long lOwnerId
        {
            get
            {
                return _lOwnerId;
            }
            set
            {
                _lOwnerId = value;
            }
        }

        public string sName
        {
            get
            {
                return _sName;
            }
            set
            {
                _sName = value;
            }
        }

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

        public string sDesc
        {
            get
            {
                return _sDesc;
            }
            set
            {
                _sDesc = value;
            }
        }

        /// <summary>
        /// The creation time is held as text, so this type does no parsing or time-zone handling on
        /// it.
        /// </summary>
        public string sCreateTime
        {
            get
            {
                return _sCreateTime;
            }
            set
            {
                _sCreateTime = value;
            }
        }

        public int iSignNum
        {
            get
            {
                return _iSignNum;
            }
            set
            {
                _iSignNum = value;
            }
        }

        public int iSignMax
        {
            get
            {
                return _iSignMax;
            }
            set
            {
                _iSignMax = value;
            }
        }

        public int iGuildType
        {
            get
            {
                return _iGuildType;
            }
            set
            {
                _iGuildType = value;
            }
        }
        /// <summary>
        /// Numbers are written under tags 0 to 2 and 7 to 9, and strings under tags 3 to 6, in the
        /// same ascending tag order that ReadFrom reads them.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lGuildId, 0);
            _os.Write(lGuildNo, 1);
            _os.Write(lOwnerId, 2);
            _os.Write(sName, 3, false);
            _os.Write(sLogo, 4, false);
            _os.Write(sDesc, 5, false);
            _os.Write(sCreateTime, 6, false);
            _os.Write(iSignNum, 7);
            _os.Write(iSignMax, 8);
            _os.Write(iGuildType, 9);
        }

        /// <summary>
        /// All ten reads are optional. A stream that carries only tags 0 and 3 yields a guild with
        /// lGuildId and sName set and every other field left at its prior value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lGuildId = _is.Read(lGuildId, 0, false);
            lGuildNo = _is.Read(lGuildNo, 1, false);
            lOwnerId = _is.Read(lOwnerId, 2, false);
            sName = _is.Read(sName, 3, false);
            sLogo = _is.Read(sLogo, 4, false);
            sDesc = _is.Read(sDesc, 5, false);
            sCreateTime = _is.Read(sCreateTime, 6, false);
            iSignNum = _is.Read(iSignNum, 7, false);
            iSignMax = _is.Read(iSignMax, 8, false);
            iGuildType = _is.Read(iGuildType, 9, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(lGuildId, "lGuildId");
            _jd.Display(lGuildNo, "lGuildNo");
            _jd.Display(lOwnerId, "lOwnerId");
            _jd.Display(sName, "sName");
            _jd.Display(sLogo, "sLogo");
            _jd.Display(sDesc, "sDesc");
            _jd.Display(sCreateTime, "sCreateTime");
            _jd.Display(iSignNum, "iSignNum");
            _jd.Display(iSignMax, "iSignMax");
            _jd.Display(iGuildType, "iGuildType");
        }

        /// <summary>
        /// The four string backing fields start empty, so a new instance writes empty strings
        /// rather than null for tags 3 to 6.
        /// </summary>
        private string _sName = "";
        private string _sLogo = "";
        private string _sDesc = "";
        private string _sCreateTime = "";
        private long _lGuildId;
        private long _lGuildNo;
        private long _lOwnerId;
        private int _iSignNum;
        private int _iSignMax;
        private int _iGuildType;
    }

}
