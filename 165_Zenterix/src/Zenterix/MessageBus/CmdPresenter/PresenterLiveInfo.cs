/*
 * Carries a presenter's live state: the living flag, the tid, sid and pid used to open the anchor
 * side, the live id, source type and game id.
 */
namespace Zenterix.MessageBus.CmdPresenter
{
    public class PresenterLiveInfo
    {
        //发出通知主播是否正在直播
        public bool IsLiving { get; set; }

        //TID，打开主播端专用
        public long lTid { get; set; }

        //SID，打开主播端专用
        public long lSid { get; set; }

        //PID，打开主播端专用
        public long lPid { get; set; }

        //LiveId
        public long lLiveId { get; set; }

        //直播类型
        public int iSourceType { get; set; }

        //游戏ID
        public int iGameId { get; set; }
    }
}
