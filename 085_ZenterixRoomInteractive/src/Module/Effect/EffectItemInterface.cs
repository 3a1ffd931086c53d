using System;
using System.Windows.Controls;

namespace Zenterix.RoomInteractive.Module.Effect
{
    /// <summary>
    /// An effect control of EffectLayout: it lays out the model it was given, returning itself (or null
    /// when there is nothing to show), and plays, calling back when done.
    /// </summary>
    public interface EffectItemInterface
    {
        UserControl InitItemLayout(Action callBack);

        bool BeginAnimation();
    }
}
