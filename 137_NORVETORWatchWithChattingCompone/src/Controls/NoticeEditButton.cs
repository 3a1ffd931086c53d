/*
 * A button built on FXButtonBase that adds four dependency properties: alternate text and
 * foreground brushes for the hover and pushed states. The class itself never reads these
 * properties. They exist only for its control template to bind to. The static constructor points
 * the default style key at this type, so the theme style for NoticeEditButton is used instead of
 * the base button's.
 */
using BelvaTra.UI.Controls.Buttons;
using System.Windows;
using System.Windows.Media;

namespace NORVETOR.WatchWithChattingComponent.Controls
{
    public class NoticeEditButton : FXButtonBase
    {
        /// <summary>
        /// Text the template can show while the pointer is over the button.
        /// </summary>
        public static readonly DependencyProperty HoverContentProperty =
            DependencyProperty.Register("HoverContent", typeof(string), typeof(NoticeEditButton));
        public string HoverContent
        {
            get { return (string)GetValue(HoverContentProperty); }
            set { SetValue(HoverContentProperty, value); }
        }

        /// <summary>
        /// Text the template can show while the button is pressed.
        /// </summary>
        public static readonly DependencyProperty PushContentProperty =
            DependencyProperty.Register("PushContent", typeof(string), typeof(NoticeEditButton));
        public string PushContent
        {
            get { return (string)GetValue(PushContentProperty); }
            set { SetValue(PushContentProperty, value); }
        }

        /// <summary>
        /// Brush the template can use for the foreground in the hover state.
        /// </summary>
        public static readonly DependencyProperty HoverForegroundProperty =
            DependencyProperty.Register("HoverForeground", typeof(Brush), typeof(NoticeEditButton));
        public Brush HoverForeground
        {
            get { return (Brush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }

        /// <summary>
        /// Brush the template can use for the foreground in the pressed state.
        /// </summary>
        public static readonly DependencyProperty PushForegroundProperty =
            DependencyProperty.Register("PushForeground", typeof(Brush), typeof(NoticeEditButton));
        public Brush PushForeground
        {
            get { return (Brush)GetValue(PushForegroundProperty); }
            set { SetValue(PushForegroundProperty, value); }
        }

        static NoticeEditButton()
        {
            // Without this override the control would fall back to the base class's style and the
            // four properties above would have no visible effect.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NoticeEditButton), new
                FrameworkPropertyMetadata(typeof(NoticeEditButton)));
        }
    }
}
