/*
 * A Button subtype for a page number in a pager, carrying its label, a selected flag and four
 * brushes for hover and checked states as dependency properties. No code in the class reads these
 * values. They take effect only through the style found under the type's own default style key,
 * which the static constructor sets.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

    namespace DaldeVio.Module.Subscribe.UI
    {
        public class PageNumButton : Button
        {
            /// <summary>
            /// Registered without metadata, so sNum starts as null and IsSelect as false until set
            /// or bound.
            /// </summary>
            public static readonly DependencyProperty sNumProperty = DependencyProperty.Register("sNum", typeof(string), typeof(PageNumButton));
            public static readonly DependencyProperty IsSelectProperty = DependencyProperty.Register("IsSelect", typeof(bool), typeof(PageNumButton));

            /// <summary>
            /// The four brushes have no default either; left unset they are null.
            /// </summary>
            public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(PageNumButton));
            public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(PageNumButton));
            public static readonly DependencyProperty CheckBackgroundProperty = DependencyProperty.Register("CheckBackground", typeof(SolidColorBrush), typeof(PageNumButton));
            public static readonly DependencyProperty CheckForegroundProperty = DependencyProperty.Register("CheckForeground", typeof(SolidColorBrush), typeof(PageNumButton));


            public string sNum
            {
                get { return (string)GetValue(sNumProperty); }
                set { SetValue(sNumProperty, value); }
            }
            public bool IsSelect
            {
                get { return (bool)GetValue(IsSelectProperty); }
                set { SetValue(IsSelectProperty, value); }
            }
            

            public SolidColorBrush HoverBackground
            {
                get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
                set { SetValue(HoverBackgroundProperty, value); }
            }
            public SolidColorBrush HoverForeground
            {
                get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
                set { SetValue(HoverForegroundProperty, value); }
            }
            public SolidColorBrush CheckBackground
            {
                get { return (SolidColorBrush)GetValue(CheckBackgroundProperty); }
                set { SetValue(CheckBackgroundProperty, value); }
            }
            public SolidColorBrush CheckForeground
            {
                get { return (SolidColorBrush)GetValue(CheckForegroundProperty); }
                set { SetValue(CheckForegroundProperty, value); }
            }

            /// <summary>
            /// Makes WPF look for a style keyed by typeof(PageNumButton) instead of using Button's,
            /// so the hover and check brushes only matter if that style refers to them.
            /// </summary>
            static PageNumButton()
            {
                FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PageNumButton), new FrameworkPropertyMetadata(typeof(PageNumButton)));
            }       
        }
    }
