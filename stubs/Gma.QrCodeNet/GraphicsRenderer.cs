// Stand-in for Gma.QrCodeNet (QrCode.Net)'s System.Drawing renderer, used by the share controls of 099, 162,
// 178 and 183: draws the matrix QRCoder encoded into an image of the fixed size, modules centred.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Gma.QrCodeNet.Encoding.Windows.Render
{
    public enum QuietZoneModules
    {
        Zero = 0
    }

    public class FixedCodeSize
    {
        public FixedCodeSize(int qrCodeWidth, QuietZoneModules quietZoneModules)
        {
            QrCodeWidth = qrCodeWidth;
            QuietZoneModules = quietZoneModules;
        }

        public int QrCodeWidth { get; private set; }
        public QuietZoneModules QuietZoneModules { get; private set; }
    }

    public class GraphicsRenderer
    {
        private readonly FixedCodeSize _size;
        private readonly Brush _darkBrush;
        private readonly Brush _lightBrush;

        public GraphicsRenderer(FixedCodeSize size, Brush darkBrush, Brush lightBrush)
        {
            _size = size;
            _darkBrush = darkBrush;
            _lightBrush = lightBrush;
        }

        public void WriteToStream(BitMatrix matrix, ImageFormat imageFormat, Stream stream)
        {
            int width = _size.QrCodeWidth;
            int moduleSize = width / (matrix.Width + 2 * (int)_size.QuietZoneModules);
            int padding = (width - moduleSize * matrix.Width) / 2;
            using (var bitmap = new Bitmap(width, width))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.FillRectangle(_lightBrush, 0, 0, width, width);
                    for (int y = 0; y < matrix.Width; y++)
                    {
                        for (int x = 0; x < matrix.Width; x++)
                        {
                            if (matrix[x, y])
                            {
                                graphics.FillRectangle(_darkBrush, padding + x * moduleSize, padding + y * moduleSize, moduleSize, moduleSize);
                            }
                        }
                    }
                }
                bitmap.Save(stream, imageFormat);
            }
        }
    }
}
