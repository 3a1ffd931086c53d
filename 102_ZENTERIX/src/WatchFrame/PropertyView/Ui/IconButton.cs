/*
 * Declares three button controls whose only added state is WPF dependency properties that a
 * template or binding can read. IconButton holds normal, hover and pressed images, IconTextButton
 * adds two brushes and a string, and PackageItemCtrl holds an image and an integer. Each static
 * constructor registers its properties with no metadata and points the default style key at its
 * own class, so WPF looks up a style keyed by that class rather than Button's. The CLR properties
 * only wrap GetValue and SetValue, so binding, styling and change notification all go through the
 * dependency property system.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.PropertyView.Ui
{
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    /// <summary>
    /// Adds no behaviour of its own: nothing here reads Icon, HoverIcon or PushIcon, so swapping
    /// images on hover or press depends on the style found through the default style key.
    /// </summary>
    public class IconButton : Button
    {
        /// <summary>
        /// Assigned in the static constructor, which runs once before the type is first used, so
        /// the readonly field is set before any instance exists.
        /// </summary>
        public static readonly DependencyProperty IconProperty;

        public static readonly DependencyProperty HoverIconProperty;
        public static readonly DependencyProperty PushIconProperty;

        /// <summary>
        /// Registering with null metadata leaves each image property null until it is set locally,
        /// by a style setter or by a binding.
        /// </summary>
        static IconButton() {
            IconButton.IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconButton), null);
            IconButton.HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconButton), null);
            IconButton.PushIconProperty = DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(IconButton), null);
            // Without this override the control keeps Button's default style key, and a template
            // targeting IconButton would not be applied implicitly.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(typeof(IconButton)));
        }
        public IconButton()
        {
        }
        /// <summary>
        /// Setting through this wrapper stores a local value, which outranks a style setter for the
        /// same property.
        /// </summary>
        public BitmapImage Icon
        {
            get  {
                return (BitmapImage)base.GetValue(IconProperty);
            }
            set {
                base.SetValue(IconProperty, value);
            }
        }
        public BitmapImage HoverIcon
        {
            get {
                return (BitmapImage)base.GetValue(HoverIconProperty);
            }
            set {
                base.SetValue(HoverIconProperty, value);
            }
        }

        public BitmapImage PushIcon
        {
            get {
                return (BitmapImage)base.GetValue(PushIconProperty);
            }
            set {
                base.SetValue(PushIconProperty, value);
            }
        }
    }

    /// <summary>
    /// Reuses IconButton's property names but registers them on its own type, so these are separate
    /// dependency properties and a style written for one class does not set the other's.
    /// </summary>
    public class IconTextButton : Button
    {
        public static readonly DependencyProperty IconProperty;

        public static readonly DependencyProperty HoverIconProperty;
        public static readonly DependencyProperty PushIconProperty;
        public static readonly DependencyProperty InnerIconProperty;
        public static readonly DependencyProperty HoverForegroundProperty;

        public static readonly DependencyProperty ContentCountProperty ;

        static IconTextButton()
        {
            IconTextButton.IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconTextButton), null);
            IconTextButton.HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconTextButton), null);
            IconTextButton.PushIconProperty = DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(IconTextButton), null);

            // Registered as SolidColorBrush, so the value must be a brush, and SetValue throws if
            // it is given any other type.
            IconTextButton.InnerIconProperty = DependencyProperty.Register("InnerIcon", typeof(SolidColorBrush), typeof(IconTextButton), null);
            IconTextButton.HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(IconTextButton), null);

            // A string, so a template can show the text as given without a converter; it stays
            // null until set.
            IconTextButton.ContentCountProperty = DependencyProperty.Register("ContentCount", typeof(string), typeof(IconTextButton), null);
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IconTextButton), new FrameworkPropertyMetadata(typeof(IconTextButton)));
        }

        public IconTextButton()
        {
        }

        public BitmapImage Icon
        {
            get
            {
                return (BitmapImage)GetValue(IconProperty);
            }
            set
            {
                SetValue(IconProperty, value);
            }
        }

        public BitmapImage HoverIcon
        {
            get
            {
                return (BitmapImage)GetValue(HoverIconProperty);
            }
            set
            {
                SetValue(HoverIconProperty, value);
            }
        }

        public BitmapImage PushIcon
        {
            get
            {
                return (BitmapImage)GetValue(PushIconProperty);
            }
            set
            {
                SetValue(PushIconProperty, value);
            }
        }
        
        public SolidColorBrush InnerIcon
        {
            get
            {
                return (SolidColorBrush)GetValue(InnerIconProperty);
            }
            set
            {
                SetValue(InnerIconProperty, value);
            }
        }

        public SolidColorBrush HoverForeground
        {
            get
            {
                return (SolidColorBrush)GetValue(HoverForegroundProperty);
            }
            set
            {
                SetValue(HoverForegroundProperty, value);
            }
        }

        public string ContentCount
        {
            get
            {
                return (string)GetValue(ContentCountProperty);
            }
            set
            {
                SetValue(ContentCountProperty, value);
            }
        }
    }

    /// <summary>
    /// Holds an image and a count for one item, and like the other two it draws itself only through
    /// the style keyed by its own type.
    /// </summary>
    public class PackageItemCtrl : System.Windows.Controls.Button
    {
        public static readonly DependencyProperty ItemIconProperty;
        public static readonly DependencyProperty ItemCountProperty;
        static PackageItemCtrl()
        {
            PackageItemCtrl.ItemIconProperty = DependencyProperty.Register("ItemIcon",
                typeof(System.Windows.Media.Imaging.BitmapImage), typeof(PackageItemCtrl), null);

            // With null metadata WPF gives this int property a default of 0, so the (int) cast in
            // the getter also works before anything is set.
            PackageItemCtrl.ItemCountProperty = DependencyProperty.Register("ItemCount",
                typeof(int), typeof(PackageItemCtrl), null);

            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PackageItemCtrl),
                new FrameworkPropertyMetadata(typeof(PackageItemCtrl)));
        }
        public PackageItemCtrl(){}

        public BitmapImage ItemIcon
        {
            get {
                return (BitmapImage)base.GetValue(PackageItemCtrl.ItemIconProperty);
            }
            set {
                base.SetValue(PackageItemCtrl.ItemIconProperty, value);
            }
        }

        public int ItemCount
        {
            get {
                return (int)base.GetValue(PackageItemCtrl.ItemCountProperty);
            }
            set {
                base.SetValue(ItemCountProperty, value);
            }
        }
    }
}
