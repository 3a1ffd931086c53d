/*
 * Status of an ext, stored as the integer values zero through two.
 */
namespace Zenterix.MiniProgram.Ext
{
    internal enum ExtStatus
    {
        ReadyToGo = 0,  // 默认
        DeletedByAuthor = 1, //作者已删除，放到预览列表
        OrderViolation = 2, // 使用有损害官方的行为
    }
}
