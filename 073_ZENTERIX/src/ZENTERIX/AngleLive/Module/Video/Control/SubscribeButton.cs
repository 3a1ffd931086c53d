/*
 * Button subclass that carries two bindable values, a subscribed flag and a count string, for its
 * template to display.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.AngleLive.Module.Video.Control
{
    public class SubscribeButton : Button
    {
        static SubscribeButton()
        {
            // Overriding the default style key makes WPF look up a style keyed by the
            // SubscribeButton type instead of using the plain Button style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SubscribeButton), new FrameworkPropertyMetadata(typeof(SubscribeButton)));            
        }

        /// <summary>
        /// Both properties are registered without metadata, so IsSubscribed defaults to false and
        /// sCount defaults to null.
        /// </summary>
        public static readonly DependencyProperty IsSubscribedProperty =
            DependencyProperty.Register("IsSubscribed", typeof(bool), typeof(SubscribeButton));

        public bool IsSubscribed
        {
            get { return (bool)GetValue(IsSubscribedProperty); }
            set { SetValue(IsSubscribedProperty, value); }
        }

        public static readonly DependencyProperty sCountProperty =
            DependencyProperty.Register("sCount", typeof(string), typeof(SubscribeButton));

        public string sCount
        {
            get { return (string)GetValue(sCountProperty); }
            set { SetValue(sCountProperty, value); }
        }
    }
}
