/*
 * Button subclass that carries a bindable collection of bitmap images for its template to show,
 * and uses its own default style instead of Button's.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace CalroLia.UI
{
    public class IntegralExBtn : Button
    {
        public static readonly DependencyProperty PointExchangeIconVecProperty;

        static IntegralExBtn()
        {
            PointExchangeIconVecProperty =
                DependencyProperty.Register(nameof(PointExchangeIconVec), typeof(ObservableCollection<BitmapImage>),
                    typeof(IntegralExBtn));
            // Overriding the default style key makes WPF look up a style keyed by IntegralExBtn
            // for this control's look.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IntegralExBtn),
                new FrameworkPropertyMetadata(typeof(IntegralExBtn)));
        }

        public ObservableCollection<BitmapImage> PointExchangeIconVec
        {
            get => (ObservableCollection<BitmapImage>) GetValue(PointExchangeIconVecProperty);
            set => SetValue(PointExchangeIconVecProperty, value);
        }
    }
}
