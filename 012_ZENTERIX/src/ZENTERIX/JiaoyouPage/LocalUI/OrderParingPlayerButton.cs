/*
 * An FXCheckBase-derived control whose only addition is a default style key pointing at its own
 * type.
 */
using System.Windows;
using BelvaTra.UI.Controls.Buttons;

namespace Zenterix.JiaoyouPage.LocalUI
{
    public class OrderParingPlayerButton : FXCheckBase
    {
        static OrderParingPlayerButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof (OrderParingPlayerButton), new FrameworkPropertyMetadata(typeof (OrderParingPlayerButton)));
        }
    }
}
