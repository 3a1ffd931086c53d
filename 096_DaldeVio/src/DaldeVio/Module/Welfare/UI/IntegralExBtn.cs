/*
 * Button that carries a bindable collection of bitmap icons, the same type as
 * PointExchange.PointExchangeIcons. The static constructor registers the property with a null
 * default and makes the control look up its default style by its own type.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace DaldeVio.Module.Welfare.UI;

public class IntegralExBtn : Button
{
    public static readonly DependencyProperty PointExchangeIconVecProperty;

    static IntegralExBtn()
    {
        PointExchangeIconVecProperty = DependencyProperty.Register(nameof(PointExchangeIconVec), typeof(ObservableCollection<BitmapImage>), typeof(IntegralExBtn));
        DefaultStyleKeyProperty.OverrideMetadata(typeof(IntegralExBtn), new FrameworkPropertyMetadata(typeof(IntegralExBtn)));
    }

    public ObservableCollection<BitmapImage> PointExchangeIconVec
    {
        get => (ObservableCollection<BitmapImage>)GetValue(PointExchangeIconVecProperty);
        set => SetValue(PointExchangeIconVecProperty, value);
    }
}
