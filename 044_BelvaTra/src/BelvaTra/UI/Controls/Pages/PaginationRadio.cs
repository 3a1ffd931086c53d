using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BelvaTra.UI.Controls.Pages
{
    /// <summary>
    /// Radio button for page selection. It only registers the hover and checked brushes; a template
    /// has to bind them for them to have any effect.
    /// </summary>
    public class PaginationRadio : RadioButton
    {

        #region
        /// <summary>
        /// Gets or sets the color to be displayed when the mouse pointer is over the button.
        /// </summary>
        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(PaginationRadio));
        /// <summary>
        /// Registered without metadata, so each brush is null until set, and a template binding to
        /// it draws nothing for that state.
        /// </summary>
        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background color that is displayed when the <see cref="System.Windows.Controls.Primitives.ToggleButton.IsChecked"/> property is true.
        /// </summary>
        public static readonly DependencyProperty CheckBackgroundProperty = DependencyProperty.Register("CheckBackground", typeof(SolidColorBrush), typeof(PaginationRadio));
        public SolidColorBrush CheckBackground
        {
            get { return (SolidColorBrush)GetValue(CheckBackgroundProperty); }
            set { SetValue(CheckBackgroundProperty, value); }
        }



        #endregion

        #region 
        /// <summary>
        /// Gets or sets the foreground color to be displayed when the mouse pointer is over the button.
        /// </summary>
        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(PaginationRadio));
        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the foreground color that is displayed when the <see cref="System.Windows.Controls.Primitives.ToggleButton.IsChecked"/> property is true.
        /// </summary>
        public static readonly DependencyProperty CheckForegroundProperty = DependencyProperty.Register("CheckForeground", typeof(SolidColorBrush), typeof(PaginationRadio));
        public SolidColorBrush CheckForeground
        {
            get { return (SolidColorBrush)GetValue(CheckForegroundProperty); }
            set { SetValue(CheckForegroundProperty, value); }
        }



        #endregion

        #region [构造]
        static PaginationRadio()
        {
            // Without this override the control would take the RadioButton style. With it, a style
            // keyed by this type has to be supplied.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PaginationRadio), new FrameworkPropertyMetadata(typeof(PaginationRadio)));
        }
        #endregion
    }
}
