/*
 * Defines a radio button whose look is set by extra dependency properties for borders, brushes,
 * text placement and icons across its normal, hover, pressed, checked and disabled states. The
 * static constructor points the default style key at this type, so WPF looks up a theme style
 * keyed by ClassMarkRadio instead of the stock RadioButton style. The class never reads any of its
 * own properties. They take effect only where that style's template binds to them. Checking and
 * grouping behaviour is inherited unchanged from RadioButton.
 */
using System.Windows;
using System.Windows.Media;

namespace Zenterix.Person.LocalUI
{
    public class ClassMarkRadio : System.Windows.Controls.RadioButton
    {
        
        /// <summary>
        /// Runs once, before the first instance or static member is used. Without the override the
        /// control would render with the plain RadioButton template, and every property below would
        /// be ignored.
        /// </summary>
        static ClassMarkRadio()
        { 
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ClassMarkRadio), new FrameworkPropertyMetadata(typeof(ClassMarkRadio)) );
        }
        
        #region dependency property
        /// <summary>
        /// None of these registrations passes metadata, so each property starts at the default of
        /// its type. Thickness and CornerRadius are all zeros, brushes and image sources are null,
        /// doubles are 0, and enum properties take their zero member, e.g. TextAlignment.Left,
        /// Visibility.Visible and HorizontalAlignment.Left. No property is flagged as affecting
        /// measure, arrange or render, so a change shows up only through template bindings.
        /// </summary>
        public static readonly DependencyProperty BorderTickProperty = DependencyProperty.Register("BorderTick", typeof(Thickness), typeof(ClassMarkRadio));
        /// <summary>
        /// The CLR wrapper only forwards to GetValue and SetValue. XAML and bindings go straight to
        /// BorderTickProperty, so logic added inside this getter or setter would not run for values
        /// set in markup.
        /// </summary>
        public Thickness BorderTick
        {
            get { return (Thickness)GetValue(BorderTickProperty); }
            set { SetValue(BorderTickProperty, value); }
        }
        /// <summary>
        /// The name string given to Register must match the wrapper's name, because XAML resolves
        /// the property by that string; renaming one without the other breaks markup that sets it.
        /// </summary>
        public static readonly DependencyProperty BorderRadiusProperty = DependencyProperty.Register("BorderRadius", typeof(CornerRadius), typeof(ClassMarkRadio));
        public CornerRadius BorderRadius
        {
            get { return (CornerRadius)GetValue(BorderRadiusProperty); }
            set { SetValue(BorderRadiusProperty, value); }
        }
        /// <summary>
        /// The brush properties are typed SolidColorBrush, not Brush, so assigning a gradient or
        /// image brush fails the type check. With no value set, the template sees null and paints
        /// nothing for that part.
        /// </summary>
        public static readonly DependencyProperty BorderForegroundProperty = DependencyProperty.Register("BorderForeground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
        public SolidColorBrush BorderForeground
        {
            get { return (SolidColorBrush)GetValue(BorderForegroundProperty); }
            set { SetValue(BorderForegroundProperty, value); }
        }
        public static readonly DependencyProperty BorderCheckForegroundProperty = DependencyProperty.Register("BorderCheckForeground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
        public SolidColorBrush BorderCheckForeground
        {
            get { return (SolidColorBrush)GetValue(BorderCheckForegroundProperty); }
            set { SetValue(BorderCheckForegroundProperty, value); }
        }
        public static readonly DependencyProperty BorderHoverBackgroundProperty = DependencyProperty.Register("BorderHoverBackground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
        public SolidColorBrush BorderHoverBackground
        {
            get { return (SolidColorBrush)GetValue(BorderHoverBackgroundProperty); }
            set { SetValue(BorderHoverBackgroundProperty, value); }
        }
        public static readonly DependencyProperty BorderCheckBackgroundProperty = DependencyProperty.Register("BorderCheckBackground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
        public SolidColorBrush BorderCheckBackground
        {
            get { return (SolidColorBrush)GetValue(BorderCheckBackgroundProperty); }
            set { SetValue(BorderCheckBackgroundProperty, value); }
        }
        /// <summary>
        /// Any switching between these per-state brushes on IsEnabled, IsPressed or IsChecked
        /// happens in the template's triggers, not in this class.
        /// </summary>
        public static readonly DependencyProperty BorderDisableBackgroundProperty = DependencyProperty.Register("BorderDisableBackground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
        public SolidColorBrush BorderDisableBackground
        {
            get { return (SolidColorBrush)GetValue(BorderDisableBackgroundProperty); }
            set { SetValue(BorderDisableBackgroundProperty, value); }
        }
        public static readonly DependencyProperty BorderClickBackgroundProperty = DependencyProperty.Register("BorderClickBackground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
        public SolidColorBrush BorderClickBackground
        {
            get { return (SolidColorBrush)GetValue(BorderClickBackgroundProperty); }
            set { SetValue(BorderClickBackgroundProperty, value); }
        }
        /// <summary>
        /// TextHoriAlignment is a TextAlignment, the enum TextBlock uses. It is not the
        /// HorizontalAlignment used by ContenHorizontalAlignment below, and the two enums cannot be
        /// bound to each other.
        /// </summary>
        public static readonly DependencyProperty TextHoriAlignmentProperty = DependencyProperty.Register("TextHoriAlignment", typeof(TextAlignment), typeof(ClassMarkRadio));
        public TextAlignment TextHoriAlignment
        {
            get { return (TextAlignment)GetValue(TextHoriAlignmentProperty); }
            set { SetValue(TextHoriAlignmentProperty, value); }
        }
        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }
        public static readonly DependencyProperty CheckForegroundProperty = DependencyProperty.Register("CheckForeground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
        public SolidColorBrush CheckForeground
        {
            get { return (SolidColorBrush)GetValue(CheckForegroundProperty); }
            set { SetValue(CheckForegroundProperty, value); }
        }
        public static readonly DependencyProperty DisableForegroundProperty = DependencyProperty.Register("DisableForeground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
        public SolidColorBrush DisableForeground
        {
            get { return (SolidColorBrush)GetValue(DisableForegroundProperty); }
            set { SetValue(DisableForegroundProperty, value); }
        }
        public static readonly DependencyProperty ClickForegroundProperty = DependencyProperty.Register("ClickForeground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
        public SolidColorBrush ClickForeground
        {
            get { return (SolidColorBrush)GetValue(ClickForegroundProperty); }
            set { SetValue(ClickForegroundProperty, value); }
        }
        public static readonly DependencyProperty BorderBackgroundProperty = DependencyProperty.Register("BorderBackground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
        public SolidColorBrush BorderBackground
        {
            get { return (SolidColorBrush)GetValue(BorderBackgroundProperty); }
            set { SetValue(BorderBackgroundProperty, value); }
        }
        public static readonly DependencyProperty TextMarginProperty = DependencyProperty.Register("TextMargin", typeof(Thickness), typeof(ClassMarkRadio));
        public Thickness TextMargin
        {
            get { return (Thickness)GetValue(TextMarginProperty); }
            set { SetValue(TextMarginProperty, value); }
        }
        public static readonly DependencyProperty ArrowBackgroundProperty = DependencyProperty.Register("ArrowBackground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
        public SolidColorBrush ArrowBackground
        {
            get { return (SolidColorBrush)GetValue(ArrowBackgroundProperty); }
            set { SetValue(ArrowBackgroundProperty, value); }
        }
        /// <summary>
        /// Defaults to Visible, so an icon area bound to it stays in layout even when Icon is null,
        /// unless this is set to Hidden or Collapsed.
        /// </summary>
        public static readonly DependencyProperty IconVisibilityProperty = DependencyProperty.Register("IconVisibility", typeof(Visibility), typeof(ClassMarkRadio));
        public Visibility IconVisibility
        {
            get { return (Visibility)GetValue(IconVisibilityProperty); }
            set { SetValue(IconVisibilityProperty, value); }
        }
        /// <summary>
        /// Icon, HoverIcon and PushIcon are independent ImageSource values that start null. Nothing
        /// here falls back from one to another, so a state whose image is unset shows no image.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(ClassMarkRadio));
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(ClassMarkRadio));
        public ImageSource HoverIcon
        {
            get { return (ImageSource)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }
        public static readonly DependencyProperty PushIconProperty = DependencyProperty.Register("PushIcon", typeof(ImageSource), typeof(ClassMarkRadio));
        public ImageSource PushIcon
        {
            get { return (ImageSource)GetValue(PushIconProperty); }
            set { SetValue(PushIconProperty, value); }
        }
        public static readonly DependencyProperty IconMarginProperty = DependencyProperty.Register("IconMargin", typeof(Thickness), typeof(ClassMarkRadio));
        public Thickness IconMargin
        {
            get { return (Thickness)GetValue(IconMarginProperty); }
            set { SetValue(IconMarginProperty, value); }
        }
        /// <summary>
        /// IconWidth and IconHeight start at 0.0, not NaN. An element whose Width and Height the
        /// template binds to them is 0 by 0 until both are set, and automatic sizing has to be
        /// asked for explicitly with NaN.
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty = DependencyProperty.Register("IconWidth", typeof(double), typeof(ClassMarkRadio));
        public double IconWidth
        {
            get { return (double)GetValue(IconWidthProperty); }
            set { SetValue(IconWidthProperty, value); }
        }
        public static readonly DependencyProperty IconHeightProperty = DependencyProperty.Register("IconHeight", typeof(double), typeof(ClassMarkRadio));
        public double IconHeight
        {
            get { return (double)GetValue(IconHeightProperty); }
            set { SetValue(IconHeightProperty, value); }
        }
        /// <summary>
        /// ContentMargin and TextMargin are separate Thickness values that both start at zero; the
        /// template decides which element each one pads.
        /// </summary>
        public static readonly DependencyProperty ContentMarginProperty = DependencyProperty.Register("ContentMargin", typeof(Thickness), typeof(ClassMarkRadio));
        public Thickness ContentMargin
        {
            get { return (Thickness)GetValue(ContentMarginProperty); }
            set { SetValue(ContentMarginProperty, value); }
        }
        /// <summary>
        /// Starts at HorizontalAlignment.Left, not Stretch, so content aligned by it hugs the left
        /// edge until it is set.
        /// </summary>
        public static readonly DependencyProperty ContenHorizontalAlignmentProperty = DependencyProperty.Register("ContenHorizontalAlignment", typeof(HorizontalAlignment), typeof(ClassMarkRadio));
        public HorizontalAlignment ContenHorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(ContenHorizontalAlignmentProperty); }
            set { SetValue(ContenHorizontalAlignmentProperty, value); }
        }
        #endregion
    }
}
