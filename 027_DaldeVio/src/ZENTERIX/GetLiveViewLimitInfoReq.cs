/*
 * Request pairing a UserId with a long id at tags 0 and 1; both directions and Display use that
 * order.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class GetLiveViewLimitInfoReq : JceStruct
    {
        public UserId tId { get; set; }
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
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lPid, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
            // Reads the 64-bit value back from tag 1 and keeps the current lPid, which is 0 on a
            // new object, when the tag is absent.
            this.lPid = _is.Read(this.lPid, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.tId, "tId");
            _jceDisplayer.Display(this.lPid, "lPid");
        }
        private long _lPid;
    }
}
