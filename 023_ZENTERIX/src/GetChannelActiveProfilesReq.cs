/*
 * Request message carrying a user identity at Jce tag 0 and a channel number at tag 1. WriteTo
 * encodes both fields by tag, ReadFrom decodes them by the same tags, and Display renders them as
 * named text.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetChannelActiveProfilesReq : JceStruct
    {
        private long _lChannelId;

        public UserId tUserId 
        { 
            get;
            set;
        }

        public long lChannelId 
        { 
            get
            {
                return _lChannelId;
            }
            set
            {
                _lChannelId = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // Tag numbers are the wire contract, so they must stay matched with ReadFrom.
            _os.Write(tUserId, 0);
            _os.Write(lChannelId, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            tUserId = (UserId)_is.Read(tUserId, 0, false);
            lChannelId = _is.Read(lChannelId, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tUserId, "tUserId");
            _ds.Display(lChannelId, "lChannelId");
        }
    }
}
