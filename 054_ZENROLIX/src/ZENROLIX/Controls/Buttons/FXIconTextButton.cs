/*
 * Subclasses FXIconTextButtonBase only to register its own default style key, so WPF applies a
 * style keyed by this type.
 */
using System.Windows;

namespace ZENROLIX.Controls.Buttons
{
    /// <summary>
    /// 图标按钮 加文本
    /// </summary>
    public class FXIconTextButton : FXIconTextButtonBase
    {
        static FXIconTextButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(FXIconTextButton),
                new FrameworkPropertyMetadata(typeof(FXIconTextButton)));
        }
    }
}
