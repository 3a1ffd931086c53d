/*
 * Holds a single settable bool, SubscribeAndGiftSend, which is false on a new instance.
 */
namespace Zenterix.ExtraBoxs.Module.TVView.ViewModel
{
    public class LocalSubscribeAndGiftSend
    {
        public bool SubscribeAndGiftSend { get; set; }
    }
}
