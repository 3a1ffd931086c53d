/*
 * Request message naming a user, a channel and an integer date value, encoded as Jce tags 0, 1 and
 * 2 in that order. ReadFrom mirrors WriteTo tag for tag, so a new field needs its own tag in both
 * methods and an entry in Display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetChannelDailyDetailReq : JceStruct
    {
        private long _lChannelId;

        /// <summary>
        /// Holds 0 until it is set or read.
        /// </summary>
        private int _iDateTime;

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

        public int iDateTime 
        { 
            get
            {
                return _iDateTime;
            }
            set
            {
                _iDateTime = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(lChannelId, 1);
            _os.Write(iDateTime, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // false marks each tag as optional, so an absent tag keeps the value already held.
            tUserId = (UserId)_is.Read(tUserId, 0, false);
            lChannelId = _is.Read(lChannelId, 1, false);
            iDateTime = _is.Read(iDateTime, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tUserId, "tUserId");
            _ds.Display(lChannelId, "lChannelId");
            _ds.Display(iDateTime, "iDateTime");
        }
    }
}
