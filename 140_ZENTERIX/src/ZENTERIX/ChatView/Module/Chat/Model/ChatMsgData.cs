/*
 * Chat message UI element kinds numbered 0-5, and fans notice types with None 0, Promote 1 and
 * LevelUp 2.
 */
namespace Zenterix.ChatView.Module.Chat.Model
{
    public enum ChatMsgUIElementType : int
    {
        Element_None,
        Element_kImage,
        Element_kFansBadge,
        Element_kText,
        Element_kNickButton,
        Element_kBoderText
    }
    public enum FansNoticeType : int
    {
        FansType_None,
        FansType_Promote = 1,
        FansType_LevelUp
    }
}
