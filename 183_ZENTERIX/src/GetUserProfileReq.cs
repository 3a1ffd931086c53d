/*
 * Request with the caller's UserId at tag 0 and an lUid at tag 1, encoded and decoded in that
 * order by WriteTo and ReadFrom and printed by Display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetUserProfileReq : JceStruct
    {
        public UserId tId { get; set; }

        public long lUid
        {
            get => this._lUid; 
            set => this._lUid = value;
        }

        private long _lUid;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lUid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            // Passing lUid as the fallback keeps its value, 0 on a new instance, if tag 1 is
            // missing.
            this.lUid = _is.Read(this.lUid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display<UserId>(this.tId, "tId");
            d.Display(this.lUid, "lUid");
        }
    }
}
