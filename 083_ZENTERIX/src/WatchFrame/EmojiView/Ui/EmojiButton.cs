/*
 * Button subclass that adds Icon, HoverIcon, HoverBackground and PushBackground as dependency
 * properties, so a style or template can bind to them for the normal, hover and pressed states.
 * The static constructor overrides the default style key, so WPF looks up a theme style keyed by
 * EmojiButton instead of reusing Button's. The class has no drawing logic of its own; how these
 * values appear is decided entirely by that style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.WatchFrame.EmojiView.Ui
{
    public class EmojiButton : Button
    {
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon",
            typeof (ImageSource), typeof (EmojiButton));

        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon",
           typeof(ImageSource), typeof(EmojiButton));

        /// <summary>
        /// The brush properties are typed as SolidColorBrush, so gradient or image brushes cannot
        /// be assigned.
        /// </summary>
        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register("HoverBackground",
           typeof(SolidColorBrush), typeof(EmojiButton));
        /// <summary>
        /// No metadata is passed to any of these registrations, so each property defaults to null
        /// until set.
        /// </summary>
        public static readonly DependencyProperty PushBackgroundProperty = DependencyProperty.Register("PushBackground",
           typeof(SolidColorBrush), typeof(EmojiButton));

        static EmojiButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(EmojiButton),
                 new FrameworkPropertyMetadata(typeof(EmojiButton)));
        }

        /// <summary>
        /// The CLR wrappers only forward to GetValue and SetValue. Bindings and styles write the
        /// dependency property directly and skip these accessors, so logic added here would not run
        /// in those cases.
        /// </summary>
        public ImageSource Icon
        {
            get { return (ImageSource) this.GetValue(IconProperty); }
            set { this.SetValue(IconProperty, value); }
        }
        public ImageSource HoverIcon
        {
            get { return (ImageSource)this.GetValue(HoverIconProperty); }
            set { this.SetValue(HoverIconProperty, value); }
        }
        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)this.GetValue(HoverBackgroundProperty); }
            set { this.SetValue(HoverBackgroundProperty, value); }
        }
        public SolidColorBrush PushBackground
        {
            get { return (SolidColorBrush)this.GetValue(PushBackgroundProperty); }
            set { this.SetValue(PushBackgroundProperty, value); }
        }
    }
}
