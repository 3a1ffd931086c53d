/*
 * Jce-serializable report data with TraceId, BizType and GameId at tags 0, 1 and 2; these tags
 * must stay in step between ReadFrom, WriteTo and the peer.
 */
using Wup.Jce;

namespace Zenterix.ExtraBoxs.Module.AnchorRecommend.Model
{
    public class GameReportInfo : JceStruct
    {
		public string TraceId { get; set; } = "";
		public int BizType { get; set; } = 1;
		public int GameId { get; set; }
		public override void ReadFrom(JceInputStream ins)
		{
            // Each read passes the current value as its default and is optional, so a missing tag
            // keeps "", 1 or 0.
            TraceId = ins.Read(TraceId, 0, false);
            BizType = ins.Read(BizType, 1, false);
            GameId = ins.Read(GameId, 2, false);
        }

		public override void WriteTo(JceOutputStream ous)
		{
            ous.Write(TraceId, 0, true);
            ous.Write(BizType, 1);
            ous.Write(GameId, 2);
        }
	}
}
