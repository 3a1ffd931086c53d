/*
 * Holds one option, SendGiftTipBox, which is true unless set otherwise.
 */
namespace Zenterix.AngleLive.Module.PropBar.Model
{
    class PropSetting
    {
        public bool SendGiftTipBox { get; set; } = true;
    }
}
