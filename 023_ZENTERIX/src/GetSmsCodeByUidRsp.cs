/*
 * Holds a reply of just a numeric code at tag 0 and a message string at tag 1. WriteTo, ReadFrom
 * and Display all walk the two fields in the same order.
 */
using System;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetSmsCodeByUidRsp : JceStruct
    {

        private System.Int32 _iCode;
        public System.Int32 iCode
        {
            get
            {
                return _iCode;
            }
            set
            {
                _iCode = value;
            }
        }

        /// <summary>
        /// Starts as an empty string, so reading a reply that lacks tag 1 yields an empty message
        /// rather than null.
        /// </summary>
        private System.String _sMessage = "";
        public System.String sMessage
        {
            get
            {
                return _sMessage;
            }
            set
            {
                _sMessage = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
            _os.Write(sMessage, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // A missing tag 0 leaves iCode at its current value, which is 0 for a new object.
            iCode = (System.Int32) _is.Read(iCode, 0, false);
            sMessage = (System.String) _is.Read(sMessage, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
            _ds.Display(sMessage, "sMessage");
        }
    }
}
