/*
 * Carries one flag saying whether the order entry should show.
 */
namespace Zenterix.MessageBus.CmdJiaoYouOrder
{
    public class IsNeedShowOdrderEntry
    {
        public bool bIsNeedToShow { get; set; }
    }
}
