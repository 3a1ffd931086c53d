/*
 * Carries one integer, iCertified, which is written and read as tag 0 and shown by Display under
 * that name.
 */
using System;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetUserCertStatuRsp : JceStruct
    {

        private System.Int32 _iCertified;
        public System.Int32 iCertified
        {
            get
            {
                return _iCertified;
            }
            set
            {
                _iCertified = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCertified, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The read is optional, so a reply with no tag 0 leaves iCertified at its prior value,
            // which is 0 on a new instance.
            iCertified = (System.Int32) _is.Read(iCertified, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCertified, "iCertified");
        }
    }
}
