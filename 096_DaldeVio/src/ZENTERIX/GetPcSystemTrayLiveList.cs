/*
 * Defines a request holding only a UserId and a response holding an integer count and a list of
 * PcSystemTrayLiveItem. Both are encoded with numbered Jce tags that WriteTo and ReadFrom share.
 */
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    public sealed class GetPcSystemTrayLiveListReq : Wup.Jce.JceStruct
    {
        public UserId tId { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
        }
    }

    public sealed class GetPcSystemTrayLiveListRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Starts at zero. Nothing in this class ties this count to the number of entries in vLive,
        /// so the two values are set independently.
        /// </summary>
        private int _iLivingCount = 0;

        public int iLivingCount
        {
            get => _iLivingCount;
            set => _iLivingCount = value;
        }

        public List<PcSystemTrayLiveItem> vLive { get; set; }


        /// <summary>
        /// The count goes out first at tag 0 and the list at tag 1. ReadFrom and Display follow the
        /// same order.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iLivingCount, 0);
            _os.Write(this.vLive, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iLivingCount = _is.Read(this.iLivingCount, 0, false);
            this.vLive = _is.Read<List<PcSystemTrayLiveItem>>(this.vLive, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iLivingCount, "iLivingCount");
            _ds.Display(this.vLive, "vLive");
        }
    }
}
