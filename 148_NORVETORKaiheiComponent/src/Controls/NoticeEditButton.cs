/*
 * A button deriving from FXButtonBase that registers four dependency properties: alternative
 * content strings and foreground brushes for the hovered and pressed states. Because they are
 * dependency properties, they can be set in XAML, bound or styled. The static constructor
 * registers them and points DefaultStyleKey at this type, so the control takes its look from a
 * theme style keyed by NoticeEditButton rather than the base class style.
 */
using BelvaTra.UI.Controls.Buttons;
using System.Windows;
using System.Windows.Media;

namespace NORVETOR.KaiheiComponent.Controls
{
    /// <summary>
    /// 消息修改按钮
    /// </summary>
    public class NoticeEditButton : FXButtonBase
    {
        public static readonly DependencyProperty HoverContentProperty;
        public static readonly DependencyProperty PushContentProperty;
        public static readonly DependencyProperty HoverForegroundProperty;
        public static readonly DependencyProperty PushForegroundProperty;
        static NoticeEditButton()
        {
            HoverContentProperty = DependencyProperty.Register(nameof(HoverContent), typeof(string), typeof(NoticeEditButton));
            PushContentProperty = DependencyProperty.Register(nameof(PushContent), typeof(string), typeof(NoticeEditButton));
            HoverForegroundProperty = DependencyProperty.Register(nameof(HoverForeground), typeof(Brush), typeof(NoticeEditButton));
            PushForegroundProperty = DependencyProperty.Register(nameof(PushForeground), typeof(Brush), typeof(NoticeEditButton));
            // All four properties are registered without metadata, so their defaults are null
            // until a style or binding supplies values.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NoticeEditButton), new FrameworkPropertyMetadata(typeof(NoticeEditButton)));
        }
        public string HoverContent { get => (string)GetValue(HoverContentProperty); set => SetValue(HoverContentProperty, value); }
        public string PushContent { get => (string)GetValue(PushContentProperty); set => SetValue(PushContentProperty, value); }
        public Brush HoverForeground { get => (Brush)GetValue(HoverForegroundProperty); set => SetValue(HoverForegroundProperty, value); }
        public Brush PushForeground { get => (Brush)GetValue(PushForegroundProperty); set => SetValue(PushForegroundProperty, value); }

    }
}
