/*
 * Defines a request/response pair of Jce structs. The request carries a UserId at tag 0, lPid at
 * tag 1, lMasterUid at tag 2 and an integer iState at tag 3, and the response carries a message
 * string at tag 0. WriteTo, ReadFrom and Display in each class use the same tag order.
 */
using Wup.Jce;
using System.Text;


namespace ZENTERIX
{
    /// <summary>
    /// 接受或者忽略被上主麦邀请请求
    /// </summary>
    public sealed class SetOrderInvitationMasterStateReq : JceStruct{

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(lMasterUid, 2);
            _os.Write(iState, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.lMasterUid = _is.Read(this.lMasterUid, 2, false);
            this.iState = _is.Read(this.iState, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lMasterUid, "lMasterUid");
            _ds.Display(this.iState, "iState");
        }

        /// <summary>
        /// tId is the only field of the request without an initializer, so it is null until it is
        /// assigned or read.
        /// </summary>
        public UserId tId { get; set; }

        private long _lPid = 0;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        private long _lMasterUid = 0;
        public long lMasterUid
        {
            get { return _lMasterUid; }
            set { _lMasterUid = value; }
        }

        /// <summary>
        /// iState is a plain int with no range check, so whatever code is set is written unchanged
        /// at tag 3.
        /// </summary>
        private int _iState = 0;
        public int iState
        {
            get { return _iState; }
            set { _iState = value; }
        }
    }



    /// <summary>
    /// 接受或者忽略被上主麦邀请回复
    /// </summary>
    public sealed class SetOrderInvitationMasterStateRsp : JceStruct{

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMessage, 0, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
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
