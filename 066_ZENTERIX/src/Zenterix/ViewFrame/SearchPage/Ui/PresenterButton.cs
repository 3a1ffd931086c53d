/*
 * A Button subclass that looks up its default theme style under its own type key.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ViewFrame.SearchPage.Ui
{
    public class PresenterButton : Button
    {
        static PresenterButton()
        {
            // Without this override, the inherited Button theme style would apply.
            DefaultStyleKeyProperty.OverrideMetadata(typeof (PresenterButton), new FrameworkPropertyMetadata(typeof (PresenterButton)));
        }
    }
}
