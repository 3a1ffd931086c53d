/*
 * A RadioButton carrying four dependency properties, two BitmapImage icons and two strings, for a
 * styled template to bind to; the class adds no behaviour. The static constructor registers them
 * and makes WPF look up a default style keyed by AssoDataRadio instead of RadioButton.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Zenterix.Association.Model;

namespace Zenterix.Association.Ui
{
    public class AssoDataRadio : RadioButton
    {
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty SelectedIconProperty;
        public static readonly DependencyProperty DurationProperty;
        public static readonly DependencyProperty DataProperty;

        static AssoDataRadio()
        {
            // Registered without metadata, so all four properties start as null and setting them
            // triggers no callback beyond the normal property-change notification.
            AssoDataRadio.IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(AssoDataRadio));
            AssoDataRadio.SelectedIconProperty = DependencyProperty.Register("SelectedIcon", typeof(BitmapImage), typeof(AssoDataRadio));
            AssoDataRadio.DurationProperty = DependencyProperty.Register("Duration", typeof(string), typeof(AssoDataRadio));
            AssoDataRadio.DataProperty = DependencyProperty.Register("Data", typeof(string), typeof(AssoDataRadio));

            // This must stay in the static constructor so the lookup is in place before the first
            // instance is created; otherwise the control renders with the plain RadioButton
            // template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AssoDataRadio), new FrameworkPropertyMetadata(typeof(AssoDataRadio)));
        }

        /// <summary>
        /// Like the other accessors, this only wraps GetValue and SetValue, because bindings bypass
        /// the CLR property.
        /// </summary>
        public BitmapImage Icon
        {
            get
            {
                return (BitmapImage)GetValue(AssoDataRadio.IconProperty);
            }
            set
            {
                SetValue(AssoDataRadio.IconProperty, value);
            }
        }

        public BitmapImage SelectedIcon
        {
            get
            {
                return (BitmapImage)GetValue(AssoDataRadio.SelectedIconProperty);
            }
            set
            {
                SetValue(AssoDataRadio.SelectedIconProperty, value);
            }
        }

        public string Duration
        {
            get
            {
                return (string)GetValue(AssoDataRadio.DurationProperty);
            }
            set
            {
                SetValue(AssoDataRadio.DurationProperty, value);
            }
        }

        public string Data
        {
            get
            {
                return (string)GetValue(AssoDataRadio.DataProperty);
            }
            set
            {
                SetValue(AssoDataRadio.DataProperty, value);
            }
        }
    }
}
