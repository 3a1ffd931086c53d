/*
 * Codes web notices from 1; a zero default matches no member.
 */
namespace VelreNex.IM
{
    /// <summary>
    /// Web发送的消息通知类型
    /// </summary>
    public enum Web2ToIMMsgType
    {
        kKeFuGroupGoBack = 1,
        kKeFuGroupClose = 2,
    }
}
