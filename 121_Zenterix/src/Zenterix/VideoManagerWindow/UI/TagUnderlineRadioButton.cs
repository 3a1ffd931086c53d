/*
 * A radio button with settings for an underline's height, width and brush, and for the foreground
 * brushes used on hover and when selected, all held as dependency properties. It contains no
 * logic. The static constructor keys its default style to this type, so these values only take
 * effect where that style reads them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.VideoManagerWindow.UI
{
    //添加投稿 - 下划线Radio
    public class TagUnderlineRadioButton : RadioButton
    {
        /// <summary>
        /// Typed double with no metadata, so an unset height or width reads as 0.0. An underline
        /// sized directly from these values would be invisible until both are set.
        /// </summary>
        public static readonly DependencyProperty UnderlineHeightProperty = DependencyProperty.Register("UnderlineHeight", typeof(double), typeof(TagUnderlineRadioButton));

        public double UnderlineHeight
        {
            get { return (double)GetValue(UnderlineHeightProperty); }
            set { SetValue(UnderlineHeightProperty, value); }
        }

        public static readonly DependencyProperty UnderlineWidthProperty = DependencyProperty.Register("UnderlineWidth", typeof(double), typeof(TagUnderlineRadioButton));

        public double UnderlineWidth
        {
            get { return (double)GetValue(UnderlineWidthProperty); }
            set { SetValue(UnderlineWidthProperty, value); }
        }

        public static readonly DependencyProperty UnderlineColorProperty = DependencyProperty.Register("UnderlineColor", typeof(Brush), typeof(TagUnderlineRadioButton));

        public Brush UnderlineColor
        {
            get { return (Brush)GetValue(UnderlineColorProperty); }
            set { SetValue(UnderlineColorProperty, value); }
        }

        /// <summary>
        /// The hover and selected brushes default to null and do not fall back to Foreground. A
        /// style that binds to them with nothing set gets no brush for that state.
        /// </summary>
        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(Brush), typeof(TagUnderlineRadioButton));

        public Brush HoverForeground
        {
            get { return (Brush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }

        public static readonly DependencyProperty SelectedForegroundProperty = DependencyProperty.Register("SelectedForeground", typeof(Brush), typeof(TagUnderlineRadioButton));

        public Brush SelectedForeground
        {
            get { return (Brush)GetValue(SelectedForegroundProperty); }
            set { SetValue(SelectedForegroundProperty, value); }
        }

        /// <summary>
        /// Without a style keyed to this type in the theme resources, the control has no default
        /// template.
        /// </summary>
        static TagUnderlineRadioButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TagUnderlineRadioButton), new FrameworkPropertyMetadata(typeof(TagUnderlineRadioButton)));
        }
    }
}
