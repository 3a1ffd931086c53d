/*
 * Serializable message with a string sMessage on Jce tag 0 and two integers, iPrivilege on tag 1
 * and iVirtualPKPrivilege on tag 2. WriteTo emits them in tag order, ReadFrom reads the same tags,
 * and Display prints them by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
    public sealed class GetMakeFriendsPKPrivilegeRsp : Wup.Jce.JceStruct
    {
        public GetMakeFriendsPKPrivilegeRsp()
        {
        }

        string _sMessage = "";
        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }
        int _iPrivilege = 0;
        public int iPrivilege
        {
            get { return _iPrivilege; }
            set { _iPrivilege = value; }
        }
        /// <summary>
        /// Both integers default to 0 and keep that value when their tag is absent from a decoded
        /// payload.
        /// </summary>
        int _iVirtualPKPrivilege = 0;
        public int iVirtualPKPrivilege
        {
            get { return _iVirtualPKPrivilege; }
            set { _iVirtualPKPrivilege = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage,0,true);
            _os.Write(this.iPrivilege,1);
            _os.Write(this.iVirtualPKPrivilege,2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // These three reads must use the tags written in WriteTo. Swapping 1 and 2 on one side
            // would exchange the two integer values between peers.
            this.sMessage= _is.Read(this.sMessage,0,false);
            this.iPrivilege= _is.Read(this.iPrivilege,1,false);
            this.iVirtualPKPrivilege= _is.Read(this.iVirtualPKPrivilege,2,false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
            _ds.Display(this.iPrivilege, "iPrivilege");
            _ds.Display(this.iVirtualPKPrivilege, "iVirtualPKPrivilege");
        }
    }
}
