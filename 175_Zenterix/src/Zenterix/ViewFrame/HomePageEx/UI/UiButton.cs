/*
 * Button that exposes styling values as dependency properties for its style to bind: icon images
 * for the normal, hover and pressed states, icon size, stretch and placement, text placement,
 * hover and pressed brushes, and a corner radius. None has metadata, so nothing here reacts to a
 * change; the class only stores the values and has no state switching of its own. Each unset value
 * reads as the CLR default of its type.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;

namespace Zenterix.ViewFrame.HomePageEx.UI
{
    public class UiButton : Button
    {
        static UiButton()
        {
            // Points WPF at a default style keyed on UiButton instead of the Button style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UiButton), new FrameworkPropertyMetadata(typeof(UiButton)));
        }

        #region DependencyProperty
        /// <summary>
        /// Icon images are typed as ImageSource, so unlike IconButton they accept any image source,
        /// such as a DrawingImage, and not only a BitmapImage. All three default to null.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(UiButton));
        public ImageSource Icon
        {
            get
            {
                return (ImageSource)GetValue(IconProperty);
            }
            set
            {
                SetValue(IconProperty, value);
            }
        }

        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(UiButton));
        public ImageSource HoverIcon
        {
            get
            {
                return (ImageSource)GetValue(HoverIconProperty);
            }
            set
            {
                SetValue(HoverIconProperty, value);
            }
        }

        public static readonly DependencyProperty PushIconProperty = DependencyProperty.Register("PushIcon", typeof(ImageSource), typeof(UiButton));
        public ImageSource PushIcon
        {
            get
            {
                return (ImageSource)GetValue(PushIconProperty);
            }
            set
            {
                SetValue(PushIconProperty, value);
            }
        }

        /// <summary>
        /// Unset, this reads Stretch.None, the zero value of the enum.
        /// </summary>
        public static readonly DependencyProperty IconStretchProperty = DependencyProperty.Register("IconStretch", typeof(Stretch), typeof(UiButton));
        public Stretch IconStretch
        {
            get
            {
                return (Stretch)GetValue(IconStretchProperty);
            }
            set
            {
                SetValue(IconStretchProperty, value);
            }
        }

        /// <summary>
        /// Both margin properties read zero on every side when unset.
        /// </summary>
        public static readonly DependencyProperty IconMarginsProperty = DependencyProperty.Register("IconMargins", typeof(Thickness), typeof(UiButton));
        public Thickness IconMargins
        {
            get
            {
                return (Thickness)GetValue(IconMarginsProperty);
            }
            set
            {
                SetValue(IconMarginsProperty, value);
            }
        }

        /// <summary>
        /// The alignment properties default to the zero values of their enums:
        /// HorizontalAlignment.Left here and VerticalAlignment.Top for the vertical ones.
        /// </summary>
        public static readonly DependencyProperty IconHAlignmentProperty = DependencyProperty.Register("IconHAlignment", typeof(HorizontalAlignment), typeof(UiButton));
        public HorizontalAlignment IconHAlignment
        {
            get
            {
                return (HorizontalAlignment)GetValue(IconHAlignmentProperty);
            }
            set
            {
                SetValue(IconHAlignmentProperty, value);
            }
        }

        public static readonly DependencyProperty IconVAlignmentProperty = DependencyProperty.Register("IconVAlignment", typeof(VerticalAlignment), typeof(UiButton));
        public VerticalAlignment IconVAlignment
        {
            get
            {
                return (VerticalAlignment)GetValue(IconVAlignmentProperty);
            }
            set
            {
                SetValue(IconVAlignmentProperty, value);
            }
        }

        public static readonly DependencyProperty TextMarginsProperty = DependencyProperty.Register("TextMargins", typeof(Thickness), typeof(UiButton));
        public Thickness TextMargins
        {
            get
            {
                return (Thickness)GetValue(TextMarginsProperty);
            }
            set
            {
                SetValue(TextMarginsProperty, value);
            }
        }

        public static readonly DependencyProperty TextVAlignmentProperty = DependencyProperty.Register("TextVAlignment", typeof(VerticalAlignment), typeof(UiButton));
        public VerticalAlignment TextVAlignment
        {
            get
            {
                return (VerticalAlignment)GetValue(TextVAlignmentProperty);
            }
            set
            {
                SetValue(TextVAlignmentProperty, value);
            }
        }

        /// <summary>
        /// Horizontal text placement uses TextAlignment rather than HorizontalAlignment, so it also
        /// offers Justify. Unset, it reads TextAlignment.Left.
        /// </summary>
        public static readonly DependencyProperty TextHAlignmentProperty = DependencyProperty.Register("TextHAlignment", typeof(TextAlignment), typeof(UiButton));
        public TextAlignment TextHAlignment
        {
            get
            {
                return (TextAlignment)GetValue(TextHAlignmentProperty);
            }
            set
            {
                SetValue(TextHAlignmentProperty, value);
            }
        }

        /// <summary>
        /// The four state brushes are typed SolidColorBrush, so gradient or image brushes cannot be
        /// assigned. Each is null until set.
        /// </summary>
        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(UiButton));
        public SolidColorBrush HoverBackground
        {
            get
            {
                return (SolidColorBrush)GetValue(HoverBackgroundProperty);
            }
            set
            {
                SetValue(HoverBackgroundProperty, value);
            }
        }

        public static readonly DependencyProperty PushBackgroundProperty = DependencyProperty.Register("PushBackground", typeof(SolidColorBrush), typeof(UiButton));
        public SolidColorBrush PushBackground
        {
            get
            {
                return (SolidColorBrush)GetValue(PushBackgroundProperty);
            }
            set
            {
                SetValue(PushBackgroundProperty, value);
            }
        }

        /// <summary>
        /// The hover and pressed foreground brushes are stored separately from Foreground; setting
        /// them does not change Foreground in this class.
        /// </summary>
        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(UiButton));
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

        public static readonly DependencyProperty PushForegroundProperty = DependencyProperty.Register("PushForeground", typeof(SolidColorBrush), typeof(UiButton));
        public SolidColorBrush PushForeground
        {
            get
            {
                return (SolidColorBrush)GetValue(PushForegroundProperty);
            }
            set
            {
                SetValue(PushForegroundProperty, value);
            }
        }

        /// <summary>
        /// Unset width and height read 0.0, not NaN, because the registration gives no default.
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty = DependencyProperty.Register("IconWidth", typeof(Double), typeof(UiButton));
        public Double IconWidth
        {
            get
            {
                return (Double)GetValue(IconWidthProperty);
            }
            set
            {
                SetValue(IconWidthProperty, value);
            }
        }

        public static readonly DependencyProperty IconHeightProperty = DependencyProperty.Register("IconHeight", typeof(Double), typeof(UiButton));
        public Double IconHeight
        {
            get
            {
                return (Double)GetValue(IconHeightProperty);
            }
            set
            {
                SetValue(IconHeightProperty, value);
            }
        }

        /// <summary>
        /// Unset, all four corner radii read 0.
        /// </summary>
        public static readonly DependencyProperty BorderCornerRadiusProperty = DependencyProperty.Register("BorderCornerRadius", typeof(CornerRadius), typeof(UiButton));
        public CornerRadius BorderCornerRadius
        {
            get
            {
                return (CornerRadius)GetValue(BorderCornerRadiusProperty);
            }
            set
            {
                SetValue(BorderCornerRadiusProperty, value);
            }
        }
        #endregion
    }
}
