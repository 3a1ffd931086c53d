using System;
using System.Windows.Media.Imaging;

namespace ZENROLIX.LibCurl
{
    /// <summary>
    /// The IM's image download through the client's libcurl service, after the IM's own HTTP
    /// path has failed too often. t is the timeout in milliseconds; h, when given without w, sets
    /// the decode height.
    /// </summary>
    public class LibCurlService
    {
        private static readonly Lazy<LibCurlService> lazy = new Lazy<LibCurlService>(() => new LibCurlService());
        public static LibCurlService Instance => lazy.Value;

        public BitmapImage GetImage(string uri, int w, int t, int h = 0)
        {
            var bytes = BelvaTra.LibCurl.LibCurlService.Instance.GetImageBytes(uri, "IM", TimeSpan.FromMilliseconds(t));
            if (bytes == null || bytes.Length == 0)
                return null;
            var bmp = new BitmapImage();
            bmp.BeginInit();
            bmp.CacheOption = BitmapCacheOption.OnLoad;
            bmp.StreamSource = new System.IO.MemoryStream(bytes);
            if (w > 0)
                bmp.DecodePixelWidth = w;
            else if (h > 0)
                bmp.DecodePixelHeight = h;
            bmp.EndInit();
            bmp.Freeze();
            return bmp;
        }
    }
}
