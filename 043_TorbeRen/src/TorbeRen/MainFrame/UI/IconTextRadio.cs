/*
 * A RadioButton subclass that adds no behaviour of its own, only styling hooks. It has dependency
 * properties for border thickness, corner radius and per-state brushes (normal, hover, checked,
 * clicked, disabled), for text alignment and margin, and for icon image, size and margin. The
 * static constructor points DefaultStyleKey at this type, so the control's look comes from a
 * default style keyed to IconTextRadio rather than from the RadioButton style. None of the
 * properties is registered with metadata, so unset values fall back to type defaults: null brushes
 * and images, zero Thickness and CornerRadius, and 0.0 sizes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace TorbeRen.MainFrame.UI
{
    /// <summary>
    /// Every CLR property below is a plain wrapper over GetValue/SetValue. XAML and bindings call
    /// SetValue on the registered property directly, so any logic placed in a wrapper setter would
    /// be skipped for them.
    /// </summary>
    public class IconTextRadio : RadioButton
    {
        public IconTextRadio()
        {
        }
        /// <summary>
        /// The registered name matches the wrapper name, which WPF conventions for XAML and
        /// bindings rely on. Because no default is registered, the thickness reads as zero until a
        /// style or caller sets it.
        /// </summary>
        public static readonly DependencyProperty BorderTickProperty =
            DependencyProperty.Register("BorderTick", typeof(Thickness), typeof(IconTextRadio));

        public static readonly DependencyProperty BorderRadiusProperty =
            DependencyProperty.Register("BorderRadius", typeof(CornerRadius), typeof(IconTextRadio));

        /// <summary>
        /// These brushes are typed SolidColorBrush, so gradient or image brushes cannot be assigned
        /// to any of the state brush properties.
        /// </summary>
        public static readonly DependencyProperty BorderForegroundProperty =
            DependencyProperty.Register("BorderForeground", typeof(SolidColorBrush), typeof(IconTextRadio));

        public static readonly DependencyProperty BorderHoverBackgroundProperty =
            DependencyProperty.Register("BorderHoverBackground", typeof(SolidColorBrush), typeof(IconTextRadio));


        /// <summary>
        /// Each state brush is independent: setting BorderBackground does not fill in the hover,
        /// checked, disabled or clicked ones.
        /// </summary>
        public static readonly DependencyProperty BorderCheckBackgroundProperty =
            DependencyProperty.Register("BorderCheckBackground", typeof(SolidColorBrush), typeof(IconTextRadio));

        public static readonly DependencyProperty BorderDisableBackgroundProperty =
            DependencyProperty.Register("BorderDisableBackground", typeof(SolidColorBrush), typeof(IconTextRadio));

        public Thickness BorderTick
        {
            get => (Thickness)GetValue(BorderTickProperty);
            set => SetValue(BorderTickProperty, value);
        }

        public CornerRadius BorderRadius
        {
            get => (CornerRadius)GetValue(BorderRadiusProperty);
            set => SetValue(BorderRadiusProperty, value);
        }

        public SolidColorBrush BorderForeground
        {
            get => (SolidColorBrush)GetValue(BorderForegroundProperty);
            set => SetValue(BorderForegroundProperty, value);
        }

        public SolidColorBrush BorderHoverBackground
        {
            get => (SolidColorBrush)GetValue(BorderHoverBackgroundProperty);
            set => SetValue(BorderHoverBackgroundProperty, value);
        }

        public SolidColorBrush BorderCheckBackground
        {
            get => (SolidColorBrush)GetValue(BorderCheckBackgroundProperty);
            set => SetValue(BorderCheckBackgroundProperty, value);
        }

        public SolidColorBrush BorderDisableBackground
        {
            get => (SolidColorBrush)GetValue(BorderDisableBackgroundProperty);
            set => SetValue(BorderDisableBackgroundProperty, value);
        }


        public static readonly DependencyProperty BorderClickBackgroundProperty =
            DependencyProperty.Register("BorderClickBackground", typeof(SolidColorBrush), typeof(IconTextRadio));

        /// <summary>
        /// TextAlignment's default member is Left, so this property reads Left when it has never
        /// been set.
        /// </summary>
        public static readonly DependencyProperty TextHoriAlignmentProperty =
            DependencyProperty.Register("TextHoriAlignment", typeof(TextAlignment), typeof(IconTextRadio));

        /// <summary>
        /// These are foregrounds for the hover, checked, disabled and clicked states. Like the
        /// border brushes, they are separate from the inherited Foreground property and default to
        /// null.
        /// </summary>
        public static readonly DependencyProperty HoverForegroundProperty =
            DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(IconTextRadio));

        public static readonly DependencyProperty CheckForegroundProperty =
            DependencyProperty.Register("CheckForeground", typeof(SolidColorBrush), typeof(IconTextRadio));

        public static readonly DependencyProperty DisableForegroundProperty =
            DependencyProperty.Register("DisableForeground", typeof(SolidColorBrush), typeof(IconTextRadio));

        public static readonly DependencyProperty ClickForegroundProperty =
            DependencyProperty.Register("ClickForeground", typeof(SolidColorBrush), typeof(IconTextRadio));

        public static readonly DependencyProperty BorderBackgroundProperty =
            DependencyProperty.Register("BorderBackground", typeof(SolidColorBrush), typeof(IconTextRadio));

        public static readonly DependencyProperty TextMarginProperty =
            DependencyProperty.Register("TextMargin", typeof(Thickness), typeof(IconTextRadio));

        /// <summary>
        /// ButtonIcon is typed BitmapImage, unlike CheckButtonIcon, which takes any ImageSource. A
        /// DrawingImage or other non-bitmap source can therefore be used for the checked icon but
        /// not for this one.
        /// </summary>
        public static readonly DependencyProperty ButtonIconProperty =
            DependencyProperty.Register("ButtonIcon", typeof(BitmapImage), typeof(IconTextRadio));

        public static readonly DependencyProperty CheckButtonIconProperty =
            DependencyProperty.Register("CheckButtonIcon", typeof(ImageSource), typeof(IconTextRadio));

        /// <summary>
        /// Registered without validation, so any double, including negative values or NaN, is
        /// accepted; the value reads 0.0 until set.
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty =
            DependencyProperty.Register("IconWidth", typeof(double), typeof(IconTextRadio));

        public static readonly DependencyProperty IconHeightProperty =
            DependencyProperty.Register("IconHeight", typeof(double), typeof(IconTextRadio));

        public static readonly DependencyProperty IconMarginProperty =
            DependencyProperty.Register("IconMargin", typeof(Thickness), typeof(IconTextRadio));

        public SolidColorBrush BorderClickBackground
        {
            get => (SolidColorBrush)GetValue(BorderClickBackgroundProperty);
            set => SetValue(BorderClickBackgroundProperty, value);
        }

        public TextAlignment TextHoriAlignment
        {
            get => (TextAlignment)GetValue(TextHoriAlignmentProperty);
            set => SetValue(TextHoriAlignmentProperty, value);
        }

        public SolidColorBrush HoverForeground
        {
            get => (SolidColorBrush)GetValue(HoverForegroundProperty);
            set => SetValue(HoverForegroundProperty, value);
        }

        public SolidColorBrush CheckForeground
        {
            get => (SolidColorBrush)GetValue(CheckForegroundProperty);
            set => SetValue(CheckForegroundProperty, value);
        }

        public SolidColorBrush DisableForeground
        {
            get => (SolidColorBrush)GetValue(DisableForegroundProperty);
            set => SetValue(DisableForegroundProperty, value);
        }

        public SolidColorBrush ClickForeground
        {
            get => (SolidColorBrush)GetValue(ClickForegroundProperty);
            set => SetValue(ClickForegroundProperty, value);
        }

        public SolidColorBrush BorderBackground
        {
            get => (SolidColorBrush)GetValue(BorderBackgroundProperty);
            set => SetValue(BorderBackgroundProperty, value);
        }

        public Thickness TextMargin
        {
            get => (Thickness)GetValue(TextMarginProperty);
            set => SetValue(TextMarginProperty, value);
        }

        public BitmapImage ButtonIcon
        {
            get => (BitmapImage)GetValue(ButtonIconProperty);
            set => SetValue(ButtonIconProperty, value);
        }

        public ImageSource CheckButtonIcon
        {
            get => (ImageSource)GetValue(CheckButtonIconProperty);
            set => SetValue(CheckButtonIconProperty, value);
        }

        public new double IconWidth
        {
            get => (double)GetValue(IconWidthProperty);
            set => SetValue(IconWidthProperty, value);
        }

        public new double IconHeight
        {
            get => (double)GetValue(IconHeightProperty);
            set => SetValue(IconHeightProperty, value);
        }

        public Thickness IconMargin
        {
            get => (Thickness)GetValue(IconMarginProperty);
            set => SetValue(IconMarginProperty, value);
        }

        /// <summary>
        /// Without this override, the control would use the inherited RadioButton style key and
        /// ignore a default style written for IconTextRadio.
        /// </summary>
        static IconTextRadio()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconTextRadio),
                new FrameworkPropertyMetadata(typeof(IconTextRadio)));
        }
    }
}
