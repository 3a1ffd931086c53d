/*
 * Holds one guild VIP record: the guild and the user, the operator who acted on it, the VIP level,
 * an add time, and further ids and names under the P, Pre and HY prefixes. WriteTo sends the
 * fifteen properties under JCE tags 0 to 14 in declaration order, ReadFrom fills them back from
 * the same tags, and Display dumps them by name. The tag bound to each property is the wire
 * contract shared with any peer that uses this schema, so a property keeps its number even if its
 * neighbours change.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GuildVipInfo : JceStruct
    {
        private long _lGuildId;

        private long _lUid;

        /// <summary>
        /// String fields start as empty strings, so a new instance holds no null strings until a
        /// caller assigns one.
        /// </summary>
        private string _sName = "";

        private long _lYYId;

        /// <summary>
        /// The Op-prefixed fields repeat the uid, name and numeric id triple of lUid, sName and
        /// lYYId for a second party. They travel as tags 4 to 6, right after the first triple at
        /// tags 1 to 3.
        /// </summary>
        private long _lOpUid;

        private string _sOpName = "";

        private long _lOpYYId;

        private int _iVip;

        private long _lAddTime;

        private long _lPid;

        private string _sPName = "";

        private long _lPreYYId;

        /// <summary>
        /// The three HY-prefixed strings come last, as tags 12 to 14, after every numeric and name
        /// field.
        /// </summary>
        private string _sHYId = "";

        private string _sOpHYId = "";

        private string _sPreHYId = "";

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

        public long lYYId
        {
            get
            {
                return _lYYId;
            }
            set
            {
                _lYYId = value;
            }
        }

        public long lOpUid
        {
            get
            {
                return _lOpUid;
            }
            set
            {
                _lOpUid = value;
            }
        }

        public string sOpName
        {
            get
            {
                return _sOpName;
            }
            set
            {
                _sOpName = value;
            }
        }

        public long lOpYYId
        {
            get
            {
                return _lOpYYId;
            }
            set
            {
                _lOpYYId = value;
            }
        }

        public int iVip
        {
            get
            {
                return _iVip;
            }
            set
            {
                _iVip = value;
            }
        }

        public long lAddTime
        {
            get
            {
                return _lAddTime;
            }
            set
            {
                _lAddTime = value;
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

        public string sPName
        {
            get
            {
                return _sPName;
            }
            set
            {
                _sPName = value;
            }
        }

        public long lPreYYId
        {
            get
            {
                return _lPreYYId;
            }
            set
            {
                _lPreYYId = value;
            }
        }

        public string sHYId
        {
            get
            {
                return _sHYId;
            }
            set
            {
                _sHYId = value;
            }
        }

        public string sOpHYId
        {
            get
            {
                return _sOpHYId;
            }
            set
            {
                _sOpHYId = value;
            }
        }

        public string sPreHYId
        {
            get
            {
                return _sPreHYId;
            }
            set
            {
                _sPreHYId = value;
            }
        }

        /// <summary>
        /// Writes each property under its fixed tag. Only the string writes pass the extra true
        /// argument; the numeric writes take just a value and a tag.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lGuildId, 0);
            _os.Write(lUid, 1);
            _os.Write(sName, 2, true);
            _os.Write(lYYId, 3);
            _os.Write(lOpUid, 4);
            _os.Write(sOpName, 5, true);
            _os.Write(lOpYYId, 6);
            // iVip is the only int property here; every other number is a long.
            _os.Write(iVip, 7);
            _os.Write(lAddTime, 8);
            _os.Write(lPid, 9);
            _os.Write(sPName, 10, true);
            _os.Write(lPreYYId, 11);
            _os.Write(sHYId, 12, true);
            _os.Write(sOpHYId, 13, true);
            _os.Write(sPreHYId, 14, true);
        }

        /// <summary>
        /// Reads tags in the same ascending order that WriteTo writes them. Each call passes the
        /// property's current value and false, the JCE flag for a tag that is not required, and
        /// assigns the result back. The value already held (zero or an empty string on a new
        /// instance) is therefore the fallback when a tag is absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lGuildId = _is.Read(lGuildId, 0, false);
            lUid = _is.Read(lUid, 1, false);
            sName = _is.Read(sName, 2, false);
            lYYId = _is.Read(lYYId, 3, false);
            lOpUid = _is.Read(lOpUid, 4, false);
            sOpName = _is.Read(sOpName, 5, false);
            lOpYYId = _is.Read(lOpYYId, 6, false);
            iVip = _is.Read(iVip, 7, false);
            lAddTime = _is.Read(lAddTime, 8, false);
            lPid = _is.Read(lPid, 9, false);
            sPName = _is.Read(sPName, 10, false);
            lPreYYId = _is.Read(lPreYYId, 11, false);
            sHYId = _is.Read(sHYId, 12, false);
            sOpHYId = _is.Read(sOpHYId, 13, false);
            sPreHYId = _is.Read(sPreHYId, 14, false);
        }

        /// <summary>
        /// Appends each property with its name at the given indent level, in tag order, giving a
        /// readable dump of the record.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(lGuildId, "lGuildId");
            jceDisplayer.Display(lUid, "lUid");
            jceDisplayer.Display(sName, "sName");
            jceDisplayer.Display(lYYId, "lYYId");
            jceDisplayer.Display(lOpUid, "lOpUid");
            jceDisplayer.Display(sOpName, "sOpName");
            jceDisplayer.Display(lOpYYId, "lOpYYId");
            jceDisplayer.Display(iVip, "iVip");
            jceDisplayer.Display(lAddTime, "lAddTime");
            jceDisplayer.Display(lPid, "lPid");
            jceDisplayer.Display(sPName, "sPName");
            jceDisplayer.Display(lPreYYId, "lPreYYId");
            jceDisplayer.Display(sHYId, "sHYId");
            jceDisplayer.Display(sOpHYId, "sOpHYId");
            jceDisplayer.Display(sPreHYId, "sPreHYId");
        }
    }
}
