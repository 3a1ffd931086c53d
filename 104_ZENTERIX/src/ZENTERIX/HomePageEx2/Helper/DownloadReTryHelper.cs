/*
 * Downloads an image over HTTP on a fresh thread and hands the result to the task's callback. On
 * failure it pauses and retries on a new thread until the retry budget is spent. DownImage checks
 * the URL and starts DownThread, and each attempt reads the whole body into memory before passing
 * it to _HandleImageDownloadFinish. That method either schedules another attempt with the same
 * DownTask or decodes a frozen BitmapImage and calls downCallBack. The callback runs on the
 * download thread, not on the caller's thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Media.Imaging;

namespace Zenterix.HomePageEx2.Helper
{
    public class DownloadReTryHelper
    {
        /// <summary>
        /// Carries one request and its retry state. The same object is reused for every retry and
        /// handed back to the callback, with image still unset when every attempt fails.
        /// </summary>
        public class DownTask
        {
            public string url { get; set; } = "";
            public int tryCount { get; set; } = 0;
            public int maxTryCount { get; set; } = 3;
            public int sleepSpan { get; set; } = 800;
            public object parameter { get; set; }                           //传递的参数
            public int fixWidth { get; set; } = 0;
            public int fixHeight { get; set; } = 0;
            public BitmapImage image { get; set; }                         //下载完的图片
            public Action<DownTask> downCallBack { get; set; }             //下载完图片的回调处理
            public bool isBackupThread { get; set; } = false;             //是否是后台线程(窗口0退出后所有后台线程会自动退出)
        }

        //下载图片
        public static void DownImage(DownTask downTask)
        {
            if (string.IsNullOrEmpty(downTask.url))
            {
                LogHelper.LogInfo("DownImage: url is empty");
                return;
            }
            // Only URLs starting with "http" in any letter case pass, which also admits https;
            // rejected URLs return without calling the callback.
            if (!downTask.url.StartsWith("http", StringComparison.OrdinalIgnoreCase))
            {
                LogHelper.LogInfo("DownImage: Url:" + downTask.url + " not http");
                return;
            }
            DownThread(downTask);
        }

        private static void DownThread(DownTask downTask)
        {
            try
            {
                var thread = new Thread(new ParameterizedThreadStart(delegate(object obj)
                {
                    Stream imageStream = null;
                    bool bSuccess = false;
                    var bImage = new BitmapImage();

                    MemoryStream ms = new MemoryStream();
                    byte[] bytes = null;
                    try
                    {
                        HttpWebRequest webquest = (HttpWebRequest)HttpWebRequest.Create(downTask.url);
                        // The 6000 ms timeout bounds GetResponse.
                        webquest.Timeout = 6000;
                        HttpWebResponse httpRespond = (HttpWebResponse)webquest.GetResponse();
                        if (httpRespond != null)
                        {
                            var iContentLength = httpRespond.ContentLength;
                            var iStatusCode = (int)httpRespond.StatusCode;
                            // Success needs a positive Content-Length and a 2xx status. A response
                            // without a length header (ContentLength -1) therefore counts as a
                            // failure and is retried.
                            if (iContentLength > 0 && iStatusCode / 100 == 2)
                            {
                                imageStream = httpRespond.GetResponseStream();
                                if (imageStream != null)
                                {
                                    byte[] buffer = new byte[8192];
                                    int byteRead = imageStream.Read(buffer, 0, buffer.Length);
                                    while (byteRead > 0)
                                    {
                                        ms.Write(buffer, 0, byteRead);
                                        byteRead = imageStream.Read(buffer, 0, buffer.Length);
                                    }
                                    imageStream.Close();
                                    bytes = ms.ToArray();
                                    bSuccess = true;
                                }
                            }
                            httpRespond.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                        try
                        {
                            if (imageStream != null) imageStream.Close();
                        }
                        catch
                        {

                        }

                    }

                    _HandleImageDownloadFinish(bSuccess, bytes, downTask);//更新图片

                }));
                // Each retry builds its thread here again, so every attempt uses the task's
                // background flag.
                thread.IsBackground = downTask.isBackupThread;
                thread.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private static void _HandleImageDownloadFinish(bool bSuccess, byte[] bytes, DownTask downTask)
        {
            try
            {
                if (!bSuccess)//重试几次，如果还是没有成功就完成
                {
                    LogHelper.LogError($"downTask faile {downTask.tryCount}/{downTask.url} ");
                    // With the default maxTryCount of 3, failures at tryCount 0, 1 and 2 retry and
                    // a failure at 3 calls back, so at most four attempts run. The default 800 ms
                    // sleep blocks the failed attempt's thread before the next attempt starts.
                    if (downTask.tryCount < downTask.maxTryCount)
                    {
                        Thread.Sleep(downTask.sleepSpan);
                        downTask.tryCount++;
                        DownThread(downTask);
                    }
                    else
                    {
                        downTask.downCallBack(downTask);
                    }
                }
                else//下载成功
                {
                    var ms = new MemoryStream(bytes);
                    var bi = new BitmapImage();
                    bi.BeginInit();
                    // OnLoad decodes the whole stream during EndInit, so the image does not depend
                    // on the MemoryStream afterwards.
                    bi.CacheOption = BitmapCacheOption.OnLoad;
                    // Setting only one of fixWidth and fixHeight keeps the aspect ratio, and zero
                    // leaves that side at its natural size.
                    if (downTask.fixWidth != 0)
                    {
                        bi.DecodePixelWidth = downTask.fixWidth;
                    }
                    if (downTask.fixHeight != 0)
                    {
                        bi.DecodePixelHeight = downTask.fixHeight;
                    }
                    bi.StreamSource = ms;
                    bi.EndInit();
                    // Freezing lets threads other than this download thread, such as the UI
                    // thread, use the image.
                    bi.Freeze();
                    downTask.image = bi;
                    downTask.downCallBack(downTask);
                }

            }
            catch (Exception ex)
            {
                // A decode failure or a null downCallBack ends here with only a log entry and no
                // callback.
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
