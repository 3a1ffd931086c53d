/*
 * Two message classes: an empty signal and one carrying a source-from string.
 */
namespace Zenterix.MessageBus.CmdPage
{
    public class GoAssociation
    {
    
    }

    public class SubscribeUpdate
    {
        public string sSourceFrom { get; set; } = "";
    }
}
