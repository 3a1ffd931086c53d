using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;

namespace Zenterix.Converter.Utility
{
    /// <summary>
    /// Loads an image off the UI thread and hands it, frozen, to the caller's callback together with
    /// the caller's object; a failed load hands on null.
    /// </summary>
    public class ImageLoadWorker
    {
        private static readonly HttpClient _http = new HttpClient();

        /// <summary>
        /// width and height of 0 keep the image's own size.
        /// </summary>
        public void GenerateImage(string sUri, int width, int height, object obj, Action<string, BitmapImage, object> actCall)
        {
            Task.Run(async () =>
            {
                BitmapImage img = null;
                try
                {
                    Uri uri = new Uri(sUri, UriKind.Absolute);
                    img = new BitmapImage();
                    img.BeginInit();
                    img.CacheOption = BitmapCacheOption.OnLoad;
                    if (width > 0)
                    {
                        img.DecodePixelWidth = width;
                    }
                    if (height > 0)
                    {
                        img.DecodePixelHeight = height;
                    }
                    if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                    {
                        img.StreamSource = new MemoryStream(await _http.GetByteArrayAsync(uri).ConfigureAwait(false));
                    }
                    else
                    {
                        img.UriSource = uri;
                    }
                    img.EndInit();
                    img.Freeze();
                }
                catch
                {
                    img = null;
                }
                actCall?.Invoke(sUri, img, obj);
            });
        }
    }
}
