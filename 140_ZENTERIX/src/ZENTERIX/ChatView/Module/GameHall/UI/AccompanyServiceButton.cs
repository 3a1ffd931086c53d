/*
 * Adds a bindable bIsSelected flag to a standard Button. The static constructor maps the default
 * style key to this type, so a theme style keyed by this type supplies its look.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ChatView.Module.GameHall.UI
{
    /// <summary>
    /// 陪玩服务Button按钮
    /// </summary>
    public class AccompanyServiceButton : System.Windows.Controls.Button
    {
        /// <summary>
        /// Registered without metadata, so the flag defaults to false.
        /// </summary>
        public static readonly DependencyProperty bIsSelectedProperty =
            DependencyProperty.Register("bIsSelected", typeof(bool), typeof(AccompanyServiceButton));

        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool bIsSelected
        {
            get { return (bool)GetValue(bIsSelectedProperty); }
            set { SetValue(bIsSelectedProperty, value); }
        }


        /// <summary>
        /// Without this override the control would keep the plain Button style.
        /// </summary>
        static AccompanyServiceButton()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(AccompanyServiceButton),
                new System.Windows.FrameworkPropertyMetadata(typeof(AccompanyServiceButton)));
        }
    }
}
