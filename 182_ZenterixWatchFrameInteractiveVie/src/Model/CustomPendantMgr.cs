using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.InteractiveView.Model
{
    /// <summary>
    /// Told when a pendant image asked for by DownLoadImage is downloaded or fails.
    /// </summary>
    public interface ICustomPendantDownloadDelegate
    {
        void OnDownloadSuccess(object callbackObj, string sImageUrl);

        void OnDownloadFail(object callbackObj, string sImageUrl);
    }

    /// <summary>
    /// Downloads the custom vest (pendant) images of chat messages once per url and caches their
    /// size and bytes. A url that failed is not asked again.
    /// </summary>
    public class CustomPendantMgr
    {
        private static CustomPendantMgr _instance = null;
        public static CustomPendantMgr Instance()
        {
            return _instance ?? (_instance = new CustomPendantMgr());
        }

        private ICustomPendantDownloadDelegate _iCallback;
        private object _lockObj = new object();
        private Dictionary<string, PendantImageInfo> _vDictPendantImages = new Dictionary<string, PendantImageInfo>();
        // url -> the callback objects waiting for it
        private Dictionary<string, List<object>> _vDictWaiting = new Dictionary<string, List<object>>();
        private HashSet<string> _vFailedUrls = new HashSet<string>();

        public void SetDownloadDelegate(ICustomPendantDownloadDelegate iDelegate)
        {
            _iCallback = iDelegate;
        }

        public PendantImageInfo GetCachePendantImage(string sImageUrl)
        {
            lock (_lockObj)
            {
                PendantImageInfo info;
                return _vDictPendantImages.TryGetValue(sImageUrl, out info) ? info : null;
            }
        }

        public void DownLoadImage(object callbackObj, string sImageUrl)
        {
            lock (_lockObj)
            {
                if (sImageUrl.Length <= 0 || _vFailedUrls.Contains(sImageUrl))
                {
                    return;
                }

                List<object> vWaiting;
                bool bNeedDownLoad = !_vDictWaiting.TryGetValue(sImageUrl, out vWaiting);
                if (bNeedDownLoad)
                {
                    vWaiting = new List<object>();
                    _vDictWaiting.Add(sImageUrl, vWaiting);
                }
                if (callbackObj != null && !vWaiting.Contains(callbackObj))
                {
                    vWaiting.Add(callbackObj);
                }
                if (!bNeedDownLoad)
                {
                    return;
                }
            }

            ThreadPool.QueueUserWorkItem((obj) =>
            {
                PendantImageInfo info = null;
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sImageUrl);
                    request.Timeout = 3000;
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    using (Stream stream = response.GetResponseStream())
                    {
                        MemoryStream ms = new MemoryStream();
                        stream.CopyTo(ms);
                        BitmapImage bitmap = new BitmapImage();
                        bitmap.BeginInit();
                        bitmap.StreamSource = new MemoryStream(ms.ToArray());
                        bitmap.EndInit();
                        info = new PendantImageInfo { iWidth = bitmap.PixelWidth, iHeight = bitmap.PixelHeight, dataBytes = ms.ToArray() };
                    }
                }
                catch (Exception)
                {
                }
                OnDownloadFinish(sImageUrl, info);
            });
        }

        private void OnDownloadFinish(string sImageUrl, PendantImageInfo info)
        {
            List<object> vWaiting;
            lock (_lockObj)
            {
                if (info != null)
                {
                    _vDictPendantImages[sImageUrl] = info;
                }
                else
                {
                    _vFailedUrls.Add(sImageUrl);
                }
                _vDictWaiting.TryGetValue(sImageUrl, out vWaiting);
                _vDictWaiting.Remove(sImageUrl);
            }
            if (vWaiting == null || _iCallback == null)
            {
                return;
            }
            foreach (object callbackObj in vWaiting)
            {
                if (info != null)
                {
                    _iCallback.OnDownloadSuccess(callbackObj, sImageUrl);
                }
                else
                {
                    _iCallback.OnDownloadFail(callbackObj, sImageUrl);
                }
            }
        }
    }
}
