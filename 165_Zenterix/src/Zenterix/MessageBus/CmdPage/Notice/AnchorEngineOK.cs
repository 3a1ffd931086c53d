/*
 * Carries one flag saying whether the anchor engine is ready.
 */
namespace Zenterix.MessageBus.CmdPage.Notice
{
    public class AnchorEngineOK
    {
        public bool bReady { get; set; }
    }
}
