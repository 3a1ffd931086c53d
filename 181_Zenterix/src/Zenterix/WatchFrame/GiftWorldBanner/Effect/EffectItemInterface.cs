using System;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.GiftWorldBanner.Effect
{
    /// <summary>
    /// An effect control of EffectLayout: InitItemLayout takes the callback for the end of the
    /// animation and gives the control to show, BeginAnimation starts it.
    /// </summary>
    public interface EffectItemInterface
    {
        UserControl InitItemLayout(Action callBack);

        bool BeginAnimation();
    }
}
