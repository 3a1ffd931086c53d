/*
 * Bundles a list of RankItem entries with a total and a rank id as a JCE struct with tags 0 to 2,
 * and is nested inside GetRankRsp under its tag 1. WriteTo, ReadFrom and Display walk the three
 * fields in the same order.
 */
namespace ActCommonRank
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Text;
    using Wup.Jce;

    [StructLayout(LayoutKind.Sequential)]
    public sealed class RankInfo : JceStruct
    {
        public List<ActCommonRank.RankItem> vList { get; set; }

        private int _iTotal;
        public int iTotal
        {
            get
            {
                return this._iTotal;
            }
            set
            {
                this._iTotal = value;
            }
        }

        private int _iRankId;

        public int iRankId
        {
            get
            {
                return this._iRankId;
            }
            set
            {
                this._iRankId = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vList, 0);
            // iTotal is a field of its own, separate from the list, so this code does not tie the
            // number of vList entries to iTotal.
            _os.Write(this.iTotal, 1);
            _os.Write(this.iRankId, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.vList = (List<ActCommonRank.RankItem>)_is.Read<List<ActCommonRank.RankItem>>(this.vList, 0, false);
            this.iTotal = _is.Read(this.iTotal, 1, false);
            this.iRankId = _is.Read(this.iRankId, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<ActCommonRank.RankItem>(this.vList, "vList");
            displayer.Display(this.iTotal, "iTotal");
            displayer.Display(this.iRankId, "iRankId");
        }
    }
}
