/*
 * Wraps a reply of a status code, a message and a TProfileTimePCUDataList payload under tags 0 to
 * 2. WriteTo and ReadFrom use the same tag numbers, and Display lists the fields in that order.
 */
using System;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetProfileTimePCUListRsp : JceStruct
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
        /// Initialised to an empty string, so a reply lacking tag 1 leaves the message empty, not
        /// null.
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

        public ZENTERIX.TProfileTimePCUDataList tData { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
            _os.Write(sMessage, 1, true);
            _os.Write(tData, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iCode = (System.Int32) _is.Read(iCode, 0, false);
            sMessage = (System.String) _is.Read(sMessage, 1, false);
            // The payload is read last, at tag 2. If the input has no tag 2, tData keeps its prior
            // value because the read is not required.
            tData = (ZENTERIX.TProfileTimePCUDataList) _is.Read<ZENTERIX.TProfileTimePCUDataList>(tData, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
            _ds.Display(sMessage, "sMessage");
            _ds.Display<ZENTERIX.TProfileTimePCUDataList>(tData, "tData");
        }
    }
}
