/*
 * Defines three JCE-serializable records for a balance query: a request with an account type and a
 * useEx string, a response that pairs a CommonResponse with a GetBalanceRspData, and that data
 * record with a uid and four balance strings. Each type writes its fields to a JceOutputStream
 * under fixed numeric tags, reads them back from a JceInputStream by the same tags, and prints
 * them through JceDisplayer. Tags must stay identical across WriteTo, ReadFrom and the remote
 * peer, because the stream matches fields by tag number, not by name.
 */
using System.Text;
using Wup.Jce;
using Wup;
namespace SELNODEX
{
    /// <summary>
    /// Request body with accountType at tag 0 and useEx at tag 1; both strings start empty rather
    /// than null.
    /// </summary>
    public sealed class GetBalanceReqData : JceStruct
    {
        public string accountType
        {
            get
            {
                return _accountType;
            }
            set
            {
                _accountType = value;
            }
        }
        /// <summary>
        /// The "" initializer gives a fresh instance empty strings to serialize and gives ReadFrom
        /// a default to hand back when an optional tag is missing.
        /// </summary>
        private string _accountType = "";
        public string useEx
        {
            get
            {
                return _useEx;
            }
            set
            {
                _useEx = value;
            }
        }
        private string _useEx = "";
        /// <summary>
        /// The tag numbers, not the call order, identify each field to the reader.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.accountType, 0, true);
            _os.Write(this.useEx, 1, true);
        }
        /// <summary>
        /// accountType is read as required, so a stream lacking tag 0 fails to decode, while useEx
        /// is optional and keeps its current value when tag 1 is absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.accountType = _is.Read(this.accountType, 0, true);
            this.useEx = _is.Read(this.useEx, 1, false);
        }
        /// <summary>
        /// Appends each field with its name to _os through a JceDisplayer set to nesting depth
        /// _level; the order here only affects the printout.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.accountType, "accountType");
            _ds.Display(this.useEx, "useEx");
        }
        public GetBalanceReqData() { }
    }
    /// <summary>
    /// Response envelope holding the status block at tag 0 and the balance payload at tag 1.
    /// </summary>
    public sealed class GetBalanceRsp : JceStruct
    {
        /// <summary>
        /// Both auto-properties have no initializer, so they are null until assigned or filled by
        /// ReadFrom.
        /// </summary>
        public CommonResponse rsp { get; set; }
        public GetBalanceRspData rspData { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)rsp, 0);
            _os.Write((JceStruct)rspData, 1);
        }
        /// <summary>
        /// The status at tag 0 is required and the payload at tag 1 is optional, so a response
        /// carrying only a status decodes and leaves rspData as passed in, null on a fresh
        /// instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.rsp = (CommonResponse)_is.Read<CommonResponse>(rsp, 0, true);
            this.rspData = (GetBalanceRspData)_is.Read<GetBalanceRspData>(rspData, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<CommonResponse>(this.rsp, "rsp");
            _ds.Display<GetBalanceRspData>(this.rspData, "rspData");
        }
        public GetBalanceRsp() { }
    }
    /// <summary>
    /// Balance payload of six strings at tags 0 to 5; amounts travel as text, and this type does no
    /// numeric parsing or checking of them.
    /// </summary>
    public sealed class GetBalanceRspData : JceStruct
    {
        public string uid
        {
            get
            {
                return _uid;
            }
            set
            {
                _uid = value;
            }
        }
        private string _uid = "";
        public string accountType
        {
            get
            {
                return _accountType;
            }
            set
            {
                _accountType = value;
            }
        }
        private string _accountType = "";
        public string useableBalance
        {
            get
            {
                return _useableBalance;
            }
            set
            {
                _useableBalance = value;
            }
        }
        private string _useableBalance = "";
        public string freezeBalance
        {
            get
            {
                return _freezeBalance;
            }
            set
            {
                _freezeBalance = value;
            }
        }
        private string _freezeBalance = "";
        public string useableExBalance
        {
            get
            {
                return _useableExBalance;
            }
            set
            {
                _useableExBalance = value;
            }
        }
        private string _useableExBalance = "";
        public string freezeExBalance
        {
            get
            {
                return _freezeExBalance;
            }
            set
            {
                _freezeExBalance = value;
            }
        }
        private string _freezeExBalance = "";
        /// <summary>
        /// All six fields go out under tags 0 through 5, so a peer decoding this struct must use
        /// the same numbering.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.uid, 0, true);
            _os.Write(this.accountType, 1, true);
            _os.Write(this.useableBalance, 2, true);
            _os.Write(this.freezeBalance, 3, true);
            _os.Write(this.useableExBalance, 4, true);
            _os.Write(this.freezeExBalance, 5, true);
        }
        /// <summary>
        /// Unlike the writer, every field here is read as optional, so a partial payload still
        /// decodes and absent fields keep their current values, "" on a fresh instance.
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
        public GetBalanceRspData() { }
    }
}
