/*
 * Serializable message with a string sMessage on Jce tag 0 and an integer iType on tag 1. WriteTo,
 * ReadFrom and Display handle both fields in tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
    public sealed class GetGuardStateInRadioRoomRsp : Wup.Jce.JceStruct
    {
        public GetGuardStateInRadioRoomRsp()
        {
        }

        string _sMessage = "";
        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }
        int _iType = 0;
        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage,0,true);
            _os.Write(this.iType,1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Reading with the required flag set to false keeps the empty string and 0 when a tag
            // is missing, instead of rejecting the payload.
            this.sMessage= _is.Read(this.sMessage,0,false);
            this.iType= _is.Read(this.iType,1,false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
            _ds.Display(this.iType, "iType");
        }
    }
}
