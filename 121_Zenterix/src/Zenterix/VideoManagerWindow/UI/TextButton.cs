/*
 * A button whose text and colours for normal, hovered, pressed and disabled states are exposed as
 * separate dependency properties, along with a normal-state border colour. It holds no state
 * logic. Picking the brush for each state is left to the default style that the static constructor
 * keys to this type. Every brush is typed SolidColorBrush, and none has a default value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.VideoManagerWindow.UI
{
    public class TextButton : Button
    {
        /// <summary>
        /// Typed SolidColorBrush rather than Brush, so SetValue rejects a gradient or image brush
        /// with an exception; only solid colours are accepted.
        /// </summary>
        public static readonly DependencyProperty NormalForegroundProperty =
            DependencyProperty.Register("NormalForeground", typeof(SolidColorBrush), typeof(TextButton));

        public SolidColorBrush NormalForeground
        {
            get => (SolidColorBrush)GetValue(NormalForegroundProperty);
            set => SetValue(NormalForegroundProperty, value);
        }

        /// <summary>
        /// The hovered and pressed variants have no fallback to the normal brushes. Each state
        /// brush that a style uses must be set explicitly, or it reads as null.
        /// </summary>
        public static readonly DependencyProperty HovorForegroundProperty =
            DependencyProperty.Register("HovorForeground", typeof(SolidColorBrush), typeof(TextButton));

        public SolidColorBrush HovorForeground
        {
            get => (SolidColorBrush)GetValue(HovorForegroundProperty);
            set => SetValue(HovorForegroundProperty, value);
        }

        public static readonly DependencyProperty PushForegroundProperty =
            DependencyProperty.Register("PushForeground", typeof(SolidColorBrush), typeof(TextButton));

        public SolidColorBrush PushForeground
        {
            get => (SolidColorBrush)GetValue(PushForegroundProperty);
            set => SetValue(PushForegroundProperty, value);
        }

        public static readonly DependencyProperty NormalBackgroundProperty =
            DependencyProperty.Register("NormalBackground", typeof(SolidColorBrush), typeof(TextButton));

        public SolidColorBrush NormalBackground
        {
            get => (SolidColorBrush)GetValue(NormalBackgroundProperty);
            set => SetValue(NormalBackgroundProperty, value);
        }

        public static readonly DependencyProperty HovorBackgroundProperty =
            DependencyProperty.Register("HovorBackground", typeof(SolidColorBrush), typeof(TextButton));

        public SolidColorBrush HovorBackground
        {
            get => (SolidColorBrush)GetValue(HovorBackgroundProperty);
            set => SetValue(HovorBackgroundProperty, value);
        }

        public static readonly DependencyProperty PushBackgroundProperty =
            DependencyProperty.Register("PushBackground", typeof(SolidColorBrush), typeof(TextButton));

        public SolidColorBrush PushBackground
        {
            get => (SolidColorBrush)GetValue(PushBackgroundProperty);
            set => SetValue(PushBackgroundProperty, value);
        }

        /// <summary>
        /// The disabled pair is independent of the other states, so a disabled button gets null
        /// brushes unless these two are set.
        /// </summary>
        public static readonly DependencyProperty DisableBackgroundProperty =
            DependencyProperty.Register("DisableBackground", typeof(SolidColorBrush), typeof(TextButton));

        public SolidColorBrush DisableBackground
        {
            get => (SolidColorBrush)GetValue(DisableBackgroundProperty);
            set => SetValue(DisableBackgroundProperty, value);
        }

        public static readonly DependencyProperty DisableForegroundProperty =
            DependencyProperty.Register("DisableForeground", typeof(SolidColorBrush), typeof(TextButton));

        public SolidColorBrush DisableForeground
        {
            get => (SolidColorBrush)GetValue(DisableForegroundProperty);
            set => SetValue(DisableForegroundProperty, value);
        }

        /// <summary>
        /// Only a normal-state border brush exists; no hovered, pressed or disabled border variant
        /// is declared here.
        /// </summary>
        public static readonly DependencyProperty NormalBorderColorProperty =
            DependencyProperty.Register("NormalBorderColor", typeof(SolidColorBrush), typeof(TextButton));

        public SolidColorBrush NormalBorderColor
        {
            get => (SolidColorBrush)GetValue(NormalBorderColorProperty);
            set => SetValue(NormalBorderColorProperty, value);
        }

        /// <summary>
        /// This is a separate string from the inherited Content property; nothing here links them,
        /// so setting one leaves the other unchanged.
        /// </summary>
        public static readonly DependencyProperty BtnTextProperty =
            DependencyProperty.Register("BtnText", typeof(string), typeof(TextButton));

        public string BtnText
        {
            get => (string)GetValue(BtnTextProperty);
            set => SetValue(BtnTextProperty, value);
        }

        /// <summary>
        /// Without a style keyed to this type in the theme resources, the button has no default
        /// template.
        /// </summary>
        static TextButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextButton), new FrameworkPropertyMetadata(typeof(TextButton)));
        }
    }
}
