/*
 * Serializable message carrying a string sMessage on Jce tag 0 and an integer iState on tag 1.
 * WriteTo encodes them, ReadFrom decodes them from the same tags, and Display prints them.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
    public sealed class GetApplySeatPrivilegeRsp : Wup.Jce.JceStruct
    {
        public GetApplySeatPrivilegeRsp()
        {
        }

        string _sMessage = "";
        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }
        int _iState = 0;
        public int iState
        {
            get { return _iState; }
            set { _iState = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage,0,true);
            _os.Write(this.iState,1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both reads are optional, so a payload missing either tag leaves that field's
            // default: an empty string or 0.
            this.sMessage= _is.Read(this.sMessage,0,false);
            this.iState= _is.Read(this.iState,1,false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
            _ds.Display(this.iState, "iState");
        }
    }
}
