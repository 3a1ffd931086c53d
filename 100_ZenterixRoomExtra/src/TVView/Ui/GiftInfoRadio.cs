/*
 * RadioButton subclass that holds what a gift option's template shows: a gift icon, three
 * background slice images, a count text, and barrage text with its brush. Each is a plain
 * dependency property registered without metadata, so it can be bound or styled but triggers
 * nothing on change. All drawing comes from the default style keyed by this type. As with any
 * RadioButton, options in one group exclude each other.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;

namespace Zenterix.RoomExtra.TVView.Ui
{
    public class GiftInfoRadio : RadioButton
    {
        /// <summary>
        /// GiftIcon takes any ImageSource, while the slice properties below accept only
        /// BitmapImage.
        /// </summary>
        public static readonly DependencyProperty GiftIconProperty = DependencyProperty.Register("GiftIcon", typeof(ImageSource), typeof(GiftInfoRadio));
        public static readonly DependencyProperty TVHeadProperty = DependencyProperty.Register("TVHead", typeof(BitmapImage), typeof(GiftInfoRadio));
        /// <summary>
        /// TVMiddle and TVTail share the BitmapImage type returned by the middle and tail slice
        /// converters, so that output can be bound straight in.
        /// </summary>
        public static readonly DependencyProperty TVMiddleProperty = DependencyProperty.Register("TVMiddle", typeof(BitmapImage), typeof(GiftInfoRadio));
        public static readonly DependencyProperty TVTailProperty = DependencyProperty.Register("TVTail", typeof(BitmapImage), typeof(GiftInfoRadio));
        /// <summary>
        /// The count is a string, so any number formatting happens before it is set.
        /// </summary>
        public static readonly DependencyProperty GiftNumProperty = DependencyProperty.Register("GiftNum", typeof(string), typeof(GiftInfoRadio));

        public static readonly DependencyProperty BarrageTextProperty = DependencyProperty.Register("BarrageText", typeof(string), typeof(GiftInfoRadio));
        /// <summary>
        /// Typed as SolidColorBrush, the type TVTypeToTextColor returns; a gradient or other Brush
        /// cannot be assigned.
        /// </summary>
        public static readonly DependencyProperty BarrageTextColorProperty = DependencyProperty.Register("BarrageTextColor", typeof(System.Windows.Media.SolidColorBrush), typeof(GiftInfoRadio));

        public ImageSource GiftIcon
        {
            get { return (ImageSource)GetValue(GiftIconProperty); }
            set { SetValue(GiftIconProperty, value); }
        }

        public BitmapImage TVHead
        {
            get { return (BitmapImage)GetValue(TVHeadProperty); }
            set { SetValue(TVHeadProperty, value); }
        }

        public BitmapImage TVMiddle
        {
            get { return (BitmapImage)GetValue(TVMiddleProperty); }
            set { SetValue(TVMiddleProperty, value); }
        }

        public BitmapImage TVTail
        {
            get { return (BitmapImage)GetValue(TVTailProperty); }
            set { SetValue(TVTailProperty, value); }
        }
        /// <summary>
        /// 礼物数量
        /// </summary>
        public string GiftNum
        {
            get { return (string)GetValue(GiftNumProperty); }
            set { SetValue(GiftNumProperty, value); }
        }

        /// <summary>
        /// 弹幕文字
        /// </summary>
        public string BarrageText
        {
            get { return (string)GetValue(BarrageTextProperty); }
            set { SetValue(BarrageTextProperty, value); }
        }
        /// <summary>
        /// 弹幕文字颜色
        /// </summary>
        public System.Windows.Media.SolidColorBrush BarrageTextColor
        {
            get { return (System.Windows.Media.SolidColorBrush)GetValue(BarrageTextColorProperty); }
            set { SetValue(BarrageTextColorProperty, value); }
        }

        static GiftInfoRadio()
        {
            //此处设置自定义控件的所依赖的Style类型，​From GiftInfoRadio.cs
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GiftInfoRadio), new FrameworkPropertyMetadata(typeof(GiftInfoRadio)));
        }
    }

}
