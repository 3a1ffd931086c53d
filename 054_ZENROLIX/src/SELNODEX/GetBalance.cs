/*
 * Defines the tagged binary messages for a balance query: a request that pairs a shared identity
 * block with query options, and a response that pairs a shared status block with balance data.
 * Each type inherits from JceStruct and implements WriteTo and ReadFrom, which walk the same
 * fields under the same numeric tags, plus Display for a readable dump. The outer GetBalanceReq
 * and GetBalanceRsp nest the inner structs as tagged fields 0 and 1, so writing one writes the
 * whole tree and reading one rebuilds it. Tags, not field order in memory, tie the two sides
 * together, so both ends must agree on them.
 */
using System.Text;
using Wup.Jce;

namespace SELNODEX
{
    /// <summary>
    /// Identity block for a request, carried as tag 0 inside GetBalanceReq; its four strings use
    /// tags 0 to 3.
    /// </summary>
    public sealed class CommonRequest : JceStruct
    {
        /// <summary>
        /// Every string field in these structs starts as an empty string, so an instance whose
        /// properties are never set still holds a non-null value for each tag.
        /// </summary>
        private string _uid = "";
        public string uid
        {
            get
            {
                return this._uid;
            }
            set
            {
                this._uid = value;
            }
        }

        private string _token = "";
        public string token
        {
            get
            {
                return this._token;
            }
            set
            {
                this._token = value;
            }
        }

        private string _tokenType = "";
        public string tokenType
        {
            get
            {
                return this._tokenType;
            }
            set
            {
                this._tokenType = value;
            }
        }

        private string _context = "";
        public string context
        {
            get
            {
                return this._context;
            }
            set
            {
                this._context = value;
            }
        }

        /// <summary>
        /// Each field is written with the flag set to false, while ReadFrom marks the first three
        /// as required. The numbers 0 to 3 must match ReadFrom and the peer's schema, or values
        /// land in the wrong fields.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(uid, 0, false);
            _os.Write(token, 1, false);
            _os.Write(tokenType, 2, false);
            _os.Write(context, 3, false);
        }

        /// <summary>
        /// Tags 0 to 2 are read as required and context as optional. The current value is passed in
        /// alongside each tag.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.uid = _is.Read(this.uid, 0, true);
            this.token = _is.Read(this.token, 1, true);
            this.tokenType = _is.Read(this.tokenType, 2, true);
            this.context = _is.Read(this.context, 3, false);
        }

        /// <summary>
        /// Only appends a labeled dump to the builder and changes no state.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.uid, "uid");
            _ds.Display(this.token, "token");
            _ds.Display(this.tokenType, "tokenType");
            _ds.Display(this.context, "context");
        }
    }

    /// <summary>
    /// Status block for a reply, carried as tag 0 inside GetBalanceRsp. Status and message are
    /// required on read, and context is optional.
    /// </summary>
    public sealed class CommonResponse : JceStruct
    {
        private string _status = "";
        public string status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }


        private string _message = "";
        public string message
        {
            get
            {
                return this._message;
            }
            set
            {
                this._message = value;
            }
        }


        private string _context = "";
        public string context
        {
            get
            {
                return this._context;
            }
            set
            {
                this._context = value;
            }
        }

        /// <summary>
        /// Tags 0 to 2 here must mirror ReadFrom below; they are independent of CommonRequest's
        /// tags because each struct has its own tag space.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(status, 0, false);
            _os.Write(message, 1, false);
            _os.Write(context, 2, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.status = _is.Read(this.status, 0, true);
            this.message = _is.Read(this.message, 1, true);
            this.context = _is.Read(this.context, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.status, "status");
            _ds.Display(this.message, "message");
            _ds.Display(this.context, "context");
        }
    }
    #region 虎牙币余额查询
    /// <summary>
    /// Outer request: commonData goes under tag 0 and reqData under tag 1. Unlike the string
    /// fields, these auto-properties have no initializer, so a new instance holds null for both
    /// until the caller assigns them.
    /// </summary>
    public sealed class GetBalanceReq : JceStruct
    {
        public CommonRequest commonData { get; set; }

        public GetBalanceReqData reqData { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.commonData, 0);
            _os.Write(this.reqData, 1);
        }

        /// <summary>
        /// Both nested structs are optional at this level, but their own ReadFrom methods still
        /// enforce the required inner tags.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.commonData = _is.Read(this.commonData, 0, false);
            this.reqData = _is.Read(this.reqData, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.commonData, "commonData");
            _ds.Display(this.reqData, "reqData");
        }
    }

    /// <summary>
    /// Query options for the balance request. accountType is tag 0 and required on read, while
    /// useEx is tag 1 and optional.
    /// </summary>
    public sealed class GetBalanceReqData : JceStruct
    {
        private string _accountType = "";
        public string accountType
        {
            get
            {
                return this._accountType;
            }
            set
            {
                this._accountType = value;
            }
        }
        private string _useEx = "";
        public string useEx
        {
            get
            {
                return this._useEx;
            }
            set
            {
                this._useEx = value;
            }
        }

        /// <summary>
        /// Tag numbers restart at 0 because this struct is encoded as its own nested struct under
        /// tag 1 of GetBalanceReq.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(accountType, 0, false);
            _os.Write(useEx, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.accountType = _is.Read(this.accountType, 0, true);
            this.useEx = _is.Read(this.useEx, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.accountType, "accountType");
            _ds.Display(this.useEx, "useEx");
        }
    }

    /// <summary>
    /// Outer reply: rsp under tag 0 is required on read, while rspData under tag 1 is optional. A
    /// reply can therefore carry only a status block, so rspData may be null after reading.
    /// </summary>
    public sealed class GetBalanceRsp : JceStruct
    {
        public CommonResponse rsp { get; set; }

        public GetBalanceRspData rspData { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.rsp, 0);
            _os.Write(this.rspData, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.rsp = _is.Read(this.rsp, 0, true);
            this.rspData = _is.Read(this.rspData, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.rsp, "rsp");
            _ds.Display(this.rspData, "rspData");
        }
    }

    /// <summary>
    /// Balance payload of a reply. Every balance is kept as a string, so any arithmetic needs the
    /// caller to parse it first.
    /// </summary>
    public sealed class GetBalanceRspData : JceStruct
    {
        private string _uid = "";
        public string uid
        {
            get
            {
                return this._uid;
            }
            set
            {
                this._uid = value;
            }
        }
        private string _accountType = "";
        public string accountType
        {
            get
            {
                return this._accountType;
            }
            set
            {
                this._accountType = value;
            }
        }
        private string _useableBalance = "";
        public string useableBalance
        {
            get
            {
                return this._useableBalance;
            }
            set
            {
                this._useableBalance = value;
            }
        }
        private string _freezeBalance = "";
        public string freezeBalance
        {
            get
            {
                return this._freezeBalance;
            }
            set
            {
                this._freezeBalance = value;
            }
        }

        private string _useableExBalance = "";
        public string useableExBalance
        {
            get
            {
                return this._useableExBalance;
            }
            set
            {
                this._useableExBalance = value;
            }
        }
        private string _freezeExBalance = "";
        public string freezeExBalance
        {
            get
            {
                return this._freezeExBalance;
            }
            set
            {
                this._freezeExBalance = value;
            }
        }

        /// <summary>
        /// Writes tags 0 to 5 in the same order that ReadFrom reads them; uid and accountType reuse
        /// names from other structs but sit under tags local to this struct.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(uid, 0, false);
            _os.Write(accountType, 1, false);
            _os.Write(useableBalance, 2, false);
            _os.Write(freezeBalance, 3, false);
            _os.Write(useableExBalance, 4, false);
            _os.Write(freezeExBalance, 5, false);
        }

        /// <summary>
        /// All six tags are optional, so a reply that leaves some out keeps whatever value the
        /// field already held.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.uid = _is.Read(this.uid, 0, false);
            this.accountType = _is.Read(this.accountType, 1, false);
            this.useableBalance = _is.Read(this.useableBalance, 2, false);
            this.freezeBalance = _is.Read(this.freezeBalance, 3, false);
            this.useableExBalance = _is.Read(this.useableExBalance, 4, false);
            this.freezeExBalance = _is.Read(this.freezeExBalance, 5, false);
        }

        /// <summary>
        /// Labels match the property names, which keeps dumps comparable with the request side's
        /// uid and accountType.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.uid, "uid");
            _ds.Display(this.accountType, "accountType");
            _ds.Display(this.useableBalance, "useableBalance");
            _ds.Display(this.freezeBalance, "freezeBalance");
            _ds.Display(this.useableExBalance, "useableExBalance");
            _ds.Display(this.freezeExBalance, "freezeExBalance");
        }
    }
    #endregion
}
