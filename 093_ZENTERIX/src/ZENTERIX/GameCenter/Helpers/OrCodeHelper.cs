/*
 * Turns a text message into a QR code image for WPF. GetBitmapCode renders it with QRCoder as a
 * GDI+ bitmap, with an optional icon in the middle. BitmapToBitmapImage then re-encodes that
 * bitmap as PNG into a frozen BitmapImage scaled to the requested square size. A failure in either
 * step is logged, and the caller receives null.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;
using QRCoder;

namespace Zenterix.GameCenter.Helpers
{
    public class OrCodeHelper
    {
        public static BitmapImage GetBitmapCode(string msg, int pixel, bool whiteEdge = true, string iconPath = "",
            int iconSize = 0, int iconBorder = 0)
        {
            try
            {
                QRCodeGenerator qrGenerator = new QRCodeGenerator();
                // Error correction level Q lets the code still be read with part of it covered,
                // which leaves room for the optional centre icon.
                QRCodeData qrCodeData = qrGenerator.CreateQrCode(msg, QRCodeGenerator.ECCLevel.Q);
                QRCode qrCode = new QRCode(qrCodeData);
                Bitmap iconImage = null;
                // With no icon path the icon stays null and a plain code is drawn. A path to a
                // missing or unreadable file throws here, and the method ends in the catch with
                // null.
                if (!string.IsNullOrEmpty(iconPath))
                {
                    iconImage = new Bitmap(iconPath);
                }

                // The code is drawn at 10 pixels per module. whiteEdge is passed as QRCoder's
                // quiet-zone flag, and iconSize and iconBorder go through as the icon size
                // percentage and the icon border width.
                Bitmap bitmap = qrCode.GetGraphic(10, Color.Black, Color.White, iconImage, iconSize, iconBorder, whiteEdge);
                // A 21-module code plus a 4-module quiet zone on each side is 29 modules, so it is
                // drawn 290 pixels wide here and then rescaled to pixel by pixel on decode.
                return BitmapToBitmapImage(bitmap, pixel);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return null;
        }

        private static BitmapImage BitmapToBitmapImage(Bitmap bitmap, int pixel)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    bitmap.Save(ms, ImageFormat.Png);
                    // Save leaves the stream position at the end; without this rewind the decoder
                    // would find no data to read.
                    ms.Position = 0;
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    // Setting both width and height forces an exact pixel by pixel result, which
                    // keeps the image square for a square QR code.
                    bitmapImage.DecodePixelWidth = pixel;
                    bitmapImage.DecodePixelHeight = pixel;
                    // OnLoad decodes the whole stream during EndInit. This is needed because the
                    // stream is disposed as soon as the using block ends.
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.StreamSource = ms;
                    bitmapImage.EndInit();
                    // Freezing makes the image read-only, so it can be handed to and shown on a
                    // thread other than the one that built it.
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
