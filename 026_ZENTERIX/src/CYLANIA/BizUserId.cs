/*
 * Holds a user identity record as a JCE struct. WriteTo emits its five fields under tags 0 to 4,
 * ReadFrom restores them from the same tags, and Display prints them by name. The nested AuthToken
 * is encoded and decoded through its own JceStruct methods. CreateShortLinkReq embeds this type at
 * its tag 0.
 */
using System.Text;
using Wup.Jce;

namespace CYLANIA
{
    public sealed class BizUserId : JceStruct
    {
        public BizUserId()
        {
        }

        public string sBizId
        {
            get
            {
                return _sBizId;
            }
            set
            {
                _sBizId = value;
            }
        }

        private long _lUid = 0L;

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

        public string sUA
        {
            get
            {
                return _sUA;
            }
            set
            {
                _sUA = value;
            }
        }

        public string sGuid
        {
            get
            {
                return _sGuid;
            }
            set
            {
                _sGuid = value;
            }
        }

        /// <summary>
        /// No initializer, so tToken stays null until it is assigned or read. The string fields
        /// instead start as "".
        /// </summary>
        public AuthToken tToken { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sBizId, 0, true);
            _os.Write(lUid, 1);
            _os.Write(sUA, 2, true);
            _os.Write(sGuid, 3, true);
            _os.Write(tToken, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read gets the field's current value and false as its last argument, and the
            // result is assigned back. When a tag is missing, that value comes back unchanged: a
            // stream without tag 1 leaves lUid at 0.
            sBizId = _is.Read(sBizId, 0, false);
            lUid = _is.Read(lUid, 1, false);
            sUA = _is.Read(sUA, 2, false);
            sGuid = _is.Read(sGuid, 3, false);
            tToken = _is.Read<AuthToken>(tToken, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sBizId, "sBizId");
            _ds.Display(lUid, "lUid");
            _ds.Display(sUA, "sUA");
            _ds.Display(sGuid, "sGuid");
            _ds.Display(tToken, "tToken");
        }

        /// <summary>
        /// Field initializers run before the constructor body, so these "" defaults apply to every
        /// new instance even though they are declared after the methods.
        /// </summary>
        private string _sBizId = "";
        private string _sUA = "";
        private string _sGuid = "";
    }
}
