/*
 * Button subclass that exposes per-state images, foreground and background brushes, and icon size
 * and margin as dependency properties for a theme template keyed by this type. Each visual state
 * by name has its own property, so a template can swap images and brushes on triggers without
 * code. The static constructor creates every identifier and overrides the default style key; the
 * CLR properties are plain GetValue/SetValue wrappers over those identifiers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.JiaoYouOrder.UI
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal and usable only from markup
    /// and code in the same assembly.
    /// </summary>
    class IconTextButton : Button
    {
        static IconTextButton()
        {

            // ImageSource is the common base of WPF images, so unlike IconButton these accept
            // bitmaps and drawing images alike. Reusing IconButton's names is allowed because
            // registration is unique per owner type.
            DisableIcoProperty = DependencyProperty.Register("DisableIco", typeof(ImageSource), typeof(IconTextButton));       
            IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(IconTextButton));
            HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(IconTextButton));
            PushIconProperty = DependencyProperty.Register("PushIcon", typeof(ImageSource), typeof(IconTextButton));


            ContentBrushProperty = DependencyProperty.Register("ContentBrush", typeof(Brush), typeof(IconTextButton));
            // The hover and push variants are independent values, not derived from ContentBrush.
            // Unset ones read null.
            ContentHoverBrushProperty = DependencyProperty.Register("ContentHoverBrush", typeof(Brush), typeof(IconTextButton));
            ContentPushBrushProperty = DependencyProperty.Register("ContentPushBrush", typeof(Brush), typeof(IconTextButton));

            BackgroundBrushProperty = DependencyProperty.Register("BackgroundBrush", typeof(Brush), typeof(IconTextButton));
            BackgroundHoverBrushProperty = DependencyProperty.Register("BackgroundHoverBrush", typeof(Brush), typeof(IconTextButton));
            BackgroundPushBrushProperty = DependencyProperty.Register("BackgroundPushBrush", typeof(Brush), typeof(IconTextButton));

            // Registered without metadata, so an unset width or height reads 0.0 and an unset
            // margin is a zero Thickness. The getters' unboxing casts work because the property
            // system always supplies that boxed default.
            IconWidthProperty = DependencyProperty.Register("IconWidth", typeof(double), typeof(IconTextButton));
            IconHeightProperty = DependencyProperty.Register("IconHeight", typeof(double), typeof(IconTextButton));
            IconMarginProperty = DependencyProperty.Register("IconMargin", typeof(Thickness), typeof(IconTextButton));


            // WPF then resolves the default template from a style keyed by IconTextButton instead
            // of Button's.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IconTextButton), new FrameworkPropertyMetadata(typeof(IconTextButton)));

        }

        /// <summary>
        /// Assigned once in the static constructor, which runs before any instance can call
        /// GetValue or SetValue with these identifiers.
        /// </summary>
        public static readonly DependencyProperty DisableIcoProperty;
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty HoverIconProperty;
        public static readonly DependencyProperty PushIconProperty;

        public static readonly DependencyProperty ContentBrushProperty;
        public static readonly DependencyProperty ContentHoverBrushProperty;
        public static readonly DependencyProperty ContentPushBrushProperty;

        public static readonly DependencyProperty BackgroundBrushProperty;
        public static readonly DependencyProperty BackgroundHoverBrushProperty;
        public static readonly DependencyProperty BackgroundPushBrushProperty;

        public static readonly DependencyProperty IconWidthProperty;
        public static readonly DependencyProperty IconHeightProperty;
        public static readonly DependencyProperty IconMarginProperty;


        /// <summary>
        /// XAML and bindings call SetValue directly, so logic added to these setters would not run
        /// for values set that way. Change handling belongs in property metadata callbacks.
        /// </summary>
        public ImageSource DisableIco
        {
            get { return (ImageSource)GetValue(DisableIcoProperty); }
            set { SetValue(DisableIcoProperty, value); }
        }

        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public ImageSource HoverIcon
        {
            get { return (ImageSource)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        public ImageSource PushIcon
        {
            get { return (ImageSource)GetValue(PushIconProperty); }
            set { SetValue(PushIconProperty, value); }
        }

        public Brush ContentBrush
        {
            get { return (Brush)GetValue(ContentBrushProperty); }
            set { SetValue(ContentBrushProperty, value); }
        }

        public Brush ContentHoverBrush
        {
            get { return (Brush)GetValue(ContentHoverBrushProperty); }
            set { SetValue(ContentHoverBrushProperty, value); }
        }

        public Brush ContentPushBrush
        {
            get { return (Brush)GetValue(ContentPushBrushProperty); }
            set { SetValue(ContentPushBrushProperty, value); }
        }

        public Brush BackgroundBrush
        {
            get { return (Brush)GetValue(BackgroundBrushProperty); }
            set { SetValue(BackgroundBrushProperty, value); }
        }

        public Brush BackgroundHoverBrush
        {
            get { return (Brush)GetValue(BackgroundHoverBrushProperty); }
            set { SetValue(BackgroundHoverBrushProperty, value); }
        }

        public Brush BackgroundPushBrush
        {
            get { return (Brush)GetValue(BackgroundPushBrushProperty); }
            set { SetValue(BackgroundPushBrushProperty, value); }
        }

        /// <summary>
        /// No validation callback is registered, so SetValue accepts any double, including negative
        /// values or NaN.
        /// </summary>
        public double IconWidth
        {
            get { return (double)GetValue(IconWidthProperty); }
            set { SetValue(IconWidthProperty, value); }
        }

        public double IconHeight
        {
            get { return (double)GetValue(IconHeightProperty); }
            set { SetValue(IconHeightProperty, value); }
        }

        public Thickness IconMargin
        {
            get { return (Thickness)GetValue(IconMarginProperty); }
            set { SetValue(IconMarginProperty, value); }
        }
    }
}
