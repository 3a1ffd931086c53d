using System;
using System.Windows.Media.Imaging;

namespace BelvaTra.UILibrary.Helper
{
    /// <summary>
    /// The image loader of BelvaTra.UI under the name this library's callers use.
    /// </summary>
    public class ImageFunc : BelvaTra.UI.ImageFunc
    {
        /// <summary>
        /// act gets the image, or null when it could not be had, on the download thread.
        /// </summary>
        public static void GetImgAsyncCallBack(string url, Action<BitmapImage> act, int w = 0)
        {
            GetImageAsync(url, w).ContinueWith(t => act?.Invoke(t.Result));
        }
    }
}
