/*
 * Carries a single integer result, iRet, as a plain settable property.
 */
namespace MsgBus.LocalCenter
{
    public class AnchorEngineLoad
    {
        public int iRet { get; set; }
    }
}
