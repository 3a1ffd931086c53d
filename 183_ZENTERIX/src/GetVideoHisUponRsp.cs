/*
 * Response pairing an lUid at tag 0 with a list of GameLiveHlsInfo history entries at tag 1,
 * written, read and displayed in that order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetVideoHisUponRsp : JceStruct
    {
        public long lUid
        {
            get => this._lUid; 
            set => this._lUid = value;
        }

        /// <summary>
        /// Defaults to 0 and is sent as 0 until assigned.
        /// </summary>
        private long _lUid;

        public List<GameLiveHlsInfo> vHistoryList { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write((object)this.vHistoryList, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            // If tag 1 is absent, the current list is kept, which is null on a new instance.
            this.vHistoryList = (List<GameLiveHlsInfo>)_is.Read<List<GameLiveHlsInfo>>(this.vHistoryList, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(this.lUid, "lUid");
            d.Display<GameLiveHlsInfo>(this.vHistoryList, "vHistoryList");
        }
    }
}
