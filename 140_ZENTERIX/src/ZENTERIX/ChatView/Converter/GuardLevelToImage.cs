/*
 * Builds and caches a small WPF image for a guard level, made of a "v" background followed by one
 * digit picture per decimal digit. The constructor loads the ten digit images and the "v" image
 * once, and Convert then serves each level from a per-level cache or draws it. To draw, Convert
 * splits the level into digits and CreateNumberBitmap lays them out left to right on a frozen
 * bitmap. ConvertBack always returns null, so the binding only works one way.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BelvaTra.UI;

namespace Zenterix.ChatView.Converter
{
    public class GuardLevelToImage : IValueConverter
    {
        /// <summary>
        /// 图片宽
        /// </summary>
        private const int iNumberWidth = 6;

        /// <summary>
        /// 图片高
        /// </summary>
        private const int iNumberHeight = 8;

        /// <summary>
        /// 数字图把所有图片保存下来，防止频繁调用GetImageCacheFromApplication方法
        /// </summary>
        private readonly Dictionary<int, BitmapImage> _dictNumberBmpList = new Dictionary<int, BitmapImage>();

        /// <summary>
        /// V字图，背景图
        /// </summary>
        private readonly BitmapImage _vBmp;

        /// <summary>
        /// 缓存等级对应的背景图片
        /// </summary>
        private readonly Dictionary<int, RenderTargetBitmap> _guardLevelMap = new Dictionary<int, RenderTargetBitmap>();

        /// <summary>
        /// Lazy builds one shared instance through the public parameterless constructor on the
        /// first read of Instance, but other code can still create its own instances.
        /// </summary>
        private static readonly Lazy<GuardLevelToImage> LazyInstance = new Lazy<GuardLevelToImage>();

        public static GuardLevelToImage Instance
        {
            get { return LazyInstance.Value; }
        }

        /// <summary>
        /// 构造函数，把每次需要调用的图片先加载下来
        /// </summary>
        public GuardLevelToImage()
        {
            // The "v" image loads only after all ten digits, so a non-null _vBmp means every digit
            // key 0 to 9 is present. A failure is logged and leaves _vBmp null, which makes
            // Convert return null.
            try
            {
                //数字图
                for (var i = 0; i < 10; i++)
                {
                    _dictNumberBmpList.Add(i, ImageFunc.GetImageCacheFromApplication(
                        $"pack://application:,,,/Zenterix.ChatView;Component/Resources/Guard/{i}.png"));
                }

                //V字图
                _vBmp =
                    ImageFunc.GetImageCacheFromApplication(
                        "pack://application:,,,/Zenterix.ChatView;Component/Resources/Guard/v.png");
            }
            catch (Exception err)
            {
                LogHelper.LogError(err.Message, 2);
            }
        }

        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return null;
                }

                //判断守护等级是否为0
                int.TryParse(value.ToString(), out var iGuardLevel);
                if (iGuardLevel == 0)
                {
                    return null;
                }

                //监控缓存，是否已经存在
                lock (_guardLevelMap)
                {
                    if (_guardLevelMap.ContainsKey(iGuardLevel))
                    {
                        return _guardLevelMap[iGuardLevel];
                    }
                }

                //判断如果为空，返回没有图片
                if (_dictNumberBmpList.Count == 0 || _vBmp == null)
                {
                    return null;
                }

                //把等级的每个位拆出来，放在集合里面
                var lstGuardLevel = new List<BitmapImage>();
                // Digits are collected least significant first: 123 adds 3, then 2, then 1. A
                // negative level skips the loop, leaves the list empty and gets null back.
                for (var i = iGuardLevel; i > 0; i /= 10)
                {
                    lstGuardLevel.Add(_dictNumberBmpList[i % 10]);
                }

                //创建守护等级图
                var vRtb = CreateNumberBitmap(lstGuardLevel);

                //存在缓存
                lock (_guardLevelMap)
                {
                    // A null result is never cached, so a failed level is built again on the next
                    // call.
                    if (!_guardLevelMap.ContainsKey(iGuardLevel) && vRtb != null)
                    {
                        _guardLevelMap.Add(iGuardLevel, vRtb);
                    }
                }

                return vRtb;
            }
            catch (Exception err)
            {
                LogHelper.LogError(err.Message, 2);
            }

            return null;
        }

        /// <summary>
        /// 创建等级图
        /// </summary>
        /// <param name="vNumBmpList"></param>
        private RenderTargetBitmap CreateNumberBitmap(List<BitmapImage> vNumBmpList)
        {
            try
            {
                if (vNumBmpList.Count == 0)
                {
                    return null;
                }

                var drawingVisual = new DrawingVisual();
                using (var dc = drawingVisual.RenderOpen())
                {
                    var rect = new Rect(0, 0, _vBmp.PixelWidth, _vBmp.PixelHeight);
                    dc.DrawImage(_vBmp, rect);

                    var iWidth = _vBmp.PixelWidth;
                    // Walking the list backwards draws the most significant digit first, right
                    // after the "v" image, so 123 reads "v123".
                    for (var i = vNumBmpList.Count - 1; i >= 0; i--)
                    {
                        // Each digit is drawn into a fixed 6 by 8 box, while the x position moves
                        // on by that digit's actual pixel width.
                        rect = new Rect(iWidth, 0, iNumberWidth, iNumberHeight);
                        if (vNumBmpList[i] != null)
                        {
                            dc.DrawImage(vNumBmpList[i], rect);
                            iWidth += vNumBmpList[i].PixelWidth;
                        }
                    }
                }

                //创建图片，按照等级的位数来创建
                var width = _vBmp.PixelWidth + iNumberWidth * vNumBmpList.Count;
                const int height = iNumberHeight;
                var bmp = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
                bmp.Render(drawingVisual);
                // Freezing makes the cached bitmap read-only, so the same instance can be handed
                // to many bindings and used across threads.
                bmp.Freeze();
                return bmp;
            }
            catch (Exception err)
            {
                LogHelper.LogError(err.Message, 2);
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
