using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.JiaoYou.UI
{
    /// <summary>
    /// A user's round head image, loaded from UserImage (a url), as JiaoYouRoom's home page shows the seated user.
    /// </summary>
    public class UserIcon : Border
    {
        public static readonly DependencyProperty UserImageProperty =
            DependencyProperty.Register("UserImage", typeof(string), typeof(UserIcon), new PropertyMetadata(null, OnUserImageChanged));

        public string UserImage
        {
            get { return (string)GetValue(UserImageProperty); }
            set { SetValue(UserImageProperty, value); }
        }

        private static void OnUserImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var icon = (UserIcon)d;
            string sUrl = e.NewValue as string;
            Uri uri;
            icon.Background = !string.IsNullOrEmpty(sUrl) && Uri.TryCreate(sUrl, UriKind.Absolute, out uri)
                ? new ImageBrush(new BitmapImage(uri)) { Stretch = Stretch.UniformToFill }
                : null;
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            CornerRadius = new CornerRadius(Math.Min(ActualWidth, ActualHeight) / 2);
        }
    }
}
