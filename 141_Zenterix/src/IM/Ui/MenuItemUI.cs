/*
 * A Button subclass that adds an Icon image and a bShowIcon flag as dependency properties for a
 * style keyed by MenuItemUI to bind.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace Zenterix.IM.Ui
{
    public class MenuItemUI : Button
    {
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty bShowIconProperty;

        static MenuItemUI()
        {
            MenuItemUI.IconProperty = DependencyProperty.Register("Icon", typeof (ImageSource), typeof (MenuItemUI));
            // With no metadata, bShowIcon starts false and Icon starts null; the class does not
            // link the two, so setting Icon leaves bShowIcon false until it is set separately.
            MenuItemUI.bShowIconProperty = DependencyProperty.Register("bShowIcon", typeof (bool), typeof (MenuItemUI));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (MenuItemUI),
                                                                      new FrameworkPropertyMetadata(
                                                                          typeof (MenuItemUI)));
        }

        public ImageSource Icon
        {
            get { return (ImageSource) base.GetValue(IconProperty); }
            set { base.SetValue(IconProperty, value); }
        }

        public bool bShowIcon
        {
            get { return (bool) base.GetValue(bShowIconProperty); }
            set { base.SetValue(bShowIconProperty, value); }
        }
    }
}
