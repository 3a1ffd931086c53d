using System.Windows;
using System.Windows.Media;

namespace BelvaTra.UI.Controls.Buttons
{
    /// <summary>
    /// 文本按钮, with brushes for the hover and pressed states.
    /// </summary>
    public class FXTextButton : FXButtonBase
    {
        static FXTextButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FXTextButton), new FrameworkPropertyMetadata(typeof(FXTextButton)));
        }

        public static readonly DependencyProperty HoverBackgroundProperty =
            DependencyProperty.Register("HoverBackground", typeof(Brush), typeof(FXTextButton));
        public Brush HoverBackground
        {
            get { return (Brush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        public static readonly DependencyProperty PushBackgroundProperty =
            DependencyProperty.Register("PushBackground", typeof(Brush), typeof(FXTextButton));
        public Brush PushBackground
        {
            get { return (Brush)GetValue(PushBackgroundProperty); }
            set { SetValue(PushBackgroundProperty, value); }
        }

        public static readonly DependencyProperty HoverForegroundProperty =
            DependencyProperty.Register("HoverForeground", typeof(Brush), typeof(FXTextButton));
        public Brush HoverForeground
        {
            get { return (Brush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }

        public static readonly DependencyProperty PushForegroundProperty =
            DependencyProperty.Register("PushForeground", typeof(Brush), typeof(FXTextButton));
        public Brush PushForeground
        {
            get { return (Brush)GetValue(PushForegroundProperty); }
            set { SetValue(PushForegroundProperty, value); }
        }

        public static readonly DependencyProperty TextDecorationsProperty =
            DependencyProperty.Register("TextDecorations", typeof(TextDecorationCollection), typeof(FXTextButton));
        /// <summary>
        /// Decorations of the text content (the home page underlines its login link on hover).
        /// </summary>
        public TextDecorationCollection TextDecorations
        {
            get { return (TextDecorationCollection)GetValue(TextDecorationsProperty); }
            set { SetValue(TextDecorationsProperty, value); }
        }
    }
}
