/*
 * Request whose fields run in a different order from the other requests here: lUid at tag 0,
 * lLiveId at tag 1 and the caller's UserId at tag 2. WriteTo, ReadFrom and Display all follow that
 * order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetVideoHisUponReq : JceStruct
    {
        public long lUid
        {
            get => this._lUid; 
            set => this._lUid = value;
        }

        public long lLiveId
        {
            get => this._lLiveId; 
            set => this._lLiveId = value;
        }

        public UserId tId { get; set; }

        /// <summary>
        /// Both long backing fields default to 0.
        /// </summary>
        private long _lUid;

        private long _lLiveId;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.lLiveId, 1);
            // Moving tId to another tag would break decoding by any reader that expects it at tag
            // 2.
            _os.Write((JceStruct)this.tId, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.lLiveId = _is.Read(this.lLiveId, 1, false);
            this.tId = (UserId)_is.Read<UserId>(this.tId, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(this.lUid, "lUid");
            d.Display(this.lLiveId, "lLiveId");
            d.Display<UserId>(this.tId, "tId");
        }
    }
}
