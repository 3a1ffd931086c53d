/*
 * Two visibility flags, both true unless a sender sets them false.
 */
namespace Zenterix.MessageBus.CmdWin
{
    public class ChangeNavState
    {
        public bool bNavVisible { get; set; } = true;
        public bool bBtnLayoutVisible { get; set; } = true;
    }
}
