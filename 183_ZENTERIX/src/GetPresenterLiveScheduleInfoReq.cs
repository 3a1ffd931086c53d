/*
 * Request with the caller's UserId at tag 0 and a presenter id at tag 1; WriteTo encodes them,
 * ReadFrom decodes them from the same tags, and Display lists them.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetPresenterLiveScheduleInfoReq : JceStruct
    {
        public UserId tId { get; set; }

        public long lPresenterId
        {
            get => this._lPresenterId;
            set => this._lPresenterId = value;
        }

        private long _lPresenterId;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lPresenterId, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            // Because the current value is passed as the fallback, lPresenterId stays unchanged
            // when tag 1 is missing.
            this.lPresenterId = _is.Read(this.lPresenterId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display<UserId>(this.tId, "tId");
            d.Display(this.lPresenterId, "lPresenterId");
        }
    }
}
