/*
 * Static image helpers. One builds a cache key from a URL and a size. One looks for an image in
 * the local file cache and downloads it when none is found. One renders a QR code with QRCoder.
 * The QR path runs GetBitmapCode and then BitmapToBitmapImage, which re-encodes the bitmap as PNG
 * in memory and decodes it into a frozen WPF image at the requested pixel size.
 */
using BelvaTra;
using BelvaTra.Tools;
using BelvaTra.UI;
using QRCoder;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DaldeVio.Helpers
{
    public partial class Helper
    {
        //获取url链接md5
        public static string GetUrlMd5(string sUrl, int width, int height)
        {
            // The size goes in front of the hash, so one URL at two sizes gets two keys; for
            // example, 64 by 64 gives "64-64-" followed by the hash.
            string sFileNameMd5 = StringTools.NewGetStringMD5(sUrl);
            sFileNameMd5 = $"{width}-{height}-{sFileNameMd5}";
            return sFileNameMd5;
        }

        // 优先读取本地缓存图片，没有缓存时下载
        public static async void GetFileCacheImageOrDownLoad(string sMd5, string sUrl, int width, int height, Action<string, BitmapImage> act)
        {
            BitmapImage bmp = null;
            try
            {
                if (string.IsNullOrWhiteSpace(sUrl))
                {
                    // A blank URL returns before act is reached, so the callback never fires in
                    // that case.
                    return;
                }

                // 尝试从本地AppFile中获取缓存数据
                bmp = ImageFunc.GetCacheImageFromFile(sUrl, width, height);
                // 本地缓存没有数据时，从远程服务器获取
                if (bmp is null)
                {
                    bmp = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo() { Url = sUrl, BusinessName = "DaldeVio", SaveFile = true, ImageWidth = width, ImageHeight = height });
                }
            }
            catch (Exception ex)
            {
                // After a logged failure act still runs, with a null image, because bmp is only
                // assigned when a step succeeds.
                LogHelper.LogError(ex.Message);
            }
            act?.Invoke(sMd5, bmp);
        }

        /// <summary>
        /// 获取二维码图片
        /// </summary>
        /// <param name="msg">扫描后数据</param>
        /// <param name="pixel">输入二维码宽度</param>
        /// <param name="whiteEdge">是否需要留白边</param>
        /// <param name="iconPath">icon图片</param>
        /// <param name="iconSize">icon尺寸比例（0-100）</param>
        /// <param name="iconBorder">icon边框（0-win色 1-白边框）</param>
        /// <returns></returns>
        public static BitmapImage GetBitmapCode(string msg, int pixel, bool whiteEdge = true, string iconPath = "", int iconSize = 0, int iconBorder = 0)
        {
            try
            {
                if (string.IsNullOrEmpty(msg))
                {
                    return null;
                }

                QRCodeGenerator qrGenerator = new QRCodeGenerator();
                // Error correction level Q keeps the code readable with about a quarter of it
                // covered, which leaves room for a centre icon.
                QRCodeData qrCodeData = qrGenerator.CreateQrCode(msg, QRCodeGenerator.ECCLevel.Q);
                QRCode qrcode = new QRCode(qrCodeData);
                Bitmap iconBitmap = null;
                if (!string.IsNullOrEmpty(iconPath))
                {
                    // The icon is loaded only when a path is given; a bad path throws, and the
                    // method then logs the error and returns null.
                    iconBitmap = new Bitmap(iconPath);
                }

                // Draws 10 pixels per module; the final size comes from pixel in the decode step,
                // so this value only sets the source resolution.
                var qrBmp = qrcode.GetGraphic(10, System.Drawing.Color.Black, System.Drawing.Color.White, iconBitmap, iconSize, iconBorder, whiteEdge, null);
                return BitmapToBitmapImage(qrBmp, pixel);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// BitmapToBitmapImage
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="pixel"></param>
        /// <returns></returns>
        private static BitmapImage BitmapToBitmapImage(System.Drawing.Bitmap bitmap, int pixel)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // 保存bitmap图片
                    bitmap.Save(ms, ImageFormat.Png);
                    // Rewinds the stream after Save, because otherwise decoding would start at the
                    // end of the stream.
                    ms.Position = 0;
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    // Both decode sizes are set to pixel, so the result is square; for example,
                    // pixel 200 gives a 200 by 200 image.
                    bitmapImage.DecodePixelWidth = pixel;
                    bitmapImage.DecodePixelHeight = pixel;
                    // OnLoad reads the whole stream during EndInit, which is required because the
                    // using block disposes the stream when the method returns.
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.StreamSource = ms;
                    bitmapImage.EndInit();
                    // A frozen image can be used on threads other than the one that created it.
                    bitmapImage.Freeze();
                    return bitmapImage;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return null;
        }
    }
}
