using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using BelvaTra.Log;

namespace Zenterix.Converter.Utility
{
    /// <summary>
    /// Loads an image off the UI thread and hands it, frozen, to the callback with the caller's
    /// object; a failed load hands on null.
    /// </summary>
    public class ImageLoadWorker
    {
        public delegate void DownloadFinishDelegate(string imgUri, BitmapImage img, object objCallback);

        private static readonly HttpClient Http = new HttpClient();

        public void GenerateImage(string imgUri, int width, int height, object objCallback, DownloadFinishDelegate finish)
        {
            Task.Run(async () =>
            {
                BitmapImage img = null;
                try
                {
                    var uri = new Uri(imgUri, UriKind.Absolute);
                    img = new BitmapImage();
                    img.BeginInit();
                    img.CacheOption = BitmapCacheOption.OnLoad;
                    if (width > 0)
                        img.DecodePixelWidth = width;
                    if (height > 0)
                        img.DecodePixelHeight = height;
                    if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                        img.StreamSource = new MemoryStream(await Http.GetByteArrayAsync(uri));
                    else
                        img.UriSource = uri;
                    img.EndInit();
                    img.Freeze();
                }
                catch (Exception e)
                {
                    img = null;
                    Logging.Impl.Error($"ImageLoadWorker GenerateImage Failed! uri=>{imgUri}, exception=>{e.Message}");
                }

                finish?.Invoke(imgUri, img, objCallback);
            });
        }
    }
}
