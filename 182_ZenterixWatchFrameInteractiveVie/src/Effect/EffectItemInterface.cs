using System;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.InteractiveView.Effect
{
    /// <summary>
    /// An effect item: built for its data (callBack runs when its animation ends), then played.
    /// </summary>
    public interface EffectItemInterface
    {
        UserControl InitItemLayout(Action callBack);

        bool BeginAnimation();
    }
}
