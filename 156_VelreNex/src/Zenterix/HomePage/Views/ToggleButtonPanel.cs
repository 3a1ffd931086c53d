using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.HomePage.Views
{
    /// <summary>
    /// Lays the game cards of the live tag list in one row (or column), AllObjectDistance apart.
    /// With RadioButtonOn, checking one child's ToggledChildProperty unchecks the others.
    /// FixContentLengh, when set, is the length the row reports.
    /// </summary>
    public class ToggleButtonPanel : StackPanel
    {
        public static readonly DependencyProperty ToggledChildPropertyProperty = DependencyProperty.Register(
            "ToggledChildProperty", typeof(string), typeof(ToggleButtonPanel), new PropertyMetadata("IsChecked"));

        public static readonly DependencyProperty AllObjectDistanceProperty = DependencyProperty.Register(
            "AllObjectDistance", typeof(double), typeof(ToggleButtonPanel),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));

        public static readonly DependencyProperty RadioButtonOnProperty = DependencyProperty.Register(
            "RadioButtonOn", typeof(bool), typeof(ToggleButtonPanel), new PropertyMetadata(false));

        public static readonly DependencyProperty FixContentLenghProperty = DependencyProperty.Register(
            "FixContentLengh", typeof(double), typeof(ToggleButtonPanel),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));

        public string ToggledChildProperty
        {
            get { return (string)GetValue(ToggledChildPropertyProperty); }
            set { SetValue(ToggledChildPropertyProperty, value); }
        }

        public double AllObjectDistance
        {
            get { return (double)GetValue(AllObjectDistanceProperty); }
            set { SetValue(AllObjectDistanceProperty, value); }
        }

        public bool RadioButtonOn
        {
            get { return (bool)GetValue(RadioButtonOnProperty); }
            set { SetValue(RadioButtonOnProperty, value); }
        }

        public double FixContentLengh
        {
            get { return (double)GetValue(FixContentLenghProperty); }
            set { SetValue(FixContentLenghProperty, value); }
        }

        public ToggleButtonPanel()
        {
            AddHandler(System.Windows.Controls.Primitives.ToggleButton.CheckedEvent, new RoutedEventHandler(OnChildChecked));
        }

        private void OnChildChecked(object sender, RoutedEventArgs e)
        {
            if (!RadioButtonOn)
            {
                return;
            }
            foreach (UIElement child in InternalChildren)
            {
                var item = FindToggle(child);
                if (item != null && item != e.OriginalSource)
                {
                    var prop = item.GetType().GetProperty(ToggledChildProperty ?? "IsChecked");
                    if (prop != null && prop.CanWrite)
                    {
                        prop.SetValue(item, prop.PropertyType == typeof(bool?) ? (object)(bool?)false : false);
                    }
                }
            }
        }

        private static object FindToggle(UIElement child)
        {
            var presenter = child as ContentPresenter ?? (child as ListBoxItem)?.Content as ContentPresenter;
            if (presenter != null && System.Windows.Media.VisualTreeHelper.GetChildrenCount(presenter) > 0)
            {
                return System.Windows.Media.VisualTreeHelper.GetChild(presenter, 0);
            }
            return child;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            bool horizontal = Orientation == Orientation.Horizontal;
            double along = 0, across = 0;
            int count = 0;
            foreach (UIElement child in InternalChildren)
            {
                child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                along += horizontal ? child.DesiredSize.Width : child.DesiredSize.Height;
                across = Math.Max(across, horizontal ? child.DesiredSize.Height : child.DesiredSize.Width);
                count++;
            }
            if (count > 1)
            {
                along += AllObjectDistance * (count - 1);
            }
            if (FixContentLengh > 0)
            {
                along = FixContentLengh;
            }
            return horizontal ? new Size(along, across) : new Size(across, along);
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            bool horizontal = Orientation == Orientation.Horizontal;
            double offset = 0;
            foreach (UIElement child in InternalChildren)
            {
                var size = child.DesiredSize;
                if (horizontal)
                {
                    child.Arrange(new Rect(offset, 0, size.Width, arrangeSize.Height));
                    offset += size.Width + AllObjectDistance;
                }
                else
                {
                    child.Arrange(new Rect(0, offset, arrangeSize.Width, size.Height));
                    offset += size.Height + AllObjectDistance;
                }
            }
            return arrangeSize;
        }
    }
}
