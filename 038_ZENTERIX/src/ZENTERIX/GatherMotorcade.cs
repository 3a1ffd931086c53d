/*
 * Defines the request and response for the motorcade-gather call as two Jce structs. The request
 * carries the user id under tag 0 and the presenter id under tag 1. The response carries an int
 * return code under tag 0 and an error message under tag 1. Each type's WriteTo and ReadFrom use
 * identical tags, and Display prints the same fields in the same order.
 */
namespace ZENTERIX
{
    using Wup.Jce;

    /// <summary>
    /// GatherMotorcadeReq
    /// </summary>
    public sealed class GatherMotorcadeReq : JceStruct
    {
        public UserId tId { get; set; }

        /// <summary>
        /// 主播ID
        /// </summary>
        private long _lPid;

        /// <summary>
        /// Gets or sets 主播ID
        /// </summary>
        public long lPid
        {
            get
            {
                return this._lPid;
            }

            set
            {
                this._lPid = value;
            }
        }

        /// <summary>
        /// The user id struct is written first under tag 0, then the presenter id under tag 1; the
        /// peer expects this tag assignment.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lPid, 1);
        }

        /// <summary>
        /// Both reads are optional with the current value as default, so a request missing lPid
        /// decodes with lPid at zero on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<UserId>(this.tId, "tId");
            _jd.Display(this.lPid, "lPid");
        }
    }

    /// <summary>
    /// GatherMotorcadeRsp
    /// </summary>
    public sealed class GatherMotorcadeRsp : JceStruct
    {
        /// <summary>
        /// iRetCode
        /// </summary>
        private int _iRetCode;

        /// <summary>
        /// sErrMsg
        /// </summary>
        private string _sErrMsg = "";

        /// <summary>
        /// Gets or sets iRetCode
        /// </summary>
        public int iRetCode
        {
            get
            {
                return this._iRetCode;
            }

            set
            {
                this._iRetCode = value;
            }
        }

        /// <summary>
        /// Gets or sets sErrMsg
        /// </summary>
        public string sErrMsg
        {
            get
            {
                return this._sErrMsg;
            }

            set
            {
                this._sErrMsg = value;
            }
        }

        /// <summary>
        /// The return code goes under tag 0 and the message under tag 1; this code does not tie any
        /// value of iRetCode to whether sErrMsg is filled.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iRetCode, 0);
            _os.Write(this.sErrMsg, 1, true);
        }

        /// <summary>
        /// Missing tags leave iRetCode at zero and sErrMsg at an empty string on a new instance;
        /// the zero then cannot be told apart from a sent zero.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iRetCode = _is.Read(this.iRetCode, 0, false);
            this.sErrMsg = _is.Read(this.sErrMsg, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.iRetCode, "iRetCode");
            _jd.Display(this.sErrMsg, "sErrMsg");
        }
    }
}
