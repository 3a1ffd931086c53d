/*
 * Request message for a phone-binding check. It holds the common request header at JCE tag 0 and a
 * user id at tag 1, and it writes, reads and displays them in that tag order.
 */
using System.Text;
using Wup.Jce;

namespace RALVAZA
{
    public sealed class CheckPhoneBindReq : JceStruct
    {
        public CommRequestHeader header { get; set; }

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

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(header, 0);
            _os.Write(_lUid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both reads pass false, so an absent tag leaves the field at its current value
            // instead of failing.
            header = _is.Read(header, 0, false);
            _lUid = _is.Read(_lUid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(header, "header");
            _ds.Display(_lUid, "lUid");
        }

        private long _lUid;
    }
}
