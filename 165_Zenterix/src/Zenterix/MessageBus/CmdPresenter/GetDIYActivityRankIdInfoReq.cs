/*
 * Asks for rank id info by the anchor's pid, tid, sid, room id and game id.
 */
namespace Zenterix.MessageBus.CmdPresenter
{
    public class GetDIYActivityRankIdInfoReq
    {
        public long  anchorPid { get; set; }
        public long  anchorTid{ get; set; }
        public long  anchorSid{ get; set; }
        public long  anchorRoomId{ get; set; }
        public long  anchorGameId { get; set; }
    }
}
