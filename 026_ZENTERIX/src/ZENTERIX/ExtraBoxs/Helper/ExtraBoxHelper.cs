/*
 * Builds QR-code images and loads remote images for display. GetBitmapCode encodes a URL with
 * QRCoder and can draw a center icon, which is first turned from a WPF BitmapImage into a GDI+
 * Bitmap. The result is re-encoded as PNG into a frozen BitmapImage decoded at the requested size.
 * The two loaders try the local file cache first, then download through ImageFunc, and hand the
 * image to a callback or append it to a list. Failures are logged and give null, or add nothing to
 * the list. A static gray-filter flag and callback are also kept here.
 */
using BelvaTra.UI;
using Zenterix.ExtraBoxs.Module.AnchorRecommend.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;
using BelvaTra.Log;
using BelvaTra.Tools;
using QRCoder;

namespace Zenterix.ExtraBoxs
{
    public class ExtraBoxHelper
    {
        public static Action<bool> ActGrayFilter { get; set; }
        /// <summary>
        /// Holds the last value passed to InitGrayFilter and starts as false.
        /// </summary>
        public static bool ActGrayFilterResult = false;

        public static BitmapImage GetBitmapCode(string url, int pixel, bool whiteEdge = true, BitmapImage icon = null, int iconSize = 0, int iconBorder = 0)
        {
            try
            {
                // A null, empty or whitespace URL returns null without building a code.
                if (string.IsNullOrWhiteSpace(url))
                {
                    return null;
                }
                QRCodeGenerator qrGenerator = new QRCodeGenerator();
                // ECC level Q lets about a quarter of the codewords be recovered, which leaves
                // room for an icon drawn over the center modules.
                QRCodeData qrCodeData = qrGenerator.CreateQrCode(url, QRCodeGenerator.ECCLevel.Q, forceUtf8: false);
                QRCoder.QRCode qrCode = new QRCode(qrCodeData);
                Bitmap coreBitmap = null;
                if (icon != null)
                {
                    // A failed conversion yields null here, so no icon bitmap is passed on.
                    coreBitmap = GetQrCodeIconBitMap(icon);
                }
                // Draws 10 pixels per module, then rescales on decode; a 29-module code with a
                // 4-module quiet zone on each side gives (29+8)*10 = 370 px, then shown at pixel
                // by pixel.
                return BitmapToBitmapImage(qrCode.GetGraphic(10, System.Drawing.Color.Black, System.Drawing.Color.White, coreBitmap, iconSize, iconBorder, whiteEdge, Color.Transparent), pixel);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return null;
        }

        /// <summary>
        /// Round-trips the WPF image through a BMP encoder into a memory stream so GDI+ can read
        /// it; returns null if any step throws.
        /// </summary>
        private static Bitmap GetQrCodeIconBitMap(BitmapImage icon)
        {
            Bitmap bitMap = null;
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    BmpBitmapEncoder encoder = new BmpBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(icon));
                    encoder.Save(ms);
                    using (Bitmap decoded = new Bitmap(ms))
                    {
                        // A GDI+ Bitmap built from a stream needs that stream for its whole
                        // lifetime, so it is copied before the stream is disposed.
                        bitMap = new Bitmap(decoded);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return bitMap;
        }

        private static BitmapImage BitmapToBitmapImage(Bitmap bitmap, int pixel)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    bitmap.Save(ms, ImageFormat.Png);
                    // Save leaves the position at the end, so it is rewound for the decoder to
                    // read from the start.
                    ms.Position = 0;
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    // Setting both width and height forces a square pixel by pixel result, which
                    // suits the square QR code.
                    bitmapImage.DecodePixelWidth = pixel;
                    bitmapImage.DecodePixelHeight = pixel;
                    // OnLoad reads the whole stream during EndInit, so the stream can be disposed
                    // once this method returns.
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.StreamSource = ms;
                    bitmapImage.EndInit();
                    // Freezing makes the image read-only and usable from threads other than the
                    // one that created it.
                    bitmapImage.Freeze();
                    return bitmapImage;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return null;
            
        }

        /// <summary>
        /// Builds a cache key from the size and URL hash; for 80 by 80 it gives "80-80-" followed
        /// by the hash.
        /// </summary>
        public static string GetUrlMd5(string sUrl, int width, int height)
        {
            string str = StringTools.NewGetStringMD5(sUrl);
            str = $"{width}-{height}-{str}";
            return str;
        }
        /// <summary>
        /// As async void, callers can't await it; the result arrives through act along with sMd5
        /// unchanged, so callers can match it to the request. A blank URL returns without calling
        /// act, while a failed download or exception calls act with null.
        /// </summary>
        public static async void GetFileCacheImageOrDownLoad(string sMd5, string sUrl, int width, int height, Action<string, BitmapImage> act)
        {
            BitmapImage bmp = null;
            try
            {
                if (string.IsNullOrWhiteSpace(sUrl))
                {
                    return;
                }
                bmp = ImageFunc.GetCacheImageFromFile(sUrl, width, height);
                if (bmp == null)
                {
                    bmp = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo()
                    {
                        Url = sUrl,
                        BusinessName = "extraBox",
                        SaveFile = true,
                        ImageWidth = width,
                        ImageHeight = height
                    });
                }
            }
            catch(Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            act?.Invoke(sMd5, bmp);
        }

        /// <summary>
        /// 下载图片并添加到列表
        /// </summary>
        public static async void GetImageVec(List<BitmapImage> images, string sUrl, int width, int height)
        {
            try
            {
                var bitmap = ImageFunc.GetCacheImageFromFile(sUrl, width, height);
                // Downloads only when the file cache has no image.
                bitmap ??= await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo()
                {
                    Url = sUrl,
                    BusinessName = "extraBox",
                    SaveFile = true,
                    ImageWidth = width,
                    ImageHeight = height
                });
                // The add runs after the await, so with several calls the list order follows
                // completion order rather than call order.
                if (bitmap != null)
                {
                    images.Add(bitmap);
                }
            }
            catch (Exception e)
            {
                LogUtils.Log("ExtraBoxs.AnchorRecommend", e.Message);
            }
        }
        /// <summary>
        /// 设置灰度开关
        /// </summary>
        public static void InitGrayFilter(bool result)
        {
            ActGrayFilterResult = result;
            // The flag is stored before the callback runs, so a handler reading
            // ActGrayFilterResult sees the new value.
            ActGrayFilter?.Invoke(result);
        }
    }
}
