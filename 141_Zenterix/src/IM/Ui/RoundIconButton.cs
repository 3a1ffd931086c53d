/*
 * A Button subclass whose only addition is an Icon image, stored as a dependency property so a
 * style keyed by RoundIconButton can bind to it.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace Zenterix.IM.Ui
{
    public class RoundIconButton : Button
    {
        public static readonly DependencyProperty IconProperty;

        static RoundIconButton()
        {
            RoundIconButton.IconProperty = DependencyProperty.Register("Icon", typeof (ImageSource),
                                                                        typeof (RoundIconButton));
            // Sends the default style lookup to this type; Icon has no default metadata and reads
            // as null until set.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (RoundIconButton),
                                                                      new FrameworkPropertyMetadata(
                                                                          typeof (RoundIconButton)));
        }

        public ImageSource Icon
        {
            get { return (ImageSource) base.GetValue(IconProperty); }
            set { base.SetValue(IconProperty, value); }
        }
    }
}
