using System.Windows;

namespace BelvaTra.UI.Controls.Buttons
{
    /// <summary>
    /// 图标按钮
    /// </summary>
    public class FXLIconButton : FXCheckBase
    {
        /// <summary>
        /// Whether the icon inside the template takes the mouse.
        /// </summary>
        public static readonly DependencyProperty HitTestVisibleProperty =
            DependencyProperty.Register("HitTestVisible", typeof(bool), typeof(FXLIconButton), new PropertyMetadata(true));
        public bool HitTestVisible
        {
            get { return (bool)GetValue(HitTestVisibleProperty); }
            set { SetValue(HitTestVisibleProperty, value); }
        }
    }
}
