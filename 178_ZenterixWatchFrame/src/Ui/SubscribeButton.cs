/*
 * Button subclass with two dependency properties, IsSubscribed and sCount. The static constructor
 * makes WPF look up a default style keyed to SubscribeButton rather than Button.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.Ui
{
    public class SubscribeButton : Button
    {
        /// <summary>
        /// No metadata is given, so IsSubscribed defaults to false and sCount to null.
        /// </summary>
        public static readonly DependencyProperty IsSubscribedProperty =
            DependencyProperty.Register("IsSubscribed", typeof( bool ), typeof( SubscribeButton ) ) ;

        public static readonly DependencyProperty sCountProperty =
            DependencyProperty.Register("sCount", typeof(string), typeof(SubscribeButton));

        static SubscribeButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SubscribeButton),
                new FrameworkPropertyMetadata(typeof (SubscribeButton)));
        }

        public bool IsSubscribed
        {
            get { return (bool)GetValue(IsSubscribedProperty); }
            set { SetValue( IsSubscribedProperty, value ); }
        }

        public string sCount
        {
            get { return (string)GetValue(sCountProperty); }
            set { SetValue(sCountProperty, value); }
        }
    }
}
