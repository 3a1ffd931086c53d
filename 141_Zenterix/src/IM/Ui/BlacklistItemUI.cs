/*
 * Defines a bare Control that stores an Avatar image and an sNick string as dependency properties,
 * so a style keyed to this type can bind to them; the class has no behaviour beyond holding the
 * two values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.IM.Ui
{
    public class BlacklistItemUI : Control
    {
        public static readonly DependencyProperty AvatarProperty;
        public static readonly DependencyProperty sNickProperty;

        /// <summary>
        /// Runs once before the type is first used, so both fields are assigned before any instance
        /// can call GetValue or SetValue; with no metadata given, Avatar and sNick start as null.
        /// </summary>
        static BlacklistItemUI()
        {
            BlacklistItemUI.AvatarProperty = DependencyProperty.Register("Avatar", typeof (ImageSource),
                                                                          typeof (BlacklistItemUI));
            BlacklistItemUI.sNickProperty = DependencyProperty.Register("sNick", typeof (string),
                                                                         typeof (BlacklistItemUI));
            // Makes WPF take this control's template from a style keyed by BlacklistItemUI instead
            // of the plain Control style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (BlacklistItemUI),
                                                                      new FrameworkPropertyMetadata(
                                                                          typeof (BlacklistItemUI)));
        }

        public ImageSource Avatar
        {
            get { return (ImageSource) base.GetValue(AvatarProperty); }
            set { base.SetValue(AvatarProperty, value); }
        }

        /// <summary>
        /// The string "sNick" passed to Register must stay identical to this property name, since
        /// XAML and bindings find the property by that string.
        /// </summary>
        public string sNick
        {
            get { return (string) base.GetValue(sNickProperty); }
            set { base.SetValue(sNickProperty, value); }
        }
    }
}
