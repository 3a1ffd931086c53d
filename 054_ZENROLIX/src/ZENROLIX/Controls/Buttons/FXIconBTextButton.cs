/*
 * Declares a button type over FXIconTextButtonBase whose only added code makes WPF apply a default
 * style keyed by this type.
 */
using System.Windows;

namespace ZENROLIX.Controls.Buttons
{   
    /// <summary>
    /// 背景图标 + 按钮加文本
    /// </summary>
    public class FXIconBTextButton : FXIconTextButtonBase
    {
        static FXIconBTextButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(FXIconBTextButton),
                new FrameworkPropertyMetadata(typeof(FXIconBTextButton)));
        }
    }
}
