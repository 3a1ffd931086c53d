/*
 * Button subclass for the property view that adds three bindable dependency properties: an Icon
 * image and the flags IsChose and IsWeekStart. No default value or change callback is registered,
 * so Icon starts null and both flags start false. The class only stores these values, so any
 * visual effect must come from a style or template that reads them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.PropertyView.Ui
{
    public class PropButton : Button
    {
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty IsChoseProperty;
        public static readonly DependencyProperty IsWeekStartProperty;
        public BitmapImage Icon
        {
            get { return (BitmapImage)base.GetValue(PropButton.IconProperty); }
            set { base.SetValue(PropButton.IconProperty, value); }
        }
        public bool IsChose
        {
            get { return (bool)base.GetValue(PropButton.IsChoseProperty); }
            set { base.SetValue(PropButton.IsChoseProperty, value); }
        }
        public bool IsWeekStart
        {
            get { return (bool)base.GetValue(PropButton.IsWeekStartProperty); }
            set { base.SetValue(PropButton.IsWeekStartProperty, value); }
        }
        /// <summary>
        /// Overriding DefaultStyleKey makes WPF look up a style keyed to PropButton instead of the
        /// Button style, so this type needs its own template.
        /// </summary>
        static PropButton()
        {
            PropButton.IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(PropButton));
            PropButton.IsChoseProperty = DependencyProperty.Register("IsChose", typeof(bool), typeof(PropButton));
            PropButton.IsWeekStartProperty = DependencyProperty.Register("IsWeekStart", typeof(bool), typeof(PropButton));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PropButton), new FrameworkPropertyMetadata(typeof(PropButton)));
        }
    }
}
