/*
 * Defines a request/response pair of Jce structs. The request carries a UserId at tag 0, lPid at
 * tag 1 and an integer iSetting at tag 2, and the response carries a message string at tag 0. Each
 * class writes, reads and displays its own fields in tag order.
 */
using Wup.Jce;
using System.Text;


namespace ZENTERIX
{
    /// <summary>
    /// 设置是否允许观众申请上主麦的请求
    /// </summary>
    public sealed class SetApplyMasterSeatPrivilegeReq : JceStruct{

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(iSetting, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.iSetting = _is.Read(this.iSetting, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.iSetting, "iSetting");
        }

        public UserId tId { get; set; }

        private long _lPid = 0;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        /// <summary>
        /// iSetting is an int code whose values are not checked here, so any int is written as it
        /// is.
        /// </summary>
        private int _iSetting = 0;
        public int iSetting
        {
            get { return _iSetting; }
            set { _iSetting = value; }
        }
    }



    /// <summary>
    /// 设置是否允许观众申请上主麦的回复
    /// </summary>
    public sealed class SetApplyMasterSeatPrivilegeRsp : JceStruct{

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMessage, 0, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // sMessage is read as optional, so a reply without tag 0 leaves it as an empty string
            // on a fresh instance.
            this.sMessage = _is.Read(this.sMessage, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
        }

        private string _sMessage = "";
        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }
    };


}
