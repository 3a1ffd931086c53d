/*
 * Adds four SolidColorBrush dependency properties named for hover and check background and
 * foreground to a RadioButton, and points the default style key at this type. As a result, every
 * instance, including the page buttons that Pagination creates in code, uses the style keyed for
 * PaginationRadio. Nothing in the class reads the brushes: they are null until set and take effect
 * only through the applied template.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.Person.LocalUI
{
    public class PaginationRadio : RadioButton
    {

        #region <<<<<<<<<<< Property Building <<<<<<<<<<<


        public static readonly DependencyProperty HoverBackgroundProperty;
        public static readonly DependencyProperty CheckBackgroundProperty;
        public static readonly DependencyProperty HoverForegroundProperty;
        public static readonly DependencyProperty CheckForegroundProperty;

        static PaginationRadio()
        {
            // Without this override the buttons would use the standard RadioButton style, which
            // ignores these four brushes.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PaginationRadio), new FrameworkPropertyMetadata(typeof(PaginationRadio)));

            HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(PaginationRadio));
            CheckBackgroundProperty = DependencyProperty.Register("CheckBackground", typeof(SolidColorBrush), typeof(PaginationRadio));
            HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(PaginationRadio));
            CheckForegroundProperty = DependencyProperty.Register("CheckForeground", typeof(SolidColorBrush), typeof(PaginationRadio));
        }

        #endregion >>>>>>>>>>> Property Building >>>>>>>>>>>

        #region <<<<<<<<<<< Getter & Setter <<<<<<<<<<<

        /// <summary>
        /// The wrappers, like the registrations, accept only SolidColorBrush, so a gradient brush
        /// cannot be stored in them.
        /// </summary>
        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        public SolidColorBrush CheckBackground
        {
            get { return (SolidColorBrush)GetValue(CheckBackgroundProperty); }
            set { SetValue(CheckBackgroundProperty, value); }
        }
        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }
        public SolidColorBrush CheckForeground
        {
            get { return (SolidColorBrush)GetValue(CheckForegroundProperty); }
            set { SetValue(CheckForegroundProperty, value); }
        }

        #endregion >>>>>>>>>>> Getter & Setter >>>>>>>>>>>
    }
}
