/*
 * A Button that only points its default style key at its own type, so a theme style supplies all
 * of its look.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoyouPage.LocalUI
{
    public class BossSeatButton : Button
    {
        static BossSeatButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BossSeatButton),
                new FrameworkPropertyMetadata(typeof(BossSeatButton)));
        }

        public BossSeatButton()
        {
        }



    }
}
