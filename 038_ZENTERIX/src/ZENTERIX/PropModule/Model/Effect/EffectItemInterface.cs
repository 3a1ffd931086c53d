using System;
using System.Windows.Controls;

namespace Zenterix.PropModule.Model.Effect
{
    /// <summary>
    /// An effect control of the big-effect layer: InitItemLayout takes the callback for the end of
    /// the animation and gives the control to show, BeginAnimation starts it.
    /// </summary>
    public interface EffectItemInterface
    {
        UserControl InitItemLayout(Action callBack);

        bool BeginAnimation();
    }
}
