/*
 * A fieldless request; its type alone carries the meaning.
 */
namespace Zenterix.MessageBus.CmdLogin
{
    public class GetMobileBindingUrlWithSDK
    {
    }
}
