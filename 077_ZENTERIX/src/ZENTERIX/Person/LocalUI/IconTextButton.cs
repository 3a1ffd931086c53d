/*
 * Extends the WPF Button with nineteen dependency properties for border thickness and corners,
 * state brushes, text alignment and margin, and icon image, size and margin, so XAML can set, bind
 * or style them on each instance. The static constructor registers every property once for the
 * type and points the default style key at this class. The instance wrappers only forward to
 * GetValue and SetValue. No code in the class reads the values, so which brush or icon appears in
 * which state is decided by whatever template is applied to the control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.Person.LocalUI
{
    public class IconTextButton : Button
    {

        #region <<<<<<<<<<< Property Building <<<<<<<<<<<

        /// <summary>
        /// The identifiers are assigned in the static constructor, which runs before any instance
        /// exists, so every wrapper below finds its identifier set. The names passed to Register
        /// match the wrapper property names, which XAML relies on when it sets a value through the
        /// identifier.
        /// </summary>
        public static readonly DependencyProperty BorderTickProperty;
        public static readonly DependencyProperty BorderRadiusProperty;
        public static readonly DependencyProperty BorderForegroundProperty;
        public static readonly DependencyProperty BorderHoverBackgroundProperty;
        public static readonly DependencyProperty BorderCheckBackgroundProperty;
        public static readonly DependencyProperty BorderDisableBackgroundProperty;
        public static readonly DependencyProperty BorderClickBackgroundProperty;
        public static readonly DependencyProperty TextHoriAlignmentProperty;
        public static readonly DependencyProperty HoverForegroundProperty;
        public static readonly DependencyProperty CheckForegroundProperty;
        public static readonly DependencyProperty DisableForegroundProperty;
        public static readonly DependencyProperty ClickForegroundProperty;
        public static readonly DependencyProperty BorderBackgroundProperty;
        public static readonly DependencyProperty TextMarginProperty;
        public static readonly DependencyProperty ButtonIconProperty;
        public static readonly DependencyProperty CheckButtonIconProperty;
        public static readonly DependencyProperty IconWidthProperty;
        public static readonly DependencyProperty IconHeightProperty;
        public static readonly DependencyProperty IconMarginProperty;

        /// <summary>
        /// None of the registrations passes metadata, so each property starts at its type's
        /// default: null for the brushes and both images, 0 for IconWidth and IconHeight, an
        /// all-zero Thickness and CornerRadius, and TextAlignment.Left. No property has a change
        /// callback, coercion or validation, so any value of the declared type is stored as given.
        /// </summary>
        static IconTextButton()
        {
            // Overriding the default style key makes WPF look up a style keyed by
            // typeof(IconTextButton) instead of the plain Button style, whose template does not
            // use the properties below.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IconTextButton), new FrameworkPropertyMetadata(typeof(IconTextButton)));

            BorderTickProperty = DependencyProperty.Register("BorderTick", typeof(Thickness), typeof(IconTextButton));
            BorderRadiusProperty = DependencyProperty.Register("BorderRadius", typeof(CornerRadius), typeof(IconTextButton));

            // The brush properties are registered as SolidColorBrush rather than Brush, so a
            // gradient or image brush cannot be stored; SetValue with another brush type throws an
            // ArgumentException.
            BorderForegroundProperty = DependencyProperty.Register("BorderForeground", typeof(SolidColorBrush), typeof(IconTextButton));
            BorderHoverBackgroundProperty = DependencyProperty.Register("BorderHoverBackground", typeof(SolidColorBrush), typeof(IconTextButton));

            BorderCheckBackgroundProperty = DependencyProperty.Register("BorderCheckBackground", typeof(SolidColorBrush), typeof(IconTextButton));
            BorderDisableBackgroundProperty = DependencyProperty.Register("BorderDisableBackground", typeof(SolidColorBrush), typeof(IconTextButton));
            BorderClickBackgroundProperty = DependencyProperty.Register("BorderClickBackground", typeof(SolidColorBrush), typeof(IconTextButton));

            // This is the System.Windows.TextAlignment used by TextBlock, not HorizontalAlignment;
            // it is Left until set.
            TextHoriAlignmentProperty = DependencyProperty.Register("TextHoriAlignment", typeof(System.Windows.TextAlignment), typeof(IconTextButton));

            HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(IconTextButton));
            CheckForegroundProperty = DependencyProperty.Register("CheckForeground", typeof(SolidColorBrush), typeof(IconTextButton));

            DisableForegroundProperty = DependencyProperty.Register("DisableForeground", typeof(SolidColorBrush), typeof(IconTextButton));
            ClickForegroundProperty = DependencyProperty.Register("ClickForeground", typeof(SolidColorBrush), typeof(IconTextButton));

            BorderBackgroundProperty = DependencyProperty.Register("BorderBackground", typeof(SolidColorBrush), typeof(IconTextButton));
            TextMarginProperty = DependencyProperty.Register("TextMargin", typeof(Thickness), typeof(IconTextButton));

            // ButtonIcon is registered as BitmapImage, while CheckButtonIcon accepts any
            // ImageSource, so only CheckButtonIcon can hold other image sources such as a
            // DrawingImage.
            ButtonIconProperty = DependencyProperty.Register("ButtonIcon", typeof(BitmapImage), typeof(IconTextButton));
            CheckButtonIconProperty = DependencyProperty.Register("CheckButtonIcon", typeof(ImageSource), typeof(IconTextButton));
            // The icon sizes stay at 0 until set, and NaN, negative or infinite values are stored
            // unchanged because nothing validates them.
            IconWidthProperty = DependencyProperty.Register("IconWidth", typeof(double), typeof(IconTextButton));
            IconHeightProperty = DependencyProperty.Register("IconHeight", typeof(double), typeof(IconTextButton));
            IconMarginProperty = DependencyProperty.Register("IconMargin", typeof(Thickness), typeof(IconTextButton));

        }

        #endregion >>>>>>>>>>> Property Building >>>>>>>>>>>

        #region <<<<<<<<<<< Getter & Setter <<<<<<<<<<<

        /// <summary>
        /// Each getter casts back to the type used in Register, so the cast always matches; an
        /// unset value type such as Thickness comes back as its zero default.
        /// </summary>
        public Thickness BorderTick
        {
            get { return (Thickness)GetValue(BorderTickProperty); }
            set { SetValue(BorderTickProperty, value); }
        }

        public CornerRadius BorderRadius
        {
            get { return (CornerRadius)GetValue(BorderRadiusProperty); }
            set { SetValue(BorderRadiusProperty, value); }
        }

        /// <summary>
        /// The brush getters return null until a value or a style setter supplies one, so code that
        /// reads them must handle null.
        /// </summary>
        public SolidColorBrush BorderForeground
        {
            get { return (SolidColorBrush)GetValue(BorderForegroundProperty); }
            set { SetValue(BorderForegroundProperty, value); }
        }

        public SolidColorBrush BorderHoverBackground
        {
            get { return (SolidColorBrush)GetValue(BorderHoverBackgroundProperty); }
            set { SetValue(BorderHoverBackgroundProperty, value); }
        }
        
        public SolidColorBrush BorderCheckBackground
        {
            get { return (SolidColorBrush)GetValue(BorderCheckBackgroundProperty); }
            set { SetValue(BorderCheckBackgroundProperty, value); }
        }

        public SolidColorBrush BorderDisableBackground
        {
            get { return (SolidColorBrush)GetValue(BorderDisableBackgroundProperty); }
            set { SetValue(BorderDisableBackgroundProperty, value); }
        }

        public SolidColorBrush BorderClickBackground
        {
            get { return (SolidColorBrush)GetValue(BorderClickBackgroundProperty); }
            set { SetValue(BorderClickBackgroundProperty, value); }
        }

        public TextAlignment TextHoriAlignment
        {
            get { return (TextAlignment)GetValue(TextHoriAlignmentProperty); }
            set { SetValue(TextHoriAlignmentProperty, value); }
        }

        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }

        public SolidColorBrush CheckForeground
        {
            get { return (SolidColorBrush)GetValue(CheckForegroundProperty); }
            set { SetValue(CheckForegroundProperty, value); }
        }

        public SolidColorBrush DisableForeground
        {
            get { return (SolidColorBrush)GetValue(DisableForegroundProperty); }
            set { SetValue(DisableForegroundProperty, value); }
        }

        public SolidColorBrush ClickForeground
        {
            get { return (SolidColorBrush)GetValue(ClickForegroundProperty); }
            set { SetValue(ClickForegroundProperty, value); }
        }

        /// <summary>
        /// BorderBackground and the hover, check, disable and click background brushes are
        /// independent values, and this class sets no fallback from one to another when any of them
        /// is null.
        /// </summary>
        public SolidColorBrush BorderBackground
        {
            get { return (SolidColorBrush)GetValue(BorderBackgroundProperty); }
            set { SetValue(BorderBackgroundProperty, value); }
        }

        public Thickness TextMargin
        {
            get { return (Thickness)GetValue(TextMarginProperty); }
            set { SetValue(TextMarginProperty, value); }
        }

        public BitmapImage ButtonIcon
        {
            get { return (BitmapImage)GetValue(ButtonIconProperty); }
            set { SetValue(ButtonIconProperty, value); }
        }
        public ImageSource CheckButtonIcon
        {
            get { return (ImageSource)GetValue(CheckButtonIconProperty); }
            set { SetValue(CheckButtonIconProperty, value); }
        }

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

        #endregion >>>>>>>>>>> Getter & Setter >>>>>>>>>>>


}
}
