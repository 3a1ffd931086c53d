/*
 * Request with the caller's UserId at tag 0 and an lUid at tag 1, written and parsed in that order
 * by WriteTo and ReadFrom and listed by Display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetMultiVideoInfoByPresenterUidReq : JceStruct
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
            // The long overload of Write is used here, and the default of 0 is sent if lUid is
            // never set.
            _os.Write(this.lUid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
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
