using System;
using System.Windows.Media.Imaging;

namespace Zenterix.PropModule.ViewModel
{
    /// <summary>
    /// The icon shown while a prop's own picture downloads.
    /// </summary>
    public static class PropIconAsync
    {
        private const string kDefaultIcon = "pack://application:,,,/Zenterix.PropModule;Component/Resources/NewWeekStar/command/defaultGift.png";

        /// <summary>The default icon decoded to the given size (0 keeps the other side's ratio).</summary>
        public static BitmapImage GetBitmapImage(int iWidth, int iHeight)
        {
            BitmapImage img = new BitmapImage();
            img.BeginInit();
            img.CacheOption = BitmapCacheOption.OnLoad;
            img.DecodePixelWidth = iWidth;
            img.DecodePixelHeight = iHeight;
            img.UriSource = new Uri(kDefaultIcon);
            img.EndInit();
            return img;
        }
    }
}
