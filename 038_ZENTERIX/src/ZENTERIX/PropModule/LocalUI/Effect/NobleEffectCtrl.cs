using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.PropModule.LocalUI.Effect
{
    public class NobleEffectCtrl : UserControl, Model.Effect.EffectItemInterface
    {
        public UserControl InitItemLayout(Action callBack)
        {
            return this;
        }

        public bool BeginAnimation()
        {
            return true;
        }
    }
}
