/*
 * Serializes a request holding a UserId at tag 0 and the 64-bit lYYId at tag 1. ReadFrom reads
 * them back from the same tags, and Display prints them.
 */
using System;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetUserProfileByYYReq : JceStruct
    {
        public ZENTERIX.UserId tId { get; set; }

        private System.Int64 _lYYId;
        public System.Int64 lYYId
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

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lYYId, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (ZENTERIX.UserId) _is.Read<ZENTERIX.UserId>(tId, 0, false);
            // A missing tag 1 leaves lYYId unchanged rather than raising an error, because the
            // read is not required.
            lYYId = (System.Int64) _is.Read(lYYId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserId>(tId, "tId");
            _ds.Display(lYYId, "lYYId");
        }
    }
}
