/*
 * Names one user by uid; card options stay enabled unless cleared.
 */
namespace Zenterix.MessageBus.CmdJiaoYou
{
    public class TransRoomUser
    {
        public long lUid { get; set; }

        //是否可选择，修改卡片样式
        public bool bEnableOption { get; set; } = true;
    }
}
