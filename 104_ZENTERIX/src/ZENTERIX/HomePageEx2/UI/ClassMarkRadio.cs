/*
 * A RadioButton subclass that adds styling hooks: border width, corner radius, per-state text and
 * background brushes, an optional icon with hover and pushed images, and text and content layout.
 * Each hook is a plain dependency property with no default metadata and no change callback, so the
 * class reads none of them itself; they take effect only where a style or template binds to them.
 * The static constructor points the control at a default style keyed to its own type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.HomePageEx2.UI
{
    /// <summary>
    /// The CLR properties below only wrap GetValue and SetValue; XAML setters, bindings and
    /// animations go straight to the dependency properties, so logic added to a wrapper would be
    /// skipped by them.
    /// </summary>
    public class ClassMarkRadio : RadioButton
    {
        //边框线宽度
        public static readonly DependencyProperty BorderTickProperty = DependencyProperty.Register("BorderTick", typeof(Thickness), typeof(ClassMarkRadio));

        //圆角
        public static readonly DependencyProperty BorderRadiusProperty = DependencyProperty.Register("BorderRadius", typeof(CornerRadius), typeof(ClassMarkRadio));

        //边框正常状态颜色
        public static readonly DependencyProperty BorderForegroundProperty = DependencyProperty.Register("BorderForeground", typeof(SolidColorBrush), typeof(ClassMarkRadio));

        //边框选中状态颜色
        public static readonly DependencyProperty BorderCheckForegroundProperty = DependencyProperty.Register("BorderCheckForeground", typeof(SolidColorBrush), typeof(ClassMarkRadio));

        //经过状态背景颜色
        public static readonly DependencyProperty BorderHoverBackgroundProperty = DependencyProperty.Register("BorderHoverBackground", typeof(SolidColorBrush), typeof(ClassMarkRadio));

        //选中状态背景颜色
        public static readonly DependencyProperty BorderCheckBackgroundProperty = DependencyProperty.Register("BorderCheckBackground", typeof(SolidColorBrush), typeof(ClassMarkRadio));

        //禁用状态的背景颜色
        public static readonly DependencyProperty BorderDisableBackgroundProperty = DependencyProperty.Register("BorderDisableBackground", typeof(SolidColorBrush), typeof(ClassMarkRadio));

        //按下状态的背景颜色
        public static readonly DependencyProperty BorderClickBackgroundProperty = DependencyProperty.Register("BorderClickBackground", typeof(SolidColorBrush), typeof(ClassMarkRadio));

        //文本的对齐方式
        public static readonly DependencyProperty TextHoriAlignmentProperty = DependencyProperty.Register("TextHoriAlignment", typeof(TextAlignment), typeof(ClassMarkRadio));

        //经过状态的文本颜色
        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(ClassMarkRadio));

        //选中状态的文本颜色
        public static readonly DependencyProperty CheckForegroundProperty = DependencyProperty.Register("CheckForeground", typeof(SolidColorBrush), typeof(ClassMarkRadio));

        //禁用状态的文本颜色
        public static readonly DependencyProperty DisableForegroundProperty = DependencyProperty.Register("DisableForeground", typeof(SolidColorBrush), typeof(ClassMarkRadio));

        //按下状态的文本颜色
        public static readonly DependencyProperty ClickForegroundProperty = DependencyProperty.Register("ClickForeground", typeof(SolidColorBrush), typeof(ClassMarkRadio));

        //边框背景颜色
        public static readonly DependencyProperty BorderBackgroundProperty = DependencyProperty.Register("BorderBackground", typeof(SolidColorBrush), typeof(ClassMarkRadio));

        //文本框的边距
        public static readonly DependencyProperty TextMarginProperty = DependencyProperty.Register("TextMargin", typeof(Thickness), typeof(ClassMarkRadio));
        //箭头的背景颜色
        public static readonly DependencyProperty ArrowBackgroundProperty = DependencyProperty.Register("ArrowBackground", typeof(SolidColorBrush), typeof(ClassMarkRadio));

        //图片icon的显隐
        public static readonly DependencyProperty IconVisibilityProperty = DependencyProperty.Register("IconVisibility", typeof(Visibility), typeof(ClassMarkRadio));

        //图标
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(ClassMarkRadio));

        //图标经过
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(ClassMarkRadio));

        //图标选中
        public static readonly DependencyProperty PushIconProperty = DependencyProperty.Register("PushIcon", typeof(ImageSource), typeof(ClassMarkRadio));

        //图标边距
        public static readonly DependencyProperty IconMarginProperty = DependencyProperty.Register("IconMargin", typeof(Thickness), typeof(ClassMarkRadio));

        //图标宽
        public static readonly DependencyProperty IconWidthProperty = DependencyProperty.Register("IconWidth", typeof(double), typeof(ClassMarkRadio));

        //图标高
        public static readonly DependencyProperty IconHeightProperty = DependencyProperty.Register("IconHeight", typeof(double), typeof(ClassMarkRadio));

        //文案块的左右边距
        public static readonly DependencyProperty ContentMarginProperty = DependencyProperty.Register("ContentMargin", typeof(Thickness), typeof(ClassMarkRadio));

        //文案水平的对齐方式
        public static readonly DependencyProperty ContenHorizontalAlignmentProperty = DependencyProperty.Register("ContenHorizontalAlignment", typeof(HorizontalAlignment), typeof(ClassMarkRadio));

        /// <summary>
        /// Runs once for the type, before any instance is created.
        /// </summary>
        static ClassMarkRadio()
        {
            // Without this override the control would use the RadioButton style; with it, WPF
            // looks up a style keyed by ClassMarkRadio, and if none is found the control has no
            // template and draws nothing.
            RadioButton.DefaultStyleKeyProperty.OverrideMetadata(typeof(ClassMarkRadio), new FrameworkPropertyMetadata(typeof(ClassMarkRadio)));
        }

        /// <summary>
        /// Defaults to a zero Thickness, so a bound border has no visible width until set.
        /// </summary>
        public Thickness BorderTick
        {
            set { this.SetValue(ClassMarkRadio.BorderTickProperty, value); }
            get { return (Thickness)this.GetValue(ClassMarkRadio.BorderTickProperty); }
        }

        /// <summary>
        /// Defaults to a CornerRadius of zero on every corner, giving square corners.
        /// </summary>
        public CornerRadius BorderRadius
        {
            set { this.SetValue(ClassMarkRadio.BorderRadiusProperty, value); }
            get { return (CornerRadius)this.GetValue(ClassMarkRadio.BorderRadiusProperty); }
        }

        /// <summary>
        /// Defaults to null; the property is typed as SolidColorBrush, so passing a gradient brush
        /// makes SetValue throw an ArgumentException.
        /// </summary>
        public SolidColorBrush BorderForeground
        {
            set { this.SetValue(ClassMarkRadio.BorderForegroundProperty, value); }
            get { return (SolidColorBrush)this.GetValue(ClassMarkRadio.BorderForegroundProperty); }
        }

        /// <summary>
        /// Null by default, like every brush property in this class.
        /// </summary>
        public SolidColorBrush BorderCheckForeground
        {
            set { this.SetValue(ClassMarkRadio.BorderCheckForegroundProperty, value); }
            get { return (SolidColorBrush)this.GetValue(ClassMarkRadio.BorderCheckForegroundProperty); }
        }

        /// <summary>
        /// Null by default; a Background bound to a null brush paints no fill and is not
        /// hit-testable.
        /// </summary>
        public SolidColorBrush BorderHoverBackground
        {
            set { this.SetValue(ClassMarkRadio.BorderHoverBackgroundProperty, value); }
            get { return (SolidColorBrush)this.GetValue(ClassMarkRadio.BorderHoverBackgroundProperty); }
        }

        /// <summary>
        /// Null unless set; the class itself never swaps backgrounds by state, so any switch
        /// happens in a style.
        /// </summary>
        public SolidColorBrush BorderCheckBackground
        {
            set { this.SetValue(ClassMarkRadio.BorderCheckBackgroundProperty, value); }
            get { return (SolidColorBrush)this.GetValue(ClassMarkRadio.BorderCheckBackgroundProperty); }
        }

        /// <summary>
        /// Null unless set; it shows while IsEnabled is false only if a style applies it.
        /// </summary>
        public SolidColorBrush BorderDisableBackground
        {
            set { this.SetValue(ClassMarkRadio.BorderDisableBackgroundProperty, value); }
            get { return (SolidColorBrush)this.GetValue(ClassMarkRadio.BorderDisableBackgroundProperty); }
        }

        /// <summary>
        /// Null unless set; no code here tracks the pressed state, which RadioButton exposes as
        /// IsPressed.
        /// </summary>
        public SolidColorBrush BorderClickBackground
        {
            set { this.SetValue(ClassMarkRadio.BorderClickBackgroundProperty, value); }
            get { return (SolidColorBrush)this.GetValue(ClassMarkRadio.BorderClickBackgroundProperty); }
        }

        /// <summary>
        /// Defaults to TextAlignment.Left, the enum's zero value, since no metadata is registered.
        /// </summary>
        public TextAlignment TextHoriAlignment
        {
            set { this.SetValue(ClassMarkRadio.TextHoriAlignmentProperty, value); }
            get { return (TextAlignment)this.GetValue(ClassMarkRadio.TextHoriAlignmentProperty); }
        }

        /// <summary>
        /// Null by default, as a reference-type property registered without metadata.
        /// </summary>
        public SolidColorBrush HoverForeground
        {
            set { this.SetValue(ClassMarkRadio.HoverForegroundProperty, value); }
            get { return (SolidColorBrush)this.GetValue(ClassMarkRadio.HoverForegroundProperty); }
        }

        /// <summary>
        /// Null by default; separate from BorderCheckForeground, which is for the border rather
        /// than the text.
        /// </summary>
        public SolidColorBrush CheckForeground
        {
            set { this.SetValue(ClassMarkRadio.CheckForegroundProperty, value); }
            get { return (SolidColorBrush)this.GetValue(ClassMarkRadio.CheckForegroundProperty); }
        }

        /// <summary>
        /// Null by default; it pairs with IsEnabled only through a style, not through code here.
        /// </summary>
        public SolidColorBrush DisableForeground
        {
            set { this.SetValue(ClassMarkRadio.DisableForegroundProperty, value); }
            get { return (SolidColorBrush)this.GetValue(ClassMarkRadio.DisableForegroundProperty); }
        }

        /// <summary>
        /// Null by default; the text counterpart of BorderClickBackground.
        /// </summary>
        public SolidColorBrush ClickForeground
        {
            set { this.SetValue(ClassMarkRadio.ClickForegroundProperty, value); }
            get { return (SolidColorBrush)this.GetValue(ClassMarkRadio.ClickForegroundProperty); }
        }

        /// <summary>
        /// Null by default; separate from the inherited Background and BorderBrush, which this
        /// class leaves untouched.
        /// </summary>
        public SolidColorBrush BorderBackground
        {
            set { this.SetValue(ClassMarkRadio.BorderBackgroundProperty, value); }
            get { return (SolidColorBrush)this.GetValue(ClassMarkRadio.BorderBackgroundProperty); }
        }

        /// <summary>
        /// Defaults to a zero Thickness on all four sides.
        /// </summary>
        public Thickness TextMargin
        {
            set { this.SetValue(ClassMarkRadio.TextMarginProperty, value); }
            get { return (Thickness)this.GetValue(ClassMarkRadio.TextMarginProperty); }
        }

        /// <summary>
        /// Null by default; the class draws no arrow itself.
        /// </summary>
        public SolidColorBrush ArrowBackground
        {
            set { this.SetValue(ClassMarkRadio.ArrowBackgroundProperty, value); }
            get { return (SolidColorBrush)this.GetValue(ClassMarkRadio.ArrowBackgroundProperty); }
        }

        /// <summary>
        /// Defaults to Visibility.Visible, the enum's zero value, so the icon shows unless a style
        /// or setter hides it.
        /// </summary>
        public Visibility IconVisibility
        {
            set { this.SetValue(ClassMarkRadio.IconVisibilityProperty, value); }
            get { return (Visibility)this.GetValue(ClassMarkRadio.IconVisibilityProperty); }
        }

        /// <summary>
        /// Null by default, so there is no icon image until one is assigned.
        /// </summary>
        public ImageSource Icon
        {
            set { this.SetValue(ClassMarkRadio.IconProperty, value); }
            get { return (ImageSource)this.GetValue(ClassMarkRadio.IconProperty); }
        }

        /// <summary>
        /// Null by default; switching between Icon, HoverIcon and PushIcon is left to the style.
        /// </summary>
        public ImageSource HoverIcon
        {
            set { this.SetValue(ClassMarkRadio.HoverIconProperty, value); }
            get { return (ImageSource)this.GetValue(ClassMarkRadio.HoverIconProperty); }
        }

        /// <summary>
        /// Null by default, like the other two image properties.
        /// </summary>
        public ImageSource PushIcon
        {
            set { this.SetValue(ClassMarkRadio.PushIconProperty, value); }
            get { return (ImageSource)this.GetValue(ClassMarkRadio.PushIconProperty); }
        }

        /// <summary>
        /// Defaults to a zero Thickness.
        /// </summary>
        public Thickness IconMargin
        {
            set { this.SetValue(ClassMarkRadio.IconMarginProperty, value); }
            get { return (Thickness)this.GetValue(ClassMarkRadio.IconMarginProperty); }
        }

        /// <summary>
        /// Defaults to 0.0; if a template binds an image Width to it, an unset value makes the icon
        /// zero wide.
        /// </summary>
        public double IconWidth
        {
            set { this.SetValue(ClassMarkRadio.IconWidthProperty, value); }
            get { return (double)this.GetValue(ClassMarkRadio.IconWidthProperty); }
        }

        /// <summary>
        /// Defaults to 0.0, with the same effect on height as IconWidth has on width.
        /// </summary>
        public double IconHeight
        {
            set { this.SetValue(ClassMarkRadio.IconHeightProperty, value); }
            get { return (double)this.GetValue(ClassMarkRadio.IconHeightProperty); }
        }

        /// <summary>
        /// Defaults to a zero Thickness, separate from TextMargin.
        /// </summary>
        public Thickness ContentMargin
        {
            set { this.SetValue(ClassMarkRadio.ContentMarginProperty, value); }
            get { return (Thickness)this.GetValue(ClassMarkRadio.ContentMarginProperty); }
        }

        /// <summary>
        /// Defaults to HorizontalAlignment.Left, the enum's zero value; XAML must use the name
        /// exactly as registered, ContenHorizontalAlignment.
        /// </summary>
        public HorizontalAlignment ContenHorizontalAlignment
        {
            set { this.SetValue(ClassMarkRadio.ContenHorizontalAlignmentProperty, value); }
            get { return (HorizontalAlignment)this.GetValue(ClassMarkRadio.ContenHorizontalAlignmentProperty); }
        }

    }
}
