/*
 * A Button subclass that exposes an item image and an item count for its template. The default
 * style key is redirected to this type, so WPF applies the style keyed by PackageItemCtrl rather
 * than Button's.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.PropertyView.Ui
{
    public class PackageItemCtrl : Button
    {
        static PackageItemCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PackageItemCtrl),
                                                    new FrameworkPropertyMetadata(typeof(PackageItemCtrl)));
        }

        public static readonly DependencyProperty ItemIconProperty =
          DependencyProperty.Register(
            "ItemIcon",
            typeof(BitmapImage),
            typeof(PackageItemCtrl)
          );

        /// <summary>
        /// Registered as int without metadata, so WPF supplies 0 as the default and the getter's
        /// unboxing cast never meets null.
        /// </summary>
        public static readonly DependencyProperty ItemCountProperty =
          DependencyProperty.Register(
            "ItemCount",
            typeof(int),
            typeof(PackageItemCtrl)
          );

        public BitmapImage ItemIcon
        {
            get
            {
                return ((BitmapImage)(base.GetValue(ItemIconProperty)));
            }
            set
            {
                base.SetValue(ItemIconProperty, value);
            }
        }

        public int ItemCount
        {
            get
            {
                return ((int)(base.GetValue(ItemCountProperty)));
            }
            set
            {
                base.SetValue(ItemCountProperty, value);
            }
        }
    }
}
