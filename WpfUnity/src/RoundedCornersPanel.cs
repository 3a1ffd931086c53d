using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WpfUnity
{
    /// <summary>
    /// Gives a panel a background with rounded corners (027's setting popup sets both on its StackPanel).
    /// </summary>
    public static class RoundedCornersPanel
    {
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.RegisterAttached(
            "CornerRadius", typeof(double), typeof(RoundedCornersPanel), new PropertyMetadata(0.0, OnChanged));

        public static readonly DependencyProperty BackgroundColorProperty = DependencyProperty.RegisterAttached(
            "BackgroundColor", typeof(Brush), typeof(RoundedCornersPanel), new PropertyMetadata(null, OnChanged));

        public static double GetCornerRadius(DependencyObject obj) => (double)obj.GetValue(CornerRadiusProperty);
        public static void SetCornerRadius(DependencyObject obj, double value) => obj.SetValue(CornerRadiusProperty, value);
        public static Brush GetBackgroundColor(DependencyObject obj) => (Brush)obj.GetValue(BackgroundColorProperty);
        public static void SetBackgroundColor(DependencyObject obj, Brush value) => obj.SetValue(BackgroundColorProperty, value);

        private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is Panel panel)
            {
                panel.SizeChanged -= Panel_SizeChanged;
                panel.SizeChanged += Panel_SizeChanged;
                Apply(panel);
            }
        }

        private static void Panel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Apply((Panel)sender);
        }

        private static void Apply(Panel panel)
        {
            double radius = GetCornerRadius(panel);
            panel.Background = GetBackgroundColor(panel);
            panel.Clip = new RectangleGeometry(new Rect(0, 0, panel.ActualWidth, panel.ActualHeight), radius, radius);
        }
    }
}
