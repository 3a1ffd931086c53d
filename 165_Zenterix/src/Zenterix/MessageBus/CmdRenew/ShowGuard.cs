/*
 * Has no fields, so sending an instance is the whole request.
 */
namespace Zenterix.MessageBus.CmdRenew
{
    /// <summary>
    /// 消息总线消息，显示续费守护栏位
    /// </summary>
    public class ShowGuard
    {
        public ShowGuard()
        {
        }
    }
}
