/*
 * Wraps one YanZhiHourRankInfo struct at tag 0 for WriteTo, ReadFrom and Display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetYanZhiHourRankRsp : JceStruct
    {
        /// <summary>
        /// Null until assigned or read, because default! does not construct it.
        /// </summary>
        public YanZhiHourRankInfo tRankInfo { get; set; } = default!;
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tRankInfo, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The cast restores the declared type from the base type that the read returns.
            tRankInfo = (YanZhiHourRankInfo)_is.Read(tRankInfo, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tRankInfo, "tRankInfo");
        }
    }
}
