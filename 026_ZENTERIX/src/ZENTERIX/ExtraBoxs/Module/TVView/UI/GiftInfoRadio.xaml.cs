/*
 * A RadioButton subclass for picking one gift within a group. It adds dependency properties for a
 * gift icon, three TV images, a count, and BarrageText with its colour, all for the default
 * style's template to bind to. Checking and grouping are ordinary RadioButton behaviour.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.ExtraBoxs.Module.TVView.UI
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    /// <summary>
    /// 只在单选组中选择赠送的礼物的项
    /// </summary>
    public class GiftInfoRadio : RadioButton
    {
        public GiftInfoRadio()
        {

        }

        //礼物图片 
        public static readonly DependencyProperty GiftIconProperty  = DependencyProperty.Register("GiftIcon", typeof(ImageSource), typeof(GiftInfoRadio));
        /// <summary>
        /// Registered without metadata, so it defaults to null. Typed as ImageSource, it accepts
        /// any kind of image source, unlike the three TV properties below.
        /// </summary>
        public ImageSource GiftIcon
        {
            get
            {
                // Bindings, styles and XAML call GetValue and SetValue directly rather than this
                // wrapper, so logic added to get or set would be skipped for them.
                return (ImageSource)GetValue(GiftIconProperty);
            }
            set
            {
                SetValue(GiftIconProperty, value);

            }
        }

        //可选的电视头 
        public static readonly DependencyProperty TVHeadProperty = DependencyProperty.Register("TVHead", typeof(BitmapImage), typeof(GiftInfoRadio));
        /// <summary>
        /// Typed as BitmapImage, so SetValue rejects any other ImageSource, such as a DrawingImage,
        /// with an ArgumentException.
        /// </summary>
        public BitmapImage TVHead
        {
            get
            {
                return (BitmapImage)GetValue(TVHeadProperty);
            }
            set
            {
                SetValue(TVHeadProperty, value);

            }
        }

        //可选的电视中间
        public static readonly DependencyProperty TVMiddleProperty = DependencyProperty.Register("TVMiddle", typeof(BitmapImage), typeof(GiftInfoRadio));
        /// <summary>
        /// Same type rule as TVHead, and null until set.
        /// </summary>
        public BitmapImage TVMiddle
        {
            get
            {
                return (BitmapImage)GetValue(TVMiddleProperty);
            }
            set
            {
                SetValue(TVMiddleProperty, value);

            }
        }

        //可选的电视尾巴
        public static readonly DependencyProperty TVTailProperty = DependencyProperty.Register("TVTail", typeof(BitmapImage), typeof(GiftInfoRadio));
        /// <summary>
        /// Same type rule again. TVHead, TVMiddle and TVTail are three independent images, and none
        /// is derived from another.
        /// </summary>
        public BitmapImage TVTail
        {
            get
            {
                return (BitmapImage)GetValue(TVTailProperty);
            }
            set
            {
                SetValue(TVTailProperty, value);

            }
        }

        //礼物数量
        public static readonly DependencyProperty GiftNumProperty = DependencyProperty.Register("GiftNum", typeof(string), typeof(GiftInfoRadio));
        /// <summary>
        /// Stored as a string, so the control does no arithmetic or range check. Any text, null
        /// included, is kept as given.
        /// </summary>
        public string GiftNum
        {
            get
            {
                return (string)GetValue(GiftNumProperty);
            }
            set
            {
                SetValue(GiftNumProperty, value);

            }
        }

        //弹幕文字
        public static readonly DependencyProperty BarrageTextProperty = DependencyProperty.Register("BarrageText", typeof(string), typeof(GiftInfoRadio));
        /// <summary>
        /// A plain string with no length limit or check, null by default.
        /// </summary>
        public string BarrageText
        {
            get
            {
                return (string)GetValue(BarrageTextProperty);
            }
            set
            {
                SetValue(BarrageTextProperty, value);

            }
        }

        //弹幕文字颜色
        public static readonly DependencyProperty BarrageTextColorProperty = DependencyProperty.Register("BarrageTextColor", typeof(SolidColorBrush), typeof(GiftInfoRadio));
        /// <summary>
        /// Only a SolidColorBrush is accepted, so setting a gradient brush here throws an
        /// ArgumentException.
        /// </summary>
        public SolidColorBrush BarrageTextColor
        {
            get
            {
                return (SolidColorBrush)GetValue(BarrageTextColorProperty);
            }
            set
            {
                SetValue(BarrageTextColorProperty, value);
            }
        }
      
        /// <summary>
        /// 声明依赖属性和验证方式
        /// </summary>
        static GiftInfoRadio()
        {
            // The control's look now comes wholly from the style keyed by GiftInfoRadio in the
            // theme dictionary, and RadioButton's own style is no longer applied. Without such a
            // style, the control has no template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GiftInfoRadio), new FrameworkPropertyMetadata(typeof(GiftInfoRadio)));
        }
    }
}
