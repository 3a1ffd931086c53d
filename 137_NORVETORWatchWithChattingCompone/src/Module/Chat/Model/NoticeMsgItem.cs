/*
 * Room notice text shown as a notice line; empty by default.
 */
namespace NORVETOR.WatchWithChattingComponent.Module.Chat.Model
{
    /// <summary>
    /// 公告
    /// </summary>
    class NoticeMsgItem
    {
        public string sNotice { get; set; } = "";
    }
}
