/*
 * Response pairing a WeekRankListRsp at tag 0 with a UserWeekRankScoreInfo at tag 1. WriteTo and
 * ReadFrom handle these two nested structs in that tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetWeekRankPanelRsp : JceStruct
    {
        /// <summary>
        /// Both nested properties are null until they are assigned or read.
        /// </summary>
        public WeekRankListRsp tRankInfo { get; set; } = default!;
        public UserWeekRankScoreInfo tUserInfo { get; set; } = default!;
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tRankInfo, 0);
            _os.Write(tUserInfo, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each nested result is cast back from a base type to its declared struct type.
            tRankInfo = (WeekRankListRsp)_is.Read(tRankInfo, 0, false);
            tUserInfo = (UserWeekRankScoreInfo)_is.Read(tUserInfo, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tRankInfo, "tRankInfo");
            _ds.Display(tUserInfo, "tUserInfo");
        }
    }
}
