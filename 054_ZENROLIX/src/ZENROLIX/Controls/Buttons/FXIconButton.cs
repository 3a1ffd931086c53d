/*
 * Declares an FXButtonBase subclass with no members of its own; the static constructor makes WPF
 * pick a default style keyed by this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ZENROLIX.Controls.Buttons
{
    /// <summary>
    /// 图标按钮 增加一个icon
    /// </summary>
    public class FXIconButton : FXButtonBase
    {
        static FXIconButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(FXIconButton), 
                new FrameworkPropertyMetadata(typeof(FXIconButton)));
        }
    }
}
