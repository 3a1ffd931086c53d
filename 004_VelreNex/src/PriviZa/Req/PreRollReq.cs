/*
 * Defines AdvReq, the anchor and game description that the other request structs nest at tag 0.
 * PreRollReq pairs one AdvReq with a trace id.
 */
using Wup.Jce;

namespace PriviZa.Req
{
    public class AdvReq : JceStruct
    {
        public string AnchorName { get; set; } = "";
        public long AnchorPid { get; set; }
        public string GameName { get; set; } = "";
        public int GameId { get; set; }
        public string LiveDesc { get; set; } = "";

        /// <summary>
        /// AnchorPid is tag 0 and AnchorName tag 1, the reverse of their declaration order, and
        /// GameId likewise comes before GameName. WriteTo uses the same mapping, so only the tag
        /// numbers matter to peers.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            AnchorPid = ins.Read(AnchorPid, 0, false);
            AnchorName = ins.Read(AnchorName, 1, false);
            GameId = ins.Read(GameId, 2, false);
            GameName = ins.Read(GameName, 3, false);
            LiveDesc = ins.Read(LiveDesc, 4, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AnchorPid, 0);
            ous.Write(AnchorName, 1);
            ous.Write(GameId, 2);
            ous.Write(GameName, 3);
            ous.Write(LiveDesc, 4);
        }
    }

    public class PreRollReq : JceStruct
    {
        public AdvReq AdvReqInfo { get; set; }

        public string TraceId { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            AdvReqInfo = ins.Read(AdvReqInfo, 0, false);
            TraceId = ins.Read(TraceId, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvReqInfo, 0);
            ous.Write(TraceId, 1);
        }
    }
}
