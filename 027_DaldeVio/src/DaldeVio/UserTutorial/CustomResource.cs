using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;

namespace DaldeVio.UserTutorial
{
    /// <summary>
    /// 动态资源。
    /// </summary>
    public class CustomResource
    {
        /// <summary>
        /// The current instance.
        /// </summary>
        public static CustomResource Instance;

        /// <summary>
        /// The selected scale. 1.0 means the normal scale.
        /// </summary>
        private readonly double _scale;

        /// <summary>
        /// Image scale.
        /// </summary>
        private const double DecodeImageScale = 1.0;

        /// <summary>
        /// Width of 100% scale.
        /// </summary>
        private const double DefaultWindowWidth = 1160;

        /// <summary>
        /// Height of 100% scale.
        /// </summary>
        private const double DefaultWindowHeight = 726;

        /// <summary>
        /// A 'selected'-scale instance.
        /// </summary>
        public CustomResource(double scale)
        {
            // The scale multiplies every layout rectangle except the fixed pixel sizes of the
            // center panel and the four step panels; 1.0 keeps the 1160x726 design layout.
            _scale = scale;
        }

        /// <summary>
        /// Return scaled width.
        /// </summary>
        public double WindowWidth
        {
            // At scale 1.5 this gives 1160 * 1.5 = 1740.
            get { return DefaultWindowWidth * _scale; }
        }

        /// <summary>
        /// Return scaled height.
        /// </summary>
        public double WindowHeight
        {
            get { return DefaultWindowHeight * _scale; }
        }

        /// <summary>
        /// Returned main background bounds.
        /// </summary>
        public Rect MainBgRect
        {
            // Covers the whole window so the background image fills it exactly at any scale.
            get { return new Rect(0, 0, DefaultWindowWidth*_scale, DefaultWindowHeight*_scale); }
        }

        /// <summary>
        /// Returned the mask1 bounds.
        /// </summary>
        public Rect Mask1Rect
        {
            // Masks 1 to 8 always stay visible and, together with the four area masks, tile the
            // design area; the area mask left out of this set is the highlighted hole.
            get { return new Rect(0*_scale, 0*_scale, 12*_scale, DefaultWindowHeight*_scale); }
        }

        /// <summary>
        /// Returned the mask2 bounds.
        /// </summary>
        public Rect Mask2Rect
        {
            // Spans from the left strip at x=12 to the right edge: 12 + 1148 = 1160.
            get { return new Rect(12*_scale, 0*_scale, 1148*_scale, 52*_scale); }
        }

        /// <summary>
        /// Returned the mask3 bounds.
        /// </summary>
        public Rect Mask3Rect
        {
            // Right strip below the top band: 52 + 674 = 726, the full design height.
            get { return new Rect(1136*_scale, 52*_scale, 24*_scale, 674*_scale); }
        }

        /// <summary>
        /// Returned the mask4 bounds.
        /// </summary>
        public Rect Mask4Rect
        {
            // Gutter between the left column (12 + 160 = 172) and the content column starting at
            // 184.
            get { return new Rect(172*_scale, 52*_scale, 12*_scale, 674*_scale); }
        }

        /// <summary>
        /// Returned the mask5 bounds.
        /// </summary>
        public Rect Mask5Rect
        {
            // Gap between the followed-channels area, which ends at 52 + 436 = 488, and the game
            // center area, which starts at 500.
            get { return new Rect(12*_scale, 488*_scale, 160*_scale, 12*_scale); }
        }

        /// <summary>
        /// Returned the mask6 bounds.
        /// </summary>
        public Rect Mask6Rect
        {
            // Content area between the live class band (ends at 104) and the play-together row
            // (starts at 416).
            get { return new Rect(184*_scale, 104*_scale, 952*_scale, 312*_scale); }
        }

        /// <summary>
        /// Returned the mask7 bounds.
        /// </summary>
        public Rect Mask7Rect
        {
            get { return new Rect(184*_scale, 508*_scale, 952*_scale, 218*_scale); }
        }

        /// <summary>
        /// Returned the mask8 bounds.
        /// </summary>
        public Rect Mask8Rect
        {
            // Right part of the play-together row: 184 + 448 = 632 and 632 + 504 = 1136, the start
            // of the right strip.
            get { return new Rect(632*_scale, 416*_scale, 504*_scale, 92*_scale); }
        }

        /// <summary>
        /// Returned the my focus mask bounds.
        /// </summary>
        public Rect MyFocusMaskRect
        {
            // Left column from 52 to 488; hidden during the followed-channels step so that area
            // shows undimmed.
            get { return new Rect(12*_scale, 52*_scale, 160*_scale, 436*_scale); }
        }

        /// <summary>
        /// Returned the game center mask bounds.
        /// </summary>
        public Rect GameCenterMaskRect
        {
            // 500 + 226 = 726, so the game center mask reaches the bottom edge.
            get { return new Rect(12*_scale, 500*_scale, 160*_scale, 226*_scale); }
        }

        /// <summary>
        /// Returned the live class mask bounds.
        /// </summary>
        public Rect LiveClassMaskRect
        {
            get { return new Rect(184*_scale, 52*_scale, 952*_scale, 52*_scale); }
        }

        /// <summary>
        /// Returned the play with mask bounds.
        /// </summary>
        public Rect PlayWithMaskRect
        {
            get { return new Rect(184*_scale, 416*_scale, 448*_scale, 92*_scale); }
        }

        /// <summary>
        /// Returned center rectangle.
        /// </summary>
        public Rect CenterRect
        {
            // Centered in the scaled window with a fixed 750x400 size matching the panel in XAML.
            // At scale 1.0: left = (1160 - 750) / 2 = 205, top = (726 - 400) / 2 = 163.
            get { return new Rect((WindowWidth - 750)/2, (WindowHeight - 400)/2, 750, 400); }
        }

        /// <summary>
        /// Returned my focus rectangle.
        /// </summary>
        public Rect MyFocusRect
        {
            // Only the position scales; the size stays 211x113 to match the fixed panel image and
            // button layout.
            get { return new Rect(185*_scale, 214*_scale, 211, 113); }
        }

        /// <summary>
        /// Returned game center rectangle.
        /// </summary>
        public Rect GameCenterRect
        {
            get { return new Rect(182*_scale, 557*_scale, 211, 113); }
        }

        /// <summary>
        /// Returned live class rectangle.
        /// </summary>
        public Rect LiveClassRect
        {
            // Position scales, size stays 204x120 to match the live class panel in XAML.
            get { return new Rect(558*_scale, 115*_scale, 204, 120); }
        }

        /// <summary>
        /// Returned play with rectangle.
        /// </summary>
        public Rect PlayWithRect
        {
            get { return new Rect(306*_scale, 283*_scale, 204, 120); }
        }

        /// <summary>
        /// 获取指定大小的图片。
        /// </summary>
        public static BitmapImage GetResizeImage(string filePath, int width, int height)
        {
            // Any failure, such as a missing file or an unreadable image, yields null instead of
            // an exception, so a caller may get a null image source.
            try
            {
                var image = new BitmapImage();
                image.BeginInit();
                // OnLoad reads the whole file during EndInit, so the file is not held open after
                // loading.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = new Uri(filePath);
                // A value of zero or less leaves that dimension at the image's own pixel size;
                // passing only one dimension keeps the aspect ratio.
                if (width > 0)
                {
                    image.DecodePixelWidth = width;
                }
                if (height > 0)
                {
                    image.DecodePixelHeight = height;
                }
                image.EndInit();
                // Freezing makes the image read-only and usable across threads.
                image.Freeze();
                return image;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 获取主背景图片。
        /// </summary>
        public BitmapImage GetMainBgImage()
        {
            // Images are read from the UserTutorial folder under the application base directory,
            // not from embedded resources.
            return GetResizeImage(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserTutorial", "MainBackground.png"), 0, 0);
        }

        /// <summary>
        /// 获取中心背景图片。
        /// </summary>
        public BitmapImage GetCenterBackgroundImage()
        {
            return GetResizeImage(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserTutorial", "CenterBackground.png"), 0, 0);
        }

        /// <summary>
        /// 获取中心图片。
        /// </summary>
        public BitmapImage GetCenterPictureImage()
        {
            return GetResizeImage(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserTutorial", "CenterPicture.png"), 0, 0);
        }

        /// <summary>
        /// 获取关注、游戏中心的背景图片
        /// </summary>
        public BitmapImage GetMyFocusBackgroundImage()
        {
            return GetResizeImage(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserTutorial", "MyFocus.png"), 0, 0);
        }

        /// <summary>
        /// 获取直播课的背景图片
        /// </summary>
        public BitmapImage GetLiveClassBackgroundImage()
        {
            return GetResizeImage(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserTutorial", "LiveClass.png"), 0, 0);
        }

        /// <summary>
        /// 获取一起玩的背景图片
        /// </summary>
        public BitmapImage GetPlayWithBackgroundImage()
        {
            return GetResizeImage(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserTutorial", "PlayWith.png"), 0, 0);
        }
    }
}
