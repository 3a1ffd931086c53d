/*
 * Carries a single flag, bEngineOk, with no behaviour attached.
 */
namespace MsgBus.LocalCenter
{
    public class AnchorEngineState
    {
        public bool bEngineOk { get; set; }
    }
}
