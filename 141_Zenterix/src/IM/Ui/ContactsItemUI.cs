/*
 * A RadioButton subclass that stores an Avatar image and an sNick string as dependency properties
 * for a style keyed by this type; being a RadioButton, checking one item in a group unchecks the
 * others.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace Zenterix.IM.Ui
{
    public class ContactsItemUI : RadioButton
    {
        public static readonly DependencyProperty AvatarProperty;
        public static readonly DependencyProperty sNickProperty;

        /// <summary>
        /// Avatar and sNick are registered without metadata and read as null until assigned;
        /// reusing the same names as other classes is allowed because each registration has a
        /// different owner type.
        /// </summary>
        static ContactsItemUI()
        {
            ContactsItemUI.AvatarProperty = DependencyProperty.Register("Avatar", typeof (ImageSource),
                                                                         typeof (ContactsItemUI));
            ContactsItemUI.sNickProperty = DependencyProperty.Register("sNick", typeof (string),
                                                                        typeof (ContactsItemUI));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (ContactsItemUI),
                                                                      new FrameworkPropertyMetadata(
                                                                          typeof (ContactsItemUI)));
        }

        public ImageSource Avatar
        {
            get { return (ImageSource) base.GetValue(AvatarProperty); }
            set { base.SetValue(AvatarProperty, value); }
        }

        public string sNick
        {
            get { return (string) base.GetValue(sNickProperty); }
            set { base.SetValue(sNickProperty, value); }
        }
    }
}
