/*
 * Serializable message pairing a string sMessage at Jce tag 0 with an integer iSetting at tag 1.
 * WriteTo and ReadFrom use the same tags, and Display prints both fields.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
    public sealed class GetApplyMasterSeatPrivilegeRsp : Wup.Jce.JceStruct
    {
        public GetApplyMasterSeatPrivilegeRsp()
        {
        }

        string _sMessage = "";
        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }
        int _iSetting = 0;
        public int iSetting
        {
            get { return _iSetting; }
            set { _iSetting = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // The string write takes an extra true argument that the integer writes do not. On
            // decode, ReadFrom keeps the empty-string default when tag 0 is absent.
            _os.Write(this.sMessage,0,true);
            _os.Write(this.iSetting,1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage= _is.Read(this.sMessage,0,false);
            this.iSetting= _is.Read(this.iSetting,1,false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
            _ds.Display(this.iSetting, "iSetting");
        }
    }
}
