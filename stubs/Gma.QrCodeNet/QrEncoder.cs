// Stand-in for Gma.QrCodeNet (QrCode.Net), the outside QR code library of the share controls of 099, 162, 178
// and 183 (no package serves it): the encoding is QRCoder's, the matrix is handed over without QRCoder's
// quiet zone. Only the members those controls call.
using System;
using QRCoder;

namespace Gma.QrCodeNet.Encoding
{
    public enum ErrorCorrectionLevel
    {
        L,
        M,
        Q,
        H
    }

    public class BitMatrix
    {
        private readonly bool[,] _modules;

        internal BitMatrix(int width)
        {
            _modules = new bool[width, width];
        }

        public int Width { get { return _modules.GetLength(0); } }

        public bool this[int i, int j]
        {
            get { return _modules[i, j]; }
            internal set { _modules[i, j] = value; }
        }
    }

    public class QrCode
    {
        public BitMatrix Matrix { get; internal set; }
    }

    public class QrEncoder
    {
        private readonly ErrorCorrectionLevel _level;

        public QrEncoder(ErrorCorrectionLevel errorCorrectionLevel)
        {
            _level = errorCorrectionLevel;
        }

        /// <summary>
        /// False (and qrCode null) when the content cannot be encoded, e.g. too long for the level.
        /// </summary>
        public bool TryEncode(string content, out QrCode qrCode)
        {
            qrCode = null;
            try
            {
                using (var generator = new QRCodeGenerator())
                using (QRCodeData data = generator.CreateQrCode(content, (QRCodeGenerator.ECCLevel)(int)_level))
                {
                    int rows = data.ModuleMatrix.Count;
                    int border = (rows - (17 + 4 * data.Version)) / 2;
                    var matrix = new BitMatrix(rows - 2 * border);
                    for (int y = 0; y < matrix.Width; y++)
                    {
                        for (int x = 0; x < matrix.Width; x++)
                        {
                            matrix[x, y] = data.ModuleMatrix[y + border][x + border];
                        }
                    }
                    qrCode = new QrCode { Matrix = matrix };
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
