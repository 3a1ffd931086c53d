/*
 * Holds a reply with a numeric code, a message string and a nested TProfilePcuDetailData payload.
 * WriteTo serializes them under tags 0, 1 and 2, ReadFrom restores them from the same tags, and
 * Display prints them in that order.
 */
using System;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetProfilePcuDetailRsp : JceStruct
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
        /// Starts as an empty string rather than null, so a fresh reply read from input that omits
        /// tag 1 still has a non-null message.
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

        public ZENTERIX.TProfilePcuDetailData tData { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // The tags here must stay identical to the numbers ReadFrom uses.
            _os.Write(iCode, 0);
            _os.Write(sMessage, 1, true);
            _os.Write(tData, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iCode = (System.Int32) _is.Read(iCode, 0, false);
            sMessage = (System.String) _is.Read(sMessage, 1, false);
            tData = (ZENTERIX.TProfilePcuDetailData) _is.Read<ZENTERIX.TProfilePcuDetailData>(tData, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
            _ds.Display(sMessage, "sMessage");
            _ds.Display<ZENTERIX.TProfilePcuDetailData>(tData, "tData");
        }
    }
}
