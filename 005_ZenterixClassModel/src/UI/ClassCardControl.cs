/*
 * A Button subclass that takes its look from a style keyed by its own type and exposes a cover
 * image, four brushes and a name as dependency properties for that style to bind. The cover
 * property's change callback puts a shared default picture in place of any value that is not a
 * BitmapImage. The static constructor points the default style key at this type and loads that
 * shared picture.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.ClassModel.UI
{
    public class ClassCardControl : Button
    {
        /// <summary>
        /// 默认类别图片
        /// </summary>
        static BitmapImage g_GameIcon { get; set; }

        /// <summary>
        /// 游戏封面
        /// </summary>
        public static readonly DependencyProperty ClassCoverProperty =
            DependencyProperty.Register("ClassCover", typeof(ImageSource), typeof(ClassCardControl), 
             new PropertyMetadata(g_GameIcon, new PropertyChangedCallback(OnCoverPropertyChanged)));
        /// <summary>
        /// This is only a CLR wrapper: WPF bindings and styles set ClassCoverProperty directly, so
        /// logic placed in this getter or setter would be bypassed.
        /// </summary>
        public ImageSource ClassCover
        {
            get => (ImageSource)GetValue(ClassCoverProperty);
            set => SetValue(ClassCoverProperty, value);
        }
        /// <summary>
        /// This callback runs after every change of ClassCover. A BitmapImage is written back as it
        /// is, which WPF treats as no change. Any other value, whether null or a non-bitmap
        /// ImageSource, is replaced by g_GameIcon.
        /// </summary>
        private static void OnCoverPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            try
            {
                var item = sender as ClassCardControl;
                if (item != null)
                {
                    var bitmap = args.NewValue as BitmapImage;
                    if (bitmap != null)
                    {
                        item.ClassCover = bitmap;
                    }
                    else
                    {
                        item.ClassCover = g_GameIcon;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 背景
        /// </summary>
        public static readonly DependencyProperty CardBackgroundProperty =
            DependencyProperty.Register("CardBackground", typeof(SolidColorBrush), typeof(ClassCardControl));
        /// <summary>
        /// The brush has no default value and no callback. The control only stores it for its
        /// style, and the same holds for the hover, shadow and foreground brushes below.
        /// </summary>
        public SolidColorBrush CardBackground
        {
            get => (SolidColorBrush)GetValue(CardBackgroundProperty);
            set => SetValue(CardBackgroundProperty, value);
        }

        /// <summary>
        /// 悬停背景
        /// </summary>
        public static readonly DependencyProperty CardHoverBackgroundProperty =
            DependencyProperty.Register("CardHoverBackground", typeof(SolidColorBrush), typeof(ClassCardControl));
        public SolidColorBrush CardHoverBackground
        {
            get => (SolidColorBrush)GetValue(CardHoverBackgroundProperty);
            set => SetValue(CardHoverBackgroundProperty, value);
        }

        /// <summary>
        /// 阴影
        /// </summary>
        public static readonly DependencyProperty CardShadowProperty =
            DependencyProperty.Register("CardShadow", typeof(SolidColorBrush), typeof(ClassCardControl));
        public SolidColorBrush CardShadow
        {
            get => (SolidColorBrush)GetValue(CardShadowProperty);
            set => SetValue(CardShadowProperty, value);
        }

        /// <summary>
        /// 前景
        /// </summary>
        public static readonly DependencyProperty ClassNameForegroundProperty =
            DependencyProperty.Register("ClassNameForeground", typeof(SolidColorBrush), typeof(ClassCardControl));
        public SolidColorBrush ClassNameForeground
        {
            get => (SolidColorBrush)GetValue(ClassNameForegroundProperty);
            set => SetValue(ClassNameForegroundProperty, value);
        }

        /// <summary>
        /// 名称
        /// </summary>
        public static readonly DependencyProperty sClassNameProperty =
            DependencyProperty.Register("sClassName", typeof(String), typeof(ClassCardControl));
        /// <summary>
        /// Like the brushes, this has no default, so it stays null until a binding or setter
        /// supplies it.
        /// </summary>
        public String sClassName
        {
            get => (String)GetValue(sClassNameProperty);
            set => SetValue(sClassNameProperty, value);
        }

        /// <summary>
        ///构造函数
        /// </summary>
        static ClassCardControl()
        {
            // Makes WPF look up this control's template in the theme style keyed by the
            // ClassCardControl type, instead of using Button's template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ClassCardControl), new FrameworkPropertyMetadata(typeof(ClassCardControl)));
            // The try keeps a missing or unreadable resource from failing type initialization;
            // g_GameIcon then stays null.
            try
            {
                g_GameIcon = new BitmapImage(new Uri("pack://application:,,,/Zenterix.ClassModel;component/Resources/default_class_image.png")); 
            }
            catch { }
        }


    }
}
