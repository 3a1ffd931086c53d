/*
 * Extends the WPF Button with nine Brush dependency properties, named as hover, push and disable
 * variants of the border, foreground and background, plus a CornerRadius and a Thickness. The
 * class only stores these values, and no code in it reads them. They take effect only when a style
 * or control template binds to them. The static constructor points the default style lookup at
 * this type so that such a style can be found.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BelroNo.UI
{
    public class RalriRoButton : Button
    {
        /// <summary>
        /// Registered with no metadata, so each Brush property defaults to null and is not
        /// inherited, and a template binding to it draws nothing until a value is set.
        /// </summary>
        public static readonly DependencyProperty HoverBorderBrushProperty = DependencyProperty.Register(nameof(HoverBorderBrush), typeof(Brush), typeof(RalriRoButton));
        /// <summary>
        /// The CLR wrapper only forwards to GetValue and SetValue; XAML, styles and bindings set
        /// the dependency property directly, so logic placed here would be bypassed.
        /// </summary>
        public Brush HoverBorderBrush { get => (Brush)GetValue(HoverBorderBrushProperty); set => SetValue(HoverBorderBrushProperty, value); }

        public static readonly DependencyProperty PushBorderBrushProperty = DependencyProperty.Register(nameof(PushBorderBrush), typeof(Brush), typeof(RalriRoButton));
        public Brush PushBorderBrush { get => (Brush)GetValue(PushBorderBrushProperty); set => SetValue(PushBorderBrushProperty, value); }

        public static readonly DependencyProperty DisableBorderBrushProperty = DependencyProperty.Register(nameof(DisableBorderBrush), typeof(Brush), typeof(RalriRoButton));
        public Brush DisableBorderBrush { get => (Brush)GetValue(DisableBorderBrushProperty); set => SetValue(DisableBorderBrushProperty, value); }

        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register(nameof(HoverForeground), typeof(Brush), typeof(RalriRoButton));
        public Brush HoverForeground { get => (Brush)GetValue(HoverForegroundProperty); set => SetValue(HoverForegroundProperty, value); }

        public static readonly DependencyProperty PushForegroundProperty = DependencyProperty.Register(nameof(PushForeground), typeof(Brush), typeof(RalriRoButton));
        public Brush PushForeground { get => (Brush)GetValue(PushForegroundProperty); set => SetValue(PushForegroundProperty, value); }

        public static readonly DependencyProperty DisableForegroundProperty = DependencyProperty.Register(nameof(DisableForeground), typeof(Brush), typeof(RalriRoButton));
        public Brush DisableForeground { get => (Brush)GetValue(DisableForegroundProperty); set => SetValue(DisableForegroundProperty, value); }

        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register(nameof(HoverBackground), typeof(Brush), typeof(RalriRoButton));
        public Brush HoverBackground { get => (Brush)GetValue(HoverBackgroundProperty); set => SetValue(HoverBackgroundProperty, value); }

        public static readonly DependencyProperty PushBackgroundProperty = DependencyProperty.Register(nameof(PushBackground), typeof(Brush), typeof(RalriRoButton));
        public Brush PushBackground { get => (Brush)GetValue(PushBackgroundProperty); set => SetValue(PushBackgroundProperty, value); }

        public static readonly DependencyProperty DisableBackgroundProperty = DependencyProperty.Register(nameof(DisableBackground), typeof(Brush), typeof(RalriRoButton));
        public Brush DisableBackground { get => (Brush)GetValue(DisableBackgroundProperty); set => SetValue(DisableBackgroundProperty, value); }

        /// <summary>
        /// CornerRadius is a struct, so with no metadata the default is zero on every corner, and
        /// the unboxing cast in the getter never meets null.
        /// </summary>
        public static readonly DependencyProperty BorderRadiusProperty = DependencyProperty.Register(nameof(BorderRadius), typeof(CornerRadius), typeof(RalriRoButton));
        public CornerRadius BorderRadius { get => (CornerRadius)GetValue(BorderRadiusProperty); set => SetValue(BorderRadiusProperty, value); }

        /// <summary>
        /// Thickness is also a struct, so the default is zero on all sides until a value is
        /// assigned.
        /// </summary>
        public static readonly DependencyProperty TextMarginProperty = DependencyProperty.Register(nameof(TextMargin), typeof(Thickness), typeof(RalriRoButton));
        public Thickness TextMargin { get => (Thickness)GetValue(TextMarginProperty); set => SetValue(TextMarginProperty, value); }

        /// <summary>
        /// Runs once before the type is first used, so the override is in place before any instance
        /// looks up its style.
        /// </summary>
        static RalriRoButton()
        {
            // Without this override the control would keep Button's default style and ignore a
            // style keyed by RalriRoButton, so none of the state brushes would be applied.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RalriRoButton), new FrameworkPropertyMetadata(typeof(RalriRoButton)));
        }
    }
}
