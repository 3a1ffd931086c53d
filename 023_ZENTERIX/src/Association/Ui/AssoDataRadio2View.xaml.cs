/*
 * A RadioButton carrying five extra dependency properties (two BitmapImage icons, two strings and
 * a double) with no behaviour of its own, so a style's template can bind to them. The static
 * constructor registers all five and then redirects the default style key to this type. WPF
 * therefore draws the control from a style keyed by AssoDataRadio2 rather than from the stock
 * RadioButton look.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Zenterix.Association.Model;

namespace Zenterix.Association.Ui
{
    public class AssoDataRadio2 : RadioButton
    {
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty SelectedIconProperty;
        public static readonly DependencyProperty DurationProperty;
        public static readonly DependencyProperty DataProperty;
        public static readonly DependencyProperty FlowDataProperty;

        static AssoDataRadio2()
        {
            // None of the five registrations passes PropertyMetadata. Icon, SelectedIcon, Duration
            // and Data therefore default to null and FlowData to 0.0, and no change callback or
            // validation runs when a value is set.
            AssoDataRadio2.IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(AssoDataRadio2));
            AssoDataRadio2.SelectedIconProperty = DependencyProperty.Register("SelectedIcon", typeof(BitmapImage), typeof(AssoDataRadio2));
            AssoDataRadio2.DurationProperty = DependencyProperty.Register("Duration", typeof(string), typeof(AssoDataRadio2));
            AssoDataRadio2.DataProperty = DependencyProperty.Register("Data", typeof(string), typeof(AssoDataRadio2));
            AssoDataRadio2.FlowDataProperty = DependencyProperty.Register("FlowData", typeof(double), typeof(AssoDataRadio2));

            // Without this override the control would keep RadioButton's default style, whose
            // template knows nothing of the properties above.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AssoDataRadio2), new FrameworkPropertyMetadata(typeof(AssoDataRadio2)));
        }

        /// <summary>
        /// These wrappers only forward to GetValue and SetValue. XAML and bindings call those
        /// methods directly, so any extra logic placed in a wrapper would be skipped for values set
        /// that way.
        /// </summary>
        public BitmapImage Icon
        {
            get
            {
                return (BitmapImage)GetValue(AssoDataRadio2.IconProperty);
            }
            set
            {
                SetValue(AssoDataRadio2.IconProperty, value);
            }
        }

        public BitmapImage SelectedIcon
        {
            get
            {
                return (BitmapImage)GetValue(AssoDataRadio2.SelectedIconProperty);
            }
            set
            {
                SetValue(AssoDataRadio2.SelectedIconProperty, value);
            }
        }

        public string Duration
        {
            get
            {
                return (string)GetValue(AssoDataRadio2.DurationProperty);
            }
            set
            {
                SetValue(AssoDataRadio2.DurationProperty, value);
            }
        }

        public string Data
        {
            get
            {
                return (string)GetValue(AssoDataRadio2.DataProperty);
            }
            set
            {
                SetValue(AssoDataRadio2.DataProperty, value);
            }
        }

        /// <summary>
        /// A caller using SetValue directly must pass a boxed double, because the registered type
        /// is double and a boxed int is rejected.
        /// </summary>
        public double FlowData
        {
            get
            {
                return (double)GetValue(AssoDataRadio2.FlowDataProperty);
            }
            set
            {
                SetValue(AssoDataRadio2.FlowDataProperty, value);
            }
        }
    }
}
