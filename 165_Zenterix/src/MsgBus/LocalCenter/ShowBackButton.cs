/*
 * Carries one flag, bShow, as a plain settable property.
 */
namespace MsgBus.LocalCenter
{
    public class ShowBackButton
    {
        public bool bShow { get; set; }
    }
}
