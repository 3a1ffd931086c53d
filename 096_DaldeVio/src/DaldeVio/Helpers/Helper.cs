/*
 * Image helpers: cache keys built from a URL plus decode size, a fetch that takes a sized image
 * from the file cache or downloads it, and rendering of a string as a QR code BitmapImage. The
 * fetch is async void and delivers its result through a callback together with the caller's key,
 * so callers can match results to requests. QR output is drawn with System.Drawing and turned into
 * a frozen WPF BitmapImage through an in-memory PNG.
 */
using System;
using System.IO;
using System.Windows.Media.Imaging;
using BelvaTra.Tools;
using BelvaTra.UI;
using QRCoder;

namespace DaldeVio.Helpers
{
    public class Helper
    {
        /// <summary>
        /// 获取Md5(带图片的宽高)
        /// </summary>
        /// <param name="sUrl"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static string GetUrlMd5(string sUrl, int width, int height = 0)
        {
            // Example: width 80 with the default height 0 gives "80-0-<md5>", so one URL requested
            // at two sizes gets two distinct keys.
            var md5 = StringTools.NewGetStringMD5(sUrl);
            md5 = $"{width}-{height}-{md5}";
            return md5;
        }

        /// <summary>
        /// 获取图片
        /// </summary>
        /// <param name="sMd5"></param>
        /// <param name="sUrl"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="act"></param>
        /// <summary>
        /// Width only; the height follows the image's aspect ratio.
        /// </summary>
        public static void GetFileCacheImageOrDownLoad(string sMd5, string sUrl, int width, Action<string, BitmapImage> act)
        {
            GetFileCacheImageOrDownLoad(sMd5, sUrl, width, 0, act);
        }

        /// <summary>
        /// The caller can't await this; the result arrives only through act, which gets sMd5 back
        /// unchanged with the image, or with null when cache and download both fail or throw. A
        /// blank sUrl returns before act is reached, so no callback fires in that case.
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

                var busName = "DaldeVio";
                // The file cache is tried first; only a miss leads to a download, which is asked
                // to save the file.
                bmp = ImageFunc.GetCacheImageFromFile(sUrl, width, height);
                if (bmp == null)
                {
                    var par = new ImageFunc.DownLoadImageInfo()
                    {
                        Url = sUrl,
                        BusinessName = busName,
                        SaveFile = true,
                        ImageWidth = width,
                        ImageHeight = height,
                    };
                    bmp = await ImageFunc.GetIconImageAsync(par);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            act?.Invoke(sMd5, bmp);
        }

        /// <summary>
        /// 根据字符串生成BitmapImage
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="pixel"></param>
        /// <param name="whiteEdge"></param>
        /// <param name="iconPath"></param>
        /// <param name="iconSize"></param>
        /// <param name="iconBorder"></param>
        /// <returns></returns>
        public static BitmapImage GetBitmapCode(string msg, int pixel, bool whiteEdge = true, string iconPath = "", int iconSize = 0, int iconBorder = 0)
        {
            try
            {
                if (string.IsNullOrEmpty(msg))
                {
                    return null;
                }
                var qrGen = new QRCodeGenerator();
                var qrCode = qrGen.CreateQrCode(msg, QRCodeGenerator.ECCLevel.Q);
                var qrCodeImage = new QRCode(qrCode);
                System.Drawing.Bitmap icon = null;
                if (!string.IsNullOrEmpty(iconPath))
                {
                    // A missing or unreadable icon file throws; the catch logs it and null is
                    // returned.
                    icon = new System.Drawing.Bitmap(iconPath);
                }

                // GetGraphic draws 10 pixels per module, black on white, with the optional icon;
                // pixel then rescales at decode time, so the output is pixel by pixel whatever the
                // module count.
                return BitmapToBitmapImage(qrCodeImage.GetGraphic(10, System.Drawing.Color.Black, System.Drawing.Color.White, icon, iconSize, iconBorder, whiteEdge), pixel);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return null;
        }

        private static BitmapImage BitmapToBitmapImage(System.Drawing.Bitmap bitmap, int pixel)
        {
            try
            {
                using var ms = new MemoryStream();
                bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                // Rewinding after Save is needed, otherwise the decoder starts at the end of the
                // stream and finds no data.
                ms.Position = 0;
                var bitmapimage = new BitmapImage();
                bitmapimage.BeginInit();
                bitmapimage.DecodePixelWidth = pixel;
                bitmapimage.DecodePixelHeight = pixel;
                // OnLoad makes EndInit read the whole stream, which is why the MemoryStream can be
                // disposed on return; Freeze then lets the image be used from other threads. With
                // pixel 200 the PNG decodes at 200×200.
                bitmapimage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapimage.StreamSource = ms;
                bitmapimage.EndInit();
                bitmapimage.Freeze();
                return bitmapimage;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return null;
        }
    }
}
