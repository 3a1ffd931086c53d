/*
 * Has no members, so an instance carries nothing beyond its type.
 */
namespace Zenterix.MsgBus.Model.JiaoYou.PeiWan
{
    public class toShowReceptionResultWindow
    {
    }
}
