/*
 * Serializes a two-field request: a UserId under tag 0 and an integer iType under tag 1. ReadFrom
 * reads the same tags, and Display prints both.
 */
using System;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetSmsCodeByUidReq : JceStruct
    {
        public ZENTERIX.UserId tUserId { get; set; }

        private System.Int32 _iType;
        public System.Int32 iType
        {
            get
            {
                return _iType;
            }
            set
            {
                _iType = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(iType, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tUserId = (ZENTERIX.UserId) _is.Read<ZENTERIX.UserId>(tUserId, 0, false);
            // iType is read as optional, so a message without tag 1 keeps the current value, which
            // is 0 for a fresh instance.
            iType = (System.Int32) _is.Read(iType, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserId>(tUserId, "tUserId");
            _ds.Display(iType, "iType");
        }
    }
}
