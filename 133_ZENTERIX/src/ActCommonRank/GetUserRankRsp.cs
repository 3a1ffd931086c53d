/*
 * Returns one RankItem entry with a result code, an end time and a status, packed as JCE tags 0 to
 * 3. The tag layout is the same as GetRankRsp, but tag 1 holds a single RankItem instead of a
 * RankInfo wrapper. WriteTo and ReadFrom must keep each field on the same tag, and Display prints
 * them in tag order.
 */
namespace ActCommonRank
{
    using System.Runtime.InteropServices;
    using System.Text;
    using Wup.Jce;

    [StructLayout(LayoutKind.Sequential)]
    public sealed class GetUserRankRsp : JceStruct
    {
        private int _iRet;
        public int iRet
        {
            get
            {
                return this._iRet;
            }
            set
            {
                this._iRet = value;
            }
        }

        public RankItem tRank { get; set; }

        private int _iEndTime;
        public int iEndTime
        {
            get
            {
                return this._iEndTime;
            }
            set
            {
                this._iEndTime = value;
            }
        }



        private int _iStatus;

        public int iStatus
        {
            get
            {
                return this._iStatus;
            }
            set
            {
                this._iStatus = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iRet, 0);
            _os.Write(this.tRank, 1);
            _os.Write(this.iEndTime, 2);
            _os.Write(this.iStatus, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iRet = _is.Read(this.iRet, 0, false);
            // tRank is decoded by RankItem.ReadFrom under tag 1. RankItem uses tags 0 to 3 and 5
            // to 10, so the nested bytes must follow that layout.
            this.tRank = (RankItem)_is.Read<RankItem>(this.tRank, 1, false);
            this.iEndTime = _is.Read(this.iEndTime, 2, false);
            this.iStatus = _is.Read(this.iStatus, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(this.iRet, "iRet");
            displayer.Display<RankItem>(this.tRank, "tRank");
            displayer.Display(this.iEndTime, "iEndTime");
            displayer.Display(this.iStatus, "iStatus");
        }
    }
}
