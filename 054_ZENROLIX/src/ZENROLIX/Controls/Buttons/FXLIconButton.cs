/*
 * Extends FXCheckBase with an IconVisibility dependency property and its own default style key, so
 * a template keyed by this type can bind the icon's visibility.
 */
using System.Windows;

namespace ZENROLIX.Controls.Buttons
{
    /// <summary>
    /// 图标按钮
    /// </summary>
    public class FXLIconButton : FXCheckBase
    {
        /// <summary>
        /// Registered with no metadata, so the default is default(Visibility), which is Visible.
        /// </summary>
        public static readonly DependencyProperty IconVisibilityProperty =
            DependencyProperty.Register("IconVisibility", typeof(Visibility), typeof(FXLIconButton));

        public Visibility IconVisibility
        {
            get { return (Visibility)GetValue(IconVisibilityProperty); }
            set { SetValue(IconVisibilityProperty, value); }
        }

        static FXLIconButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(FXLIconButton),
                new FrameworkPropertyMetadata(typeof(FXLIconButton)));
        }
    }
}
