using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace DaldeVio.TitleBar.Setting.Ui
{
    public class ImageTextRadio : RadioButton
    {
        //未选中时的Icon
        public static readonly DependencyProperty UnSelectedIconProperty = DependencyProperty.Register(
          "UnSelectedIcon", typeof(BitmapImage), typeof(ImageTextRadio));

        //未选中时的Icon（鼠标悬停时）
        public static readonly DependencyProperty UnSelectedIconHoverProperty = DependencyProperty.Register(
          "UnSelectedIconHover", typeof(BitmapImage), typeof(ImageTextRadio));

        //选中时的Icon
        public static readonly DependencyProperty SelectedIconProperty = DependencyProperty.Register(
          "SelectedIcon", typeof(BitmapImage), typeof(ImageTextRadio));

        //选中时的Icon（鼠标悬停时）
        public static readonly DependencyProperty SelectedIconHoverProperty = DependencyProperty.Register(
          "SelectedIconHover", typeof(BitmapImage), typeof(ImageTextRadio));

        /// <summary>
        /// No metadata is given, so IconWidth and IconHeight start at 0 until set. The image icons
        /// start as null.
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty = DependencyProperty.Register(
        "IconWidth", typeof(double), typeof(ImageTextRadio));

        public static readonly DependencyProperty IconHeightProperty = DependencyProperty.Register(
"IconHeight", typeof(double), typeof(ImageTextRadio));

        /// <summary>
        /// Points the default style key at this type, so the template defined for ImageTextRadio
        /// replaces the plain RadioButton look.
        /// </summary>
        static ImageTextRadio() { //默认样式
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageTextRadio), new FrameworkPropertyMetadata(typeof(ImageTextRadio)));
        }
        /// <summary>
        /// Bindings and styles bypass these wrappers and set the dependency properties directly, so
        /// logic added here would not run for them.
        /// </summary>
        public BitmapImage UnSelectedIcon
        {
            get => (BitmapImage)GetValue(UnSelectedIconProperty);
            set => SetValue(UnSelectedIconProperty, value);
        }

        public BitmapImage UnSelectedIconHover
        {
            get => (BitmapImage)GetValue(UnSelectedIconHoverProperty);
            set => SetValue(UnSelectedIconHoverProperty, value);
        }

        public BitmapImage SelectedIcon
        {
            get => (BitmapImage)GetValue(SelectedIconProperty);
            set => SetValue(SelectedIconProperty, value);
        }

        public BitmapImage SelectedIconHover
        {
            get => (BitmapImage)GetValue(SelectedIconHoverProperty);
            set => SetValue(SelectedIconHoverProperty, value);
        }

        public double IconWidth
        {
            get => (double)GetValue(IconWidthProperty);
            set => SetValue(IconWidthProperty, value);
        }

        public double IconHeight
        {
            get => (double)GetValue(IconHeightProperty);
            set => SetValue(IconHeightProperty, value);
        } 
    }
}
