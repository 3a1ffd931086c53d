/*
 * Static helpers for the watch page that format values for display and build images.
 * CoverterTimeString and GetNumberShowString turn a Unix-seconds timestamp and a count into short
 * Chinese display strings. GetBitmapCode builds a QR code with QRCoder. If an icon is given,
 * GetQrCodeIconBitMap converts it from WPF to GDI+ for the centre of the code. BitmapToBitmapImage
 * then turns the result back into a frozen WPF image. GetUrlMd5 builds a size-qualified key that a
 * caller can pass, with the URL, to GetFileCacheImageOrDownLoad, which tries the file cache, then
 * downloads, and reports the result through a callback.
 */
using System;
using System.Windows;
using System.Collections.Concurrent;
using Wup.Jce;
using ZENTERIX;
using System.Windows.Media;
using VelreNex.WelriVo;
using System.Text.Json;
using System.Security.Cryptography;
using System.Windows.Media.Imaging;
using System.IO;
using System.Web;
using System.Windows.Controls;
using BelvaTra.UI;
using System.Windows.Interop;
using Zenterix.WatchPageEx.Advertise;
using Zenterix.WatchPageEx.Left;
using BelvaTra.MsgBus;
using BelvaTra.Tools;
using VelreNex;
using VelreNex.SolvoVo;
using BelvaTra.Net;
using QRCoder;
using System.Drawing;

namespace Zenterix.WatchPageEx.ViewModel
{
    //直播时间的转换
    internal class WatchUnityHelper
    {
        /// <summary>
        /// Reads time as seconds since the Unix epoch in UTC and converts it to local time; zero or
        /// negative input gives "0:00". A time on today's, yesterday's or the day before's local
        /// date gets that day's label plus H:mm; an older one gets the whole number of elapsed
        /// days, e.g. 3.6 days ago gives "3天前 14:05". A time in the future reaches the last branch
        /// and also gives "0:00".
        /// </summary>
        public static string CoverterTimeString(long time)
        {
            if (time <= 0)
            {
                return "0:00";
            }

            DateTime dtBase = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            var dt = TimeZoneInfo.ConvertTime(dtBase.AddSeconds(time), TimeZoneInfo.Local);
            int hour = dt.Hour;
            int minute = dt.Minute;
            TimeSpan ts = DateTime.Now - dt;

            if (dt.Date == DateTime.Now.Date)
                return $"今天 {hour}:{minute:D2}";
            else if (dt.Date == DateTime.Now.AddDays(-1).Date)
                return $"昨天 {hour}:{minute:D2}";
            else if (dt.Date == DateTime.Now.AddDays(-2).Date)
                return $"前天 {hour}:{minute:D2}";
            else if (ts.TotalDays > 1)
                return $"{(int)Math.Floor(ts.TotalDays)}天前 {hour}:{minute:D2}";
            else
                return "0:00";
        }

        /// <summary>
        /// Above 99,999,999 the count is divided by 10^8 with the 亿 suffix, and above 9,999 by 10^4
        /// with 万, keeping one truncated decimal. For example, 123456 gives 12 and 3456/1000=3, so
        /// "12.3万", and 19999 gives "1.9万", not "2.0万". Smaller and negative values come back as
        /// plain digits.
        /// </summary>
        public static string GetNumberShowString(long num)
        {
            string sRet = "";
            try
            {
                if (num > 99999999)
                {
                    long iYi = num / 100000000;
                    long iBaiwan = (num % 100000000) / 10000000;
                    sRet = string.Format("{0}.{1}亿", iYi, iBaiwan);
                }
                else if (num > 9999)
                {
                    long iWan = num / 10000;
                    long iQianwan = (num % 10000) / 1000;
                    sRet = string.Format("{0}.{1}万", iWan, iQianwan);
                }
                else
                {
                    sRet = num.ToString();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return sRet;
        }

        public static BitmapImage GetBitmapCode(string url, int pixel, bool whiteEdge = true, BitmapImage icon = null, int iconSize = 0, int iconBorder = 0)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(url))
                {
                    return null;
                }

                QRCodeGenerator qrGenerator = new QRCodeGenerator();//生成一个二维码
                QRCodeData qrCodeData = qrGenerator.CreateQrCode(url, QRCodeGenerator.ECCLevel.Q); //把文字转为二维码
                QRCode qrCode = new QRCode(qrCodeData);

                Bitmap iconBitmap = null;
                if (icon != null)
                {
                    iconBitmap = GetQrCodeIconBitMap(icon);
                }

                // Each module is drawn 10 pixels wide in black on white, and iconSize and
                // iconBorder go to QRCoder for the centre icon. whiteEdge turns the quiet zone on
                // or off. Error-correction level Q lets the code still scan with the icon covering
                // part of it.
                return BitmapToBitmapImage(qrCode.GetGraphic(10, System.Drawing.Color.Black, System.Drawing.Color.White, iconBitmap, iconSize, iconBorder, whiteEdge, System.Drawing.Color.Transparent), pixel);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return null;
        }

        /// <summary>
        /// Encodes the WPF image as BMP into memory and decodes that stream with GDI+; returns null
        /// if any step throws.
        /// </summary>
        private static Bitmap GetQrCodeIconBitMap(BitmapImage icon)
        {
            Bitmap bmp = null;
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    BmpBitmapEncoder encoder = new BmpBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(icon));
                    encoder.Save(ms);
                    using (Bitmap decoded = new Bitmap(ms))
                    {
                        // Copying into a new Bitmap detaches the result from the stream, which
                        // GDI+ otherwise needs kept open for the bitmap's lifetime and which is
                        // disposed just after.
                        bmp = new Bitmap(decoded);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return bmp;
        }


        private static BitmapImage BitmapToBitmapImage(System.Drawing.Bitmap bitmap, int pixel)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    ms.Position = 0;

                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    // Setting both decode sizes gives a pixel×pixel image, which keeps the square
                    // QR code's shape.
                    bitmapImage.DecodePixelWidth = pixel;
                    bitmapImage.DecodePixelHeight = pixel;
                    // OnLoad reads the whole stream during EndInit, so the image stays valid after
                    // the stream is disposed. Freeze then lets threads other than the creating one
                    // use it.
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.StreamSource = ms;
                    bitmapImage.EndInit();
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
        /// Produces width-height-hash; for example, 200, 100 and hash H give "200-100-H", so one
        /// URL cached at two sizes gets two keys.
        /// </summary>
        public static string GetUrlMd5(string sUrl, int width, int height)
        {
            string sFileMd5 = StringTools.NewGetStringMD5(sUrl);
            sFileMd5 = string.Format("{0}-{1}-{2}", width, height, sFileMd5);
            return sFileMd5;
        }

        /// <summary>
        /// Callers can't await this async void method, so the image arrives only through act,
        /// tagged with sMd5 so it can be matched to its request. A blank URL returns before act is
        /// called. A cache miss falls back to a download that is saved to file. An exception is
        /// logged, and act receives null.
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

                //优先找文件
                bmp = ImageFunc.GetCacheImageFromFile(sUrl, width, height);
                if (bmp == null)
                {
                    bmp = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo()
                    {
                        Url = sUrl,
                        BusinessName = "watchPage",
                        SaveFile = true,
                        ImageWidth = width,
                        ImageHeight = height
                    });
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            act?.Invoke(sMd5, bmp);
        }
    }
}
