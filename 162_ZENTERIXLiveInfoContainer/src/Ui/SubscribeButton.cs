/*
 * A Button whose style can show a subscribed state and a count. Both are dependency properties
 * with no change handling, so clicking does not toggle IsSubscribed by itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Zenterix.LiveInfoContainer.Model;
using System.Windows.Threading;
using System.Windows.Media.Effects;

namespace Zenterix.LiveInfoContainer.Ui
{
    public class SubscribeButton : Button
    {
        public static readonly DependencyProperty IsSubscribedProperty =
            DependencyProperty.Register("IsSubscribed", typeof(bool), typeof(SubscribeButton));

        /// <summary>
        /// A string, so the caller decides its formatting; it reads null until set.
        /// </summary>
        public static readonly DependencyProperty sCountProperty =
            DependencyProperty.Register("sCount", typeof(string), typeof(SubscribeButton));

        static SubscribeButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SubscribeButton), new FrameworkPropertyMetadata(typeof(SubscribeButton)));
        }

        public bool IsSubscribed
        {
            // Defaults to false, the type default, since no metadata is registered.
            get { return (bool)GetValue(IsSubscribedProperty); }
            set { SetValue(IsSubscribedProperty, value); }
        }

        public string sCount
        {
            get { return (string)GetValue(sCountProperty); }
            set { SetValue(sCountProperty, value); }
        }
    }
}
