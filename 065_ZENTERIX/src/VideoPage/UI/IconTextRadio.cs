/*
 * Defines a radio button whose appearance is set through extra dependency properties for icons,
 * sizes, margins, text alignment, and per-state background and text brushes. The static
 * constructor points WPF at a theme style keyed by this type, and these properties take effect
 * only through a style or template bound to them, because the class itself just stores the values.
 * None is registered with metadata, so each starts at its type's default: zero thickness, radius
 * and size, null brushes and images, and left text alignment.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.VideoPage.UI
{
    /// <summary>
    /// 带图标和文字的单选框
    /// </summary>
    public class IconTextRadio : RadioButton
    {
        /// <summary>
        /// Runs once, before the type is first used. Overriding DefaultStyleKey makes WPF look up
        /// the theme style under typeof(IconTextRadio) rather than under RadioButton's key, so the
        /// look comes from a style written for this class.
        /// </summary>
        static IconTextRadio()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconTextRadio),
                new FrameworkPropertyMetadata(typeof(IconTextRadio)));
        }

        /// <summary>
        /// 边框左上右下宽度（往内偏移）
        /// </summary>
        public static readonly DependencyProperty BorderTickProperty = DependencyProperty.Register("BorderTick", typeof(Thickness), typeof(IconTextRadio));
        /// <summary>
        /// 边框左上右下宽度（往内偏移）
        /// </summary>
        public Thickness BorderTick
        {
            // The property is registered without a default, so this returns a Thickness of 0 on
            // every side until set. The summary describes it as an inward offset, but this class
            // never reads it, so any effect comes from the style.
            get
            {
                return (Thickness)GetValue(BorderTickProperty);
            }
            // SetValue stores a local value, which outranks values from style setters; calling
            // ClearValue on the property lets the style value show through again. The same holds
            // for every setter below.
            set
            {
                SetValue(BorderTickProperty, value);
            }
        }

        /// <summary>
        /// 圆角值
        /// </summary>
        public static readonly DependencyProperty BorderRadiusProperty = DependencyProperty.Register("BorderRadius", typeof(CornerRadius), typeof(IconTextRadio));
        /// <summary>
        /// 圆角值
        /// </summary>
        public CornerRadius BorderRadius
        {
            // Defaults to a CornerRadius of 0, which means square corners. This property is owned
            // by IconTextRadio and is separate from ClippingBorder.BorderRadius, even though both
            // share the name.
            get
            {
                return (CornerRadius)GetValue(BorderRadiusProperty);
            }
            set
            {
                SetValue(BorderRadiusProperty, value);
            }
        }

        /// <summary>
        /// 边框线条颜色
        /// </summary>
        public static readonly DependencyProperty BorderForegroundProperty = DependencyProperty.Register("BorderForeground", typeof(SolidColorBrush), typeof(IconTextRadio));
        /// <summary>
        /// 边框线条颜色
        /// </summary>
        public SolidColorBrush BorderForeground
        {
            // Typed as SolidColorBrush rather than Brush, so SetValue rejects a gradient or image
            // brush with an ArgumentException. It is null until set, and the getter's cast passes
            // null through.
            get
            {
                return (SolidColorBrush)GetValue(BorderForegroundProperty);
            }
            set
            {
                SetValue(BorderForegroundProperty, value);
            }
        }

        /// <summary>
        /// 鼠标悬停时背景色
        /// </summary>
        public static readonly DependencyProperty BorderHoverBackgroundProperty = DependencyProperty.Register("BorderHoverBackground", typeof(SolidColorBrush), typeof(IconTextRadio));
        /// <summary>
        /// 鼠标悬停时背景色
        /// </summary>
        public SolidColorBrush BorderHoverBackground
        {
            // Like the other state brushes, this is only a stored value. Nothing in this class
            // tracks mouse-over, checked or enabled state, so choosing which brush shows is left
            // to whatever style uses it.
            get
            {
                return (SolidColorBrush)GetValue(BorderHoverBackgroundProperty);
            }
            set
            {
                SetValue(BorderHoverBackgroundProperty, value);
            }
        }

        /// <summary>
        /// 选中时背景色
        /// </summary>
        public static readonly DependencyProperty BorderCheckBackgroundProperty = DependencyProperty.Register("BorderCheckBackground", typeof(SolidColorBrush), typeof(IconTextRadio));
        /// <summary>
        /// 选中时背景色
        /// </summary>
        public SolidColorBrush BorderCheckBackground
        {
            get
            {
                return (SolidColorBrush)GetValue(BorderCheckBackgroundProperty);
            }
            set
            {
                SetValue(BorderCheckBackgroundProperty, value);
            }
        }

        /// <summary>
        /// 禁用时背景色
        /// </summary>
        public static readonly DependencyProperty BorderDisableBackgroundProperty = DependencyProperty.Register("BorderDisableBackground", typeof(SolidColorBrush), typeof(IconTextRadio));
        /// <summary>
        /// 禁用时背景色
        /// </summary>
        public SolidColorBrush BorderDisableBackground
        {
            get
            {
                return (SolidColorBrush)GetValue(BorderDisableBackgroundProperty);
            }
            set
            {
                SetValue(BorderDisableBackgroundProperty, value);
            }
        }

        /// <summary>
        /// 选中后单击时背景色
        /// </summary>
        public static readonly DependencyProperty BorderClickBackgroundProperty = DependencyProperty.Register("BorderClickBackground", typeof(SolidColorBrush), typeof(IconTextRadio));
        /// <summary>
        /// 选中后单击时背景色
        /// </summary>
        public SolidColorBrush BorderClickBackground
        {
            // The summary says this applies when an already-checked button is clicked. The class
            // has no click handling of its own, so any such effect comes from the style.
            get
            {
                return (SolidColorBrush)GetValue(BorderClickBackgroundProperty);
            }
            set
            {
                SetValue(BorderClickBackgroundProperty, value);
            }
        }
        /// <summary>
        /// 文字水平分布样式
        /// </summary>
        public static readonly DependencyProperty TextHoriAlignmentProperty = DependencyProperty.Register("TextHoriAlignment", typeof(TextAlignment), typeof(IconTextRadio));
        /// <summary>
        /// 文字水平分布样式
        /// </summary>
        public TextAlignment TextHoriAlignment
        {
            // TextAlignment has Left as its zero value, so an unset property reads back as Left,
            // not Center.
            get
            {
                return (TextAlignment)GetValue(TextHoriAlignmentProperty);
            }
            set
            {
                SetValue(TextHoriAlignmentProperty, value);
            }
        }

        /// <summary>
        /// 鼠标悬停时文字颜色
        /// </summary>
        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(IconTextRadio));
        /// <summary>
        /// 鼠标悬停时文字颜色
        /// </summary>
        public SolidColorBrush HoverForeground
        {
            // This is the text colour on hover, kept apart from BorderHoverBackground so text and
            // background can differ; the same SolidColorBrush type restriction applies.
            get
            {
                return (SolidColorBrush)GetValue(HoverForegroundProperty);
            }
            set
            {
                SetValue(HoverForegroundProperty, value);
            }
        }

        /// <summary>
        /// 选中时文字颜色
        /// </summary>
        public static readonly DependencyProperty CheckForegroundProperty = DependencyProperty.Register("CheckForeground", typeof(SolidColorBrush), typeof(IconTextRadio));
        /// <summary>
        /// 选中时文字颜色
        /// </summary>
        public SolidColorBrush CheckForeground
        {
            get
            {
                return (SolidColorBrush)GetValue(CheckForegroundProperty);
            }
            set
            {
                SetValue(CheckForegroundProperty, value);
            }
        }

        /// <summary>
        /// 禁用时文字颜色
        /// </summary>
        public static readonly DependencyProperty DisableForegroundProperty = DependencyProperty.Register("DisableForeground", typeof(SolidColorBrush), typeof(IconTextRadio));
        /// <summary>
        /// 禁用时文字颜色
        /// </summary>
        public SolidColorBrush DisableForeground
        {
            get
            {
                return (SolidColorBrush)GetValue(DisableForegroundProperty);
            }
            set
            {
                SetValue(DisableForegroundProperty, value);
            }
        }

        /// <summary>
        /// 选中后单击文字颜色
        /// </summary>
        public static readonly DependencyProperty ClickForegroundProperty = DependencyProperty.Register("ClickForeground", typeof(SolidColorBrush), typeof(IconTextRadio));
        /// <summary>
        /// 选中后单击文字颜色
        /// </summary>
        public SolidColorBrush ClickForeground
        {
            get
            {
                return (SolidColorBrush)GetValue(ClickForegroundProperty);
            }
            set
            {
                SetValue(ClickForegroundProperty, value);
            }
        }

        /// <summary>
        /// 按钮背景色
        /// </summary>
        public static readonly DependencyProperty BorderBackgroundProperty = DependencyProperty.Register("BorderBackground", typeof(SolidColorBrush), typeof(IconTextRadio));
        /// <summary>
        /// 按钮背景色
        /// </summary>
        public SolidColorBrush BorderBackground
        {
            // Separate from the inherited Background property: setting Background does not change
            // this value, and the reverse also holds.
            get
            {
                return (SolidColorBrush)GetValue(BorderBackgroundProperty);
            }
            set
            {
                SetValue(BorderBackgroundProperty, value);
            }
        }

        /// <summary>
        /// 文字内容边距
        /// </summary>
        public static readonly DependencyProperty TextMarginProperty = DependencyProperty.Register("TextMargin", typeof(Thickness), typeof(IconTextRadio));
        /// <summary>
        /// 文字内容边距
        /// </summary>
        public Thickness TextMargin
        {
            // Defaults to a zero Thickness, so until set this property adds no margin around the
            // text.
            get
            {
                return (Thickness)GetValue(TextMarginProperty);
            }
            set
            {
                SetValue(TextMarginProperty, value);
            }
        }

        /// <summary>
        /// 按钮图标
        /// </summary>
        public static readonly DependencyProperty ButtonIconProperty = DependencyProperty.Register("ButtonIcon", typeof(BitmapImage), typeof(IconTextRadio));
        /// <summary>
        /// 按钮图标
        /// </summary>
        public BitmapImage ButtonIcon
        {
            // Typed as BitmapImage, while CheckButtonIcon accepts any ImageSource. A DrawingImage
            // or other non-bitmap source can therefore be used only for the checked icon;
            // assigning one here makes SetValue throw.
            get
            {
                return (BitmapImage)GetValue(ButtonIconProperty);
            }
            set
            {
                SetValue(ButtonIconProperty, value);
            }
        }

        /// <summary>
        /// 选中状态图标
        /// </summary>
        public static readonly DependencyProperty CheckButtonIconProperty = DependencyProperty.Register("CheckButtonIcon", typeof(ImageSource), typeof(IconTextRadio));
        /// <summary>
        /// 选中状态图标
        /// </summary>
        public ImageSource CheckButtonIcon
        {
            // ImageSource covers bitmaps and drawings alike; the value is null until set.
            get
            {
                return (ImageSource)GetValue(CheckButtonIconProperty);
            }
            set
            {
                SetValue(CheckButtonIconProperty, value);
            }
        }

        /// <summary>
        /// 图标宽度
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty = DependencyProperty.Register("IconWidth", typeof(Double), typeof(IconTextRadio));
        /// <summary>
        /// 图标宽度
        /// </summary>
        public double IconWidth
        {
            // Registered as Double with no default, so the stored value is a boxed 0.0 until set,
            // and the unboxing cast always matches the stored type.
            get
            {
                return (Double)GetValue(IconWidthProperty);
            }
            set
            {
                SetValue(IconWidthProperty, value);
            }
        }

        /// <summary>
        /// 图标高度
        /// </summary>
        public static readonly DependencyProperty IconHeightProperty = DependencyProperty.Register("IconHeight", typeof(Double), typeof(IconTextRadio));
        /// <summary>
        /// 图标高度
        /// </summary>
        public double IconHeight
        {
            // Same rules as IconWidth: 0.0 until set. The class applies no minimum or validation,
            // so negative or NaN values are stored as given.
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
        /// 图标右下偏移
        /// </summary>
        public static readonly DependencyProperty IconMarginProperty = DependencyProperty.Register("IconMargin", typeof(Thickness), typeof(IconTextRadio));
        /// <summary>
        /// 图标右下偏移
        /// </summary>
        public Thickness IconMargin
        {
            // Zero on every side until set. The summary calls it a right/bottom offset, but a
            // Thickness carries all four sides, and the class uses none of them itself.
            get
            {
                return (Thickness)GetValue(IconMarginProperty);
            }
            set
            {
                SetValue(IconMarginProperty, value);
            }
        }





    }
}
