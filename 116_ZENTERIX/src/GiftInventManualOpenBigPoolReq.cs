/*
 * Request message carrying a UserId under tag 0 and a string session id under tag 1;
 * GiftInventManualOpenBigPoolRsp is the matching record that holds the result.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class GiftInventManualOpenBigPoolReq : JceStruct
    {

        public UserId tId { get; set; }

        private string _sSessionId = "";
        public string sSessionId
        {
            get
            {
                return _sSessionId;
            }
            set
            {
                _sSessionId = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(sSessionId, 1);
        }

        /// <summary>
        /// Both tags are optional when read; the UserId result is cast back from the object that
        /// Read returns.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            sSessionId = _is.Read(sSessionId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(sSessionId, "sSessionId");
        }
    }
}
