/*
 * Has no fields; the instance's type is the whole message.
 */
namespace Zenterix.MessageBus.CmdRenew
{
    /// <summary>
    /// 消息总线消息，显示续费贵族栏位
    /// </summary>
    public class ShowNobel
    {
        public ShowNobel()
        {
        }
    }
}
