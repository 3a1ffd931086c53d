/*
 * Request pairing the caller's UserId (tag 0) with an lPid (tag 1); WriteTo, ReadFrom and Display
 * all walk the two fields in tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetMultiPKPanelInfoReq : JceStruct
    {
        public UserId tId { get; set; }

        public long lPid
        {
            get => this._lPid; 
            set => this._lPid = value;
        }

        private long _lPid;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // A missing tag 0 leaves tId as it was, so on a fresh instance it stays null.
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display<UserId>(this.tId, "tId");
            d.Display(this.lPid, "lPid");
        }
    }
}
