/*
 * A Button subclass for a prop entry that adds an image, two bool flags and a hover border brush
 * as dependency properties for its template. The static constructor makes WPF pick the style keyed
 * by PropButton. The class only stores these values; no code here reacts when they change.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.PropertyView.Ui
{
    public class PropButton : Button
    {
        static PropButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PropButton),
                                                    new FrameworkPropertyMetadata(typeof(PropButton)));
        }       

        public static readonly DependencyProperty IconProperty =
          DependencyProperty.Register(
            "Icon",
            typeof(BitmapImage),
            typeof(PropButton)
          );

        public BitmapImage Icon
        {
            get
            {
                return ((BitmapImage)(base.GetValue(IconProperty)));
            }
            set
            {
                base.SetValue(IconProperty, value);
            }
        }

        /// <summary>
        /// IsChose and IsWeekStart are bool properties registered without metadata, so each reads
        /// false until set and the getters' unboxing casts never meet null.
        /// </summary>
        public static readonly DependencyProperty IsChoseProperty =
          DependencyProperty.Register(
            "IsChose",
            typeof(bool),
            typeof(PropButton)
          );

        public bool IsChose
        {
            get
            {
                return ((bool)(base.GetValue(IsChoseProperty)));
            }
            set
            {
                base.SetValue(IsChoseProperty, value);
            }
        }

        public static readonly DependencyProperty IsWeekStartProperty =
         DependencyProperty.Register(
           "IsWeekStart",
           typeof(bool),
           typeof(PropButton)
         );

        public bool IsWeekStart
        {
            get
            {
                return ((bool)(base.GetValue(IsWeekStartProperty)));
            }
            set
            {
                base.SetValue(IsWeekStartProperty, value);
            }
        }

        /// <summary>
        /// Typed as SolidColorBrush, so assigning any other Brush kind, such as a gradient, fails
        /// the dependency property's type check.
        /// </summary>
        public static readonly DependencyProperty HoverBorderBrushProperty =
         DependencyProperty.Register(
           "HoverBorderBrush",
           typeof(SolidColorBrush),
           typeof(PropButton)
         );

        public SolidColorBrush HoverBorderBrush
        {
            get
            {
                return ((SolidColorBrush)(base.GetValue(HoverBorderBrushProperty)));
            }
            set
            {
                base.SetValue(HoverBorderBrushProperty, value);
            }
        }
    }
}
