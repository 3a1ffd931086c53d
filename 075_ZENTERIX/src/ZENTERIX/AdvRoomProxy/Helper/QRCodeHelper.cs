/*
 * Turns a text or URL into a QR code image for WPF. QRCoder draws the code as a System.Drawing
 * bitmap, which is encoded to PNG in memory and decoded into a frozen BitmapImage scaled to the
 * requested square size. Empty input or any failure logs where needed and returns null.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using QRCoder;
using Color = System.Drawing.Color;
using LogHelper=Zenterix.AdvRoomProxy.LogHelper;

namespace Zenterix.AdvRoomProxy.Helper
{
    public class QrCodeHelper
    {
        // 生成广告二维码，默认140w
        public static System.Windows.Media.Imaging.BitmapImage GetAdvQrCode(string url, int pixel = 140, bool whiteEdge = true)
        {
            System.Windows.Media.Imaging.BitmapImage qrCodeImage = null;
            // A null or empty url returns null without calling the generator. The pixel default of
            // 140 gives a 140 by 140 image.
            if (!string.IsNullOrEmpty(url))
            {
                qrCodeImage = GetBitmapCode(url, pixel, whiteEdge);
            }
            return qrCodeImage;
        }

        /// <summary>
        /// Builds the code at error correction level Q, draws it at 10 pixels per module with an
        /// optional centre icon loaded from iconPath, then passes the bitmap on to be resized to
        /// pixel.
        /// </summary>
        public static System.Windows.Media.Imaging.BitmapImage GetBitmapCode(string msg, int pixel,
            bool whiteEdge = true, string iconPath = "",
            int iconSize = 0, int iconBorder = 0)
        {
            try
            {
                if (string.IsNullOrEmpty(msg))
                {
                    return null;
                }
                QRCodeGenerator qrGenerator = new QRCodeGenerator();
                QRCodeData qrCode = qrGenerator.CreateQrCode(msg, QRCodeGenerator.ECCLevel.Q, false);
                QRCoder.QRCode qRCode = new QRCoder.QRCode(qrCode);
                Bitmap icon = null;
                if (!string.IsNullOrEmpty(iconPath))
                {
                    icon = new Bitmap(iconPath);
                }
                // With no icon and zero icon size and border, only the black-on-white modules are
                // drawn; whiteEdge controls the quiet-zone margin.
                var bitmap = qRCode.GetGraphic(10, Color.Black, Color.White, icon, //二维码的中心icon
                    iconSize, //icon的大小
                    iconBorder, //icon的边框
                    whiteEdge);

                return BitmapToBitmapImage(bitmap, pixel);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// pixel sets both the decode width and the decode height, so a request for 140 gives 140
        /// by 140 whatever size was drawn.
        /// </summary>
        private static System.Windows.Media.Imaging.BitmapImage BitmapToBitmapImage(Bitmap bitmap, int pixel)
        {
            try
            {
                using (var ms = new MemoryStream())
                {
                    bitmap.Save(ms, ImageFormat.Png);
                    // Save leaves the stream at its end, so it is rewound here; otherwise the
                    // decoder would read nothing.
                    ms.Position = 0;

                    var bitmapImage = new System.Windows.Media.Imaging.BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.DecodePixelWidth = pixel;
                    bitmapImage.DecodePixelHeight = pixel;
                    // OnLoad decodes the whole stream during EndInit, which lets the using block
                    // dispose the stream before the image is used.
                    bitmapImage.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                    bitmapImage.StreamSource = ms;
                    bitmapImage.EndInit();
                    // Freezing makes the image read-only, so it can be used from threads other
                    // than the one that created it.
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
    }
}
