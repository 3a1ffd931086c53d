/*
 * Combo box subclass whose only change is to look up a default style keyed by its own type instead
 * of the ComboBox style.
 */
using System.Windows;
using System.Windows.Controls;

namespace CP.MsgMgr.Login.UI
{
    public class CountryCodeComboBox : System.Windows.Controls.ComboBox
    {
        static CountryCodeComboBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CountryCodeComboBox), new FrameworkPropertyMetadata(typeof(CountryCodeComboBox)));
        }
    }
}
