/*
 * A check-style control derived from FXCheckBase that carries an image and four strings as
 * dependency properties for its template to bind and display. The static constructor registers
 * each property before any wrapper can be used. It also points the default style key at this type,
 * so the theme style keyed to OrderParingAbilityButton provides the template that shows these
 * values.
 */
using BelvaTra.UI.Controls.Buttons;
using System.Windows;
using System.Windows.Media;

namespace Zenterix.JiaoyouPage.LocalUI
{
    public class OrderParingAbilityButton : FXCheckBase
    {
        /// <summary>
        /// The wrappers read and write only the dependency property store. Bindings, styles and
        /// template bindings therefore see the same value as code that uses the property.
        /// </summary>
        public ImageSource sIcon
        {
            get
            {
                return (ImageSource) GetValue(sIconProperty);
            }
            set
            {
                SetValue(sIconProperty, value);
            }
        }

        /// <summary>
        /// Display name text, passed through unchanged.
        /// </summary>
        public string sAbilityName
        {
            get
            {
                return (string) GetValue(sAbilityNameProperty);
            }
            set
            {
                SetValue(sAbilityNameProperty, value);
            }
        }

        /// <summary>
        /// Description text, passed through unchanged.
        /// </summary>
        public string sAbilityBio
        {
            get
            {
                return (string) GetValue(sAbilityBioProperty);
            }
            set
            {
                SetValue(sAbilityBioProperty, value);
            }
        }

        /// <summary>
        /// The price is held as a string and shown as given. No numeric parsing or formatting
        /// happens here.
        /// </summary>
        public string sAbilityPrice
        {
            get
            {
                return (string) GetValue(sAbilityPriceProperty);
            }
            set
            {
                SetValue(sAbilityPriceProperty, value);
            }
        }

        /// <summary>
        /// Unit text shown next to the price, passed through unchanged.
        /// </summary>
        public string sAbilityUnit
        {
            get
            {
                return (string) GetValue(sAbilityUnitProperty);
            }
            set
            {
                SetValue(sAbilityUnitProperty, value);
            }
        }

        public static readonly DependencyProperty sIconProperty;

        public static readonly DependencyProperty sAbilityNameProperty;

        public static readonly DependencyProperty sAbilityBioProperty;

        public static readonly DependencyProperty sAbilityPriceProperty;

        public static readonly DependencyProperty sAbilityUnitProperty;

        static OrderParingAbilityButton()
        {
            // The properties are registered without metadata, so they default to null and have no
            // change callbacks. The control reacts to new values only through what its template
            // binds.
            sIconProperty = DependencyProperty.Register("sIcon",
                typeof (ImageSource),
                typeof(OrderParingAbilityButton));

            sAbilityNameProperty = DependencyProperty.Register("sAbilityName",
                    typeof(string),
                    typeof(OrderParingAbilityButton));

            sAbilityBioProperty = DependencyProperty.Register("sAbilityBio",
                    typeof(string),
                    typeof(OrderParingAbilityButton));

            sAbilityPriceProperty = DependencyProperty.Register("sAbilityPrice",
                    typeof(string),
                    typeof(OrderParingAbilityButton));

            sAbilityUnitProperty = DependencyProperty.Register("sAbilityUnit",
                    typeof(string),
                    typeof(OrderParingAbilityButton));
            // Makes the theme style keyed to this type supply the template that displays the five
            // properties.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(OrderParingAbilityButton), new FrameworkPropertyMetadata(typeof(OrderParingAbilityButton)));
        }
    }
}
