namespace Zenterix.ClassContainer.Ui
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// The page's cover images by url: WPF downloads each one; the default image stands in until
    /// it has come, and the oldest entries go once the cache passes its limit.
    /// </summary>
    public class ImageCacheHelp
    {
        private Dictionary<string, BitmapImage> _imgCache = new Dictionary<string, BitmapImage>();
        private List<string> _urlOrder = new List<string>();
        private int _iLimitWidth;
        private int _iLimitCacheSize = 96;
        private int _iCahceResize = 32;
        private Action<int> actFinish;

        public void SetLimitWidth(int width)
        {
            _iLimitWidth = width;
        }

        public void SetLoadedFinish(Action<int> callback)
        {
            actFinish = callback;
        }

        public int GetCacheCount()
        {
            return _imgCache.Count;
        }

        public void CleanUp()
        {
            _imgCache.Clear();
            _urlOrder.Clear();
        }

        public void SetLimitCache(int iLimitCacheSize = 96, int iCahceResize = 32)
        {
            _iLimitCacheSize = iLimitCacheSize == 0 ? 96 : iLimitCacheSize;
            _iCahceResize = iLimitCacheSize == 0 ? 32 : iCahceResize;
        }

        public BitmapImage url2BitmapImage(string url, BitmapImage defaultImage = null)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return defaultImage;
            }

            BitmapImage bi;
            if (!_imgCache.TryGetValue(url, out bi))
            {
                if (_imgCache.Count >= _iLimitCacheSize)
                {
                    foreach (string old in _urlOrder.Take(_iCahceResize).ToList())
                    {
                        _imgCache.Remove(old);
                        _urlOrder.Remove(old);
                    }
                }

                bi = new BitmapImage();
                bi.BeginInit();
                bi.UriSource = new Uri(url);
                bi.CacheOption = BitmapCacheOption.OnLoad;
                if (_iLimitWidth > 0)
                {
                    bi.DecodePixelWidth = _iLimitWidth;
                }
                bi.DownloadCompleted += (s, e) => actFinish?.Invoke(_imgCache.Count);
                bi.EndInit();
                _imgCache[url] = bi;
                _urlOrder.Add(url);
            }

            return bi.IsDownloading ? defaultImage : bi;
        }
    }
}
