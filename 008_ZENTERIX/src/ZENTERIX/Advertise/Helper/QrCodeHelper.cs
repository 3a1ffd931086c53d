/*
 * Renders text, such as an ad URL, into a black-on-white QR code and returns it as a frozen WPF
 * BitmapImage scaled to a square of the requested size. GetAdvQrCode guards against empty input,
 * and GetBitmapCode builds the code with QRCoder. BitmapToBitmapImage then moves the GDI+ bitmap
 * into WPF through an in-memory PNG. Failures at either stage are logged and come back as null
 * rather than exceptions.
 */
using System;
using BelvaTra.Log;
using System.Drawing;
using System.IO;
using System.Windows.Media.Imaging;
using BelvaTra;
using QRCoder;

namespace Zenterix.Advertise.Helper
{
    /// <summary>
    /// 二维码生成
    /// </summary>
    public class QrCodeHelper
    {
        /// <summary>
        /// 获取指定内容的二维码
        /// </summary>
        /// <param name="url"></param>
        /// <param name="pixel"></param>
        /// <param name="whiteEdge"></param>
        /// <returns></returns>
        public static BitmapImage? GetAdvQrCode(string? url, int pixel = 140, bool whiteEdge = true)
        {
            BitmapImage? bmp = null;
            if (!string.IsNullOrEmpty(url)) 
            {
                bmp = GetBitmapCode(url!, pixel, whiteEdge);
            }
            return bmp;
        }
        
        public static BitmapImage? GetBitmapCode(string msg, int pixel, bool whiteEdge = true, string iconPath = "", int iconSize = 0, int iconBorder = 0)
        {
            try
            {
                if (string.IsNullOrEmpty(msg))
                {
                    return null;
                }
                Color color = Color.Black;
                Color backgroundColor = Color.White;
                QRCodeGenerator qrGenerator = new QRCodeGenerator();
                // Error-correction level Q lets the code stay readable when part of it is covered,
                // for example by the optional centre icon.
                QRCodeData qrCodeData = qrGenerator.CreateQrCode(msg, QRCodeGenerator.ECCLevel.Q);
                QRCode qrCode = new QRCode(qrCodeData);
                Bitmap? bitmap = null;
                if (!string.IsNullOrEmpty(iconPath))
                {
                    bitmap = new Bitmap(iconPath);
                }
                // The code is drawn at 10 pixels per module and rescaled on decode. With the
                // default pixel of 140, the result is 140 by 140 pixels whatever the module count.
                // whiteEdge decides whether the quiet-zone border is drawn.
                return BitmapToBitmapImage(qrCode.GetGraphic(10, color, backgroundColor, bitmap, iconSize, iconBorder, whiteEdge), pixel);
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", e.Message, 2);
            }

            return null;
        }
        
        private static BitmapImage? BitmapToBitmapImage(Bitmap bitmap, int pixel)
        {
            try
            {
                using (MemoryStream m = new MemoryStream())
                {
                    bitmap.Save(m, System.Drawing.Imaging.ImageFormat.Png);
                    // The stream is rewound after Save; otherwise the decoder would start reading
                    // at its end and find nothing.
                    m.Position = 0;
                    BitmapImage bmp = new BitmapImage();
                    bmp.BeginInit();
                    bmp.DecodePixelWidth = pixel;
                    bmp.DecodePixelHeight = pixel;
                    // OnLoad reads the whole stream during EndInit, so the image stays valid after
                    // the using block disposes the stream.
                    bmp.CacheOption = BitmapCacheOption.OnLoad;
                    bmp.StreamSource = m;
                    bmp.EndInit();
                    // Freezing makes the image read-only, so it can be used from threads other
                    // than the one that created it.
                    bmp.Freeze();
                    return bmp;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message, 2);
            }

            return null;
        }
        
    }
    
}
