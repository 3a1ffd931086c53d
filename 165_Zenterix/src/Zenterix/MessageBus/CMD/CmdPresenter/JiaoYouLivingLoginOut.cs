/*
 * Empty marker command; its type alone carries the message.
 */
namespace  Zenterix.MessageBus.CMD.CmdPresenter
{
    public class JiaoYouLivingLoginOut
    {
    }
}
