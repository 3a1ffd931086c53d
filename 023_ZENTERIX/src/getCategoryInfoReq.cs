/*
 * Request message holding a user identity at Jce tag 0 and a guild number at tag 1. WriteTo and
 * ReadFrom use these tags symmetrically, and Display lists both fields by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class getCategoryInfoReq : JceStruct
    {
        private long _lGuildId;

        public UserId tUserId 
        { 
            get;
            set;
        }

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
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(lGuildId, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Both tags are optional on read, so absent fields keep their current values.
            tUserId = (UserId)_is.Read(tUserId, 0, false);
            lGuildId = _is.Read(lGuildId, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tUserId, "tUserId");
            _ds.Display(lGuildId, "lGuildId");
        }
    }
}
