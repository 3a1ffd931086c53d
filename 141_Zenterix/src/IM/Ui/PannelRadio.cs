/*
 * A RadioButton subclass with an Icon and a SelectIcon image, so a style keyed by this type can
 * show a different image while the button is checked; checking one in a group unchecks the others.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace Zenterix.IM.Ui
{
    public class PannelRadio : RadioButton
    {
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty SelectIconProperty;

        /// <summary>
        /// Both images default to null, and the class never copies Icon into SelectIcon, so an
        /// unset SelectIcon stays null while checked.
        /// </summary>
        static PannelRadio()
        {
            PannelRadio.IconProperty = DependencyProperty.Register("Icon", typeof (ImageSource), typeof (PannelRadio));
            PannelRadio.SelectIconProperty = DependencyProperty.Register("SelectIcon", typeof (ImageSource),
                                                                          typeof (PannelRadio));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (PannelRadio),
                                                                      new FrameworkPropertyMetadata(
                                                                          typeof (PannelRadio)));
        }

        public ImageSource Icon
        {
            get { return (ImageSource) base.GetValue(IconProperty); }
            set { base.SetValue(IconProperty, value); }
        }

        public ImageSource SelectIcon
        {
            get { return (ImageSource) base.GetValue(SelectIconProperty); }
            set { base.SetValue(SelectIconProperty, value); }
        }
    }
}
