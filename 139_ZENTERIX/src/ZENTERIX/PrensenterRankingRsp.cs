using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// The answer of getPrensenterCurWeekRanking: the presenter's count of the prop this week and
    /// his rank. No definition in the tree: tags in the order the week-star panels read the fields.
    /// </summary>
    public sealed class PrensenterRankingRsp : JceStruct
    {
        public int iPropsNum { get; set; }

        public int iRanking { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iPropsNum, 0);
            _os.Write(iRanking, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iPropsNum = _is.Read(iPropsNum, 0, false);
            iRanking = _is.Read(iRanking, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iPropsNum, "iPropsNum");
            _ds.Display(iRanking, "iRanking");
        }
    }
}
