/*
 * Serializes a request of a UserId, tId, at tag 0 and a 64-bit uid at tag 1. ReadFrom and Display
 * use the same two fields in the same order.
 */
using System;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetUserProfileReq : JceStruct
    {
        public ZENTERIX.UserId tId { get; set; }

        private System.Int64 _lUid;
        public System.Int64 lUid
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
            _os.Write(tId, 0);
            _os.Write(lUid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (ZENTERIX.UserId) _is.Read<ZENTERIX.UserId>(tId, 0, false);
            // Because the read is not required, an input lacking tag 1 leaves lUid at its current
            // value instead of failing.
            lUid = (System.Int64) _is.Read(lUid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserId>(tId, "tId");
            _ds.Display(lUid, "lUid");
        }
    }
}
