/*
 * Request message pairing a UserId under tag 0 with a long under tag 1, written, read and
 * displayed in that tag order.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class GiftInventGetPanelInfoReq : JceStruct
    {

        public UserId tId { get; set; }

        /// <summary>
        /// Stored as a long, so ReadFrom passes a long to Read and decodes tag 1 with the 64-bit
        /// overload.
        /// </summary>
        private long _lPid = 0;
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
        }
    }
}
