/*
 * A RadioButton subclass holding an sExtra string and an sIcon image as dependency properties, so
 * a style keyed by this type can show both; checking one item in a group unchecks the others.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace Zenterix.IM.Ui
{
    public class SettingMenuItemUI : RadioButton
    {
        public static readonly DependencyProperty sExtraProperty;
        public static readonly DependencyProperty sIconProperty;

        /// <summary>
        /// No metadata is given, so sExtra starts as null rather than an empty string, and sIcon
        /// also starts as null.
        /// </summary>
        static SettingMenuItemUI()
        {
            SettingMenuItemUI.sExtraProperty = DependencyProperty.Register("sExtra", typeof (string),
                                                                            typeof (SettingMenuItemUI));
            SettingMenuItemUI.sIconProperty = DependencyProperty.Register("sIcon", typeof (ImageSource),
                                                                           typeof (SettingMenuItemUI));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (SettingMenuItemUI),
                                                                      new FrameworkPropertyMetadata(
                                                                          typeof (SettingMenuItemUI)));
        }

        public string sExtra
        {
            get { return (string) base.GetValue(sExtraProperty); }
            set { base.SetValue(sExtraProperty, value); }
        }

        /// <summary>
        /// SetValue checks the value against the registered ImageSource type and throws if
        /// something else is assigned through the dependency property.
        /// </summary>
        public ImageSource sIcon
        {
            get { return (ImageSource) base.GetValue(sIconProperty); }
            set { base.SetValue(sIconProperty, value); }
        }
    }
}
