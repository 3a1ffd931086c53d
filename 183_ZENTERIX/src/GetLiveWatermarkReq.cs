/*
 * Request that pairs the caller's UserId with a presenter uid: WriteTo encodes tId at tag 0 and
 * lPresenterUid at tag 1, and ReadFrom decodes them from the same tags.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetLiveWatermarkReq : JceStruct
    {
        public UserId tId { get; set; }

        public long lPresenterUid
        {
            get => this._lPresenterUid; 
            set => this._lPresenterUid = value;
        }

        private long _lPresenterUid;

        public override void WriteTo(JceOutputStream _os)
        {
            // The cast picks the struct overload of Write for the nested UserId.
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lPresenterUid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.lPresenterUid = _is.Read(this.lPresenterUid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display<UserId>(this.tId, "tId");
            d.Display(this.lPresenterUid, "lPresenterUid");
        }
    }
}
