/*
 * Carries one action string for an order link, empty by default.
 */
namespace Zenterix.MessageBus.CmdJiaoYouOrder
{
    public class ImOrderLinkAction
    {
        public string sAction = "";
    }
}
