/*
 * Visibility states for the super fan notice, where 0 means hidden.
 */
namespace Zenterix.ChatView.Model
{
    public enum FANSBADGE_STATUS
    {
        FansBadge_Notice_UnVisible = 0,//超级粉丝公告，主动操作
        FansBadge_Notice_Visible = 1,//超级粉丝公告，被动操作
    }
}
