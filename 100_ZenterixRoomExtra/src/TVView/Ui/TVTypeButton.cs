/*
 * Button subclass that carries two icons and a visibility for a click image as dependency
 * properties, for use by the default style keyed by this type; it adds no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;

namespace Zenterix.RoomExtra.TVView.Ui
{
    public class TVTypeButton : Button
    {
        /// <summary>
        /// Both icon properties are BitmapImage, the type the TV image converters return.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(TVTypeButton));
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(TVTypeButton));

        /// <summary>
        /// 点击图片可见性
        /// </summary>
        public static readonly DependencyProperty ClickIconVisibleProperty = DependencyProperty.Register("ClickIconVisible", typeof(Visibility), typeof(TVTypeButton));

        public BitmapImage Icon
        {
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }
        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        /// <summary>
        /// Registered without a default, so the value starts as Visibility's default, Visible,
        /// until something sets it.
        /// </summary>
        public Visibility ClickIconVisible
        {
            get { return (Visibility)GetValue(ClickIconVisibleProperty); }
            set { SetValue(ClickIconVisibleProperty, value); }
        }

        /// <summary>
        /// Without this override the inherited Button style would apply, and none of these
        /// properties would be shown.
        /// </summary>
        static TVTypeButton()
        {
            //此处设置自定义控件的所依赖的Style类型，​From TVTypeButton.cs
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TVTypeButton), new FrameworkPropertyMetadata(typeof(TVTypeButton)));
        }
    }

}
