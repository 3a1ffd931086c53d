/*
 * Keeps at most one video player window per URL in a lazily created shared instance, with every
 * access to the URL-to-window map done under one lock. PlayVideoByUrl either brings back the
 * window already registered for a URL or builds, registers and shows a new one.
 * OnPlayerWindowClose drops a URL's entry, so a later request for that URL builds a fresh window.
 * CloseAllPlayerWindow closes every registered window and then empties the map.
 */
using System.Collections.Generic;

namespace Zenterix.VideoManagerWindow.Model
{
    class VideoPlayerWindowManager
    {
        /// <summary>
        /// Guards _vVideoPlayerWindowMap in all three public methods.
        /// </summary>
        object _objLock = new object();
        private static VideoPlayerWindowManager _instance = null;
        private Dictionary<string, VideoMgrVideoPlayWnd> _vVideoPlayerWindowMap = new Dictionary<string, VideoMgrVideoPlayWnd>();
        public static VideoPlayerWindowManager Instance()
        {
            return _instance ?? (_instance = new VideoPlayerWindowManager());
        }

        public void PlayVideoByUrl(string sUrl, string sTitle, long lVideoDuration)
        {
            lock (_objLock)
            {
                if (_vVideoPlayerWindowMap.ContainsKey(sUrl))
                {
                    var wnd = _vVideoPlayerWindowMap[sUrl];
                    // A minimized window is restored first, so that showing it again makes it
                    // visible.
                    if (wnd.WindowState == System.Windows.WindowState.Minimized)
                    {
                        wnd.WindowState = System.Windows.WindowState.Normal;
                    }

                    // Cycling visibility re-displays the existing window instead of opening a
                    // second one for the same URL.
                    wnd.Hide();
                    wnd.Show();
                    return;
                }
                var videoPlayWnd = new VideoMgrVideoPlayWnd(sUrl, sTitle, lVideoDuration);
                // The window is registered before it is shown. The ContainsKey check above, made
                // under the same lock, keeps Add from meeting a duplicate key.
                _vVideoPlayerWindowMap.Add(sUrl, videoPlayWnd);
                videoPlayWnd.Show();
            }
        }

        public void CloseAllPlayerWindow()
        {
            lock (_objLock)
            {
                try
                {
                    foreach (var item in _vVideoPlayerWindowMap)
                    {
                        if (item.Value != null)
                        {
                            item.Value.Close();
                        }
                    }
                    _vVideoPlayerWindowMap.Clear();
                }
                catch
                { }
            }
        }

        public void OnPlayerWindowClose(string sUrl)
        {
            lock (_objLock)
            {
                try
                {
                    // Removing a URL that is not in the map just returns false.
                    _vVideoPlayerWindowMap.Remove(sUrl);
                }
                catch
                { }
            }
        }




    }
}
