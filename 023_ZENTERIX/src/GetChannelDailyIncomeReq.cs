/*
 * Request message carrying a user, a channel number and an integer iDayType as Jce tags 0, 1 and
 * 2. All three methods visit the fields in the same order with the same tags, which keeps encoding
 * and decoding in step.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetChannelDailyIncomeReq : JceStruct
    {
        private long _lChannelId;

        /// <summary>
        /// Holds 0 until it is set or read, and this class places no range on it.
        /// </summary>
        private int _iDayType;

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

        public int iDayType 
        { 
            get
            {
                return _iDayType;
            }
            set
            {
                _iDayType = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(lChannelId, 1);
            _os.Write(iDayType, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each tag is read with false, so input that lacks a tag leaves that field at its
            // current value instead of failing.
            tUserId = (UserId)_is.Read(tUserId, 0, false);
            lChannelId = _is.Read(lChannelId, 1, false);
            iDayType = _is.Read(iDayType, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tUserId, "tUserId");
            _ds.Display(lChannelId, "lChannelId");
            _ds.Display(iDayType, "iDayType");
        }
    }
}
