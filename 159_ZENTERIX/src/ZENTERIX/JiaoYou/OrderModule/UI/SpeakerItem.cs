/*
 * Extends Button with three dependency properties for a template to bind to: a speaking flag, a
 * string value and an integer index. They are registered in the static constructor, together with
 * a default style key for this type.
 */
using System.Windows;
using System.Windows.Controls;


namespace Zenterix.JiaoYou.OrderModule.UI
{
    public class SpeakerItem : Button
    {
        public static readonly DependencyProperty bIsSpeakingProperty;
        public static readonly DependencyProperty sSecValueProperty;
        public static readonly DependencyProperty indexProperty;
        /// <summary>
        /// Bindings and XAML call SetValue directly, so these wrappers are not the only way the
        /// values change.
        /// </summary>
        public bool bIsSpeaking
        {
            get
            {
                return (bool)GetValue(bIsSpeakingProperty);
            }
            set
            {
                this.SetValue(bIsSpeakingProperty, value);

            }
        }
        public string sSecValue
        {
            get
            {
                return (string)GetValue(sSecValueProperty);
            }
            set
            {
                this.SetValue(sSecValueProperty, value);

            }
        }
        public int index
        {
            get
            {
                return (int)GetValue(indexProperty);
            }
            set
            {
                this.SetValue(indexProperty, value);

            }
        }

        static SpeakerItem()
        {
            // With empty metadata the defaults are false, null and 0. Each registered name must
            // equal its wrapper's name so that bindings and XAML can find it.
            bIsSpeakingProperty = System.Windows.DependencyProperty.Register("bIsSpeaking", typeof(bool), typeof(SpeakerItem), new PropertyMetadata());
            sSecValueProperty = System.Windows.DependencyProperty.Register("sSecValue", typeof(string), typeof(SpeakerItem), new PropertyMetadata());
            indexProperty = System.Windows.DependencyProperty.Register("index", typeof(int), typeof(SpeakerItem), new PropertyMetadata());
            // Makes WPF look for a style keyed by SpeakerItem rather than reuse the Button style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SpeakerItem), new FrameworkPropertyMetadata(typeof(SpeakerItem)));

        }

    }
}
