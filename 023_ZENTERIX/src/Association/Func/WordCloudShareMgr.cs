/*
 * Turns a live room's word-cloud image into a share card, then either saves it through a file
 * dialog or uploads it and opens a third-party share page. StartShare queues the work on a
 * thread-pool thread. The image is downloaded into a temp cache folder, and GenerateImage draws it
 * onto a 488×444 card with the nickname and room number. The card then goes to SaveToLocalPath, or
 * to UpLoadImage followed by ShareToThirdWay. The IsShareing flag is the shared state that turns
 * away new requests while one is running, and each exit path of the worker clears it. Errors reach
 * the user only as tip windows posted on the message bus, and exceptions are swallowed throughout.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Zenterix.Association.ViewModel;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.CommImpl;
using ZENTERIX;

namespace Zenterix.Association.Func
{
    internal class WordCloudShareMgr
    {
        /// <summary>
        /// Set inside the background work and cleared on every exit of it, including the catch.
        /// StartShare reads it on the caller's thread to refuse overlapping shares.
        /// </summary>
        private bool IsShareing = false;

        public void StartShare(RecentLiveWordCloud info, long lPYYId, string pNick, string LiveDesc, WordCloudShareMgr.ShareToWay toWay)
        {
            // A missing or empty sWordCloudUrl stops here with a tip, before any work is queued.
            if (info == null || info.sWordCloudUrl == null || info.sWordCloudUrl.Length == 0)
            {
                this.ShowTipWnd("没有弹幕词云可供分享！");
            }
            else
            {
                if (this.IsShareing)
                {
                    this.ShowTipWnd("正在分享中，请勿频繁操作！");
                }
                else
                {
                    // Download, rendering and upload block on network and disk, so they run on a
                    // pool thread. The tip windows and the save dialog are then reached from this
                    // worker.
                    ThreadPool.QueueUserWorkItem(new WaitCallback((object state) =>
                    {
                        try
                        {
                            this.IsShareing = true;
                            // DownLoadCloudImage returns "" on any failure, which the length check
                            // catches. File.Exists also rejects a path that was computed but never
                            // written.
                            string imagePath = this.DownLoadCloudImage(info.sWordCloudUrl);
                            if (imagePath.Length == 0 || !File.Exists(imagePath))
                            {
                                this.IsShareing = false;
                                this.ShowTipWnd("下载弹幕词云失败！");
                            }
                            else
                            {
                                // numArray is null if rendering failed; SaveToLocalPath and
                                // UpLoadImage each check for that themselves.
                                byte[] numArray = this.GenerateImage(pNick, lPYYId, imagePath);
                                if (toWay == WordCloudShareMgr.ShareToWay.SHARETOWAY_SAVE)
                                {
                                    this.SaveToLocalPath(pNick, imagePath, numArray);
                                    // For saving, the flag clears once SaveToLocalPath returns.
                                    // Because that call only queues the dialog to the UI thread,
                                    // this happens before the file is written.
                                    this.IsShareing = false;
                                }
                                else
                                {
                                    string imageUrl = this.UpLoadImage(lPYYId, imagePath, numArray);
                                    // The upload is retried once on an empty result. If both
                                    // attempts fail, the share page still opens, with an empty
                                    // image URL.
                                    if (imageUrl.Length == 0)
                                        imageUrl = this.UpLoadImage(lPYYId, imagePath, numArray);
                                    // The room link comes from the room id, and the share text
                                    // from the nickname and live description; LiveDesc is also
                                    // passed on as the title.
                                    string RoomUrl = string.Format("https://www.live.example/{0}", (object)lPYYId);
                                    string text = string.Format("我已入坑无法自拔，快来 {0} 的直播间救我，正在直播 {1}", (object)pNick, (object)LiveDesc);
                                    this.ShareToThirdWay(RoomUrl, LiveDesc, text, imageUrl, toWay);
                                    this.IsShareing = false;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            this.IsShareing = false;
                        }
                    }), (object)null);
                }
            }
        }

        /// <summary>
        /// Streams the image at url into the cache folder under the URL's last segment, overwriting
        /// any earlier file of that name, and returns the full path. The request times out after
        /// 3000 ms. A response whose ContentLength is not positive, such as -1 for an unknown
        /// length, writes nothing and yields "", as does any exception.
        /// </summary>
        private string DownLoadCloudImage(string url)
        {
            try
            {
                if (url == null || url.Length == 0 || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
                    return "";
                string path = this.GetDownLoadFileSavePath(url);
                if (path.Length == 0)
                    return "";
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.Timeout = 3000;
                HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();
                if (response.ContentLength > 0L)
                {
                    Stream responseStream = response.GetResponseStream();
                    Stream stream = (Stream)new FileStream(path, FileMode.Create);
                    // Copies in 8 KB chunks until Read returns 0, so the whole body reaches the
                    // file whatever its size.
                    byte[] buffer = new byte[8192];
                    int count = responseStream.Read(buffer, 0, buffer.Length);
                    while (count > 0)
                    {
                        stream.Write(buffer, 0, count);
                        count = responseStream.Read(buffer, 0, buffer.Length);
                    }
                    responseStream.Close();
                    stream.Close();
                    return path;
                }
            }
            catch (Exception ex)
            {
            }
            return "";
        }

        /// <summary>
        /// Draws the share card into a 488×444 bitmap and returns it PNG-encoded, or null on any
        /// failure. The layers are drawn in this order: a dark background, a 74-unit header band, a
        /// round logo centred at (40,40) with radius 22, the nickname at (80,20) in size 13, the
        /// room-number line at (80,40) in size 12, and finally the word cloud at y=93.
        /// </summary>
        private byte[] GenerateImage(string PNick, long YYId, string ImagePath)
        {
            try
            {
                var image = new BitmapImage();
                image.BeginInit();
                // OnLoad reads the whole file during EndInit, so the file is not kept open
                // afterwards and Width and Height are available for the layout below.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = new Uri(ImagePath);
                image.EndInit();

                RenderTargetBitmap bmp = new RenderTargetBitmap(
                 488, 444, image.DpiX, image.DpiY, System.Windows.Media.PixelFormats.Pbgra32);

                var formattedText1 = new FormattedText(
                           PNick,
                           CultureInfo.CurrentCulture,
                         System.Windows.FlowDirection.LeftToRight,
                         new Typeface(System.Windows.SystemFonts.MessageFontFamily, System.Windows.FontStyles.Normal, System.Windows.FontWeights.Normal, System.Windows.FontStretches.Normal),
                         13,
                         new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(241, 241, 241))
                         );

                var formattedText2 = new FormattedText(
                           string.Format("房间号: {0}", YYId),
                           CultureInfo.CurrentCulture,
                         System.Windows.FlowDirection.LeftToRight,
                         new Typeface(System.Windows.SystemFonts.MessageFontFamily, System.Windows.FontStyles.Normal, System.Windows.FontWeights.Normal, System.Windows.FontStretches.Normal),
                         12,
                         new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(153, 153, 153))
                         );

                DrawingVisual personText = new DrawingVisual();
                DrawingContext ctx = personText.RenderOpen();
                SolidColorBrush headBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(32, 32, 32));
                SolidColorBrush headTitleBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(37, 37, 37));
                ctx.DrawRectangle(headBrush, null, new System.Windows.Rect(0, 0, 488, 444));
                ctx.DrawRectangle(headTitleBrush, null, new System.Windows.Rect(0, 0, 488, 74));

                ImageBrush brush = new ImageBrush(new BitmapImage(new System.Uri(@"pack://application:,,,/Zenterix.Association;Component/Resources/huyalogo.png")));
                ctx.DrawEllipse(brush, null, new System.Windows.Point(40, 40), 22, 22);

                ctx.DrawText(formattedText1, new System.Windows.Point(80, 20));
                ctx.DrawText(formattedText2, new System.Windows.Point(80, 40));

                // Centres the cloud horizontally. For an image 400 units wide, offsetX = (488 -
                // 400) / 2 = 44; an image wider than 488 gets a negative offset and is cut off on
                // both sides.
                var offsetX = (bmp.Width - image.Width) / 2;
                var offsetY = 93;
                ctx.DrawImage(image, new System.Windows.Rect(offsetX, offsetY, image.Width, image.Height));
                // The drawing is committed to the visual only when the context is closed, so Close
                // must come before Render.
                ctx.Close();
                bmp.Render(personText);

                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bmp));

                byte[] byteArray = null;
                using (MemoryStream ms = new MemoryStream())
                {
                    encoder.Save(ms);
                    // Save leaves the stream positioned at its end, so it is rewound before Read
                    // copies from the first byte.
                    ms.Seek(0, System.IO.SeekOrigin.Begin);

                    byteArray = new byte[ms.Length];
                    ms.Read(byteArray, 0, byteArray.Length);
                }

                return byteArray;
            }
            catch (Exception e)
            {
            }
            return null;
        }

        /// <summary>
        /// PUTs the PNG bytes to the storage service under a key built from the room id and the
        /// current Unix second, with a signed Authorization header, and returns the public URL for
        /// that key. Null or empty bytes, a status other than 200, 204 or 206, or any exception
        /// give "".
        /// </summary>
        private string UpLoadImage(long yyId, string ImagePath, byte[] byteArray)
        {
            try
            {
                if (byteArray == null || byteArray.Length == 0)
                    return "";
                double totalSeconds = DateTime.UtcNow.Subtract(DateTime.Parse("1970-1-1")).TotalSeconds;
                // Example: room 123 at Unix time 1000.6 gives the key yyglTxtball_123_1000. A
                // retry within the same second therefore targets the same key.
                string str1 = string.Format("yyglTxtball_{0}_{1}", (object)yyId, (object)Math.Floor(totalSeconds));
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(string.Format("http://upload.storage.example/{0}", (object)str1));
                webRequest.Timeout = 3000;
                webRequest.ContentType = "image/png";
                webRequest.ContentLength = (long)byteArray.Length;
                // The signed string uses the same key that forms the URL path, so the signature
                // covers exactly the object being written.
                string uploadAuthorization = this.GetUploadAuthorization(str1);
                webRequest.Headers.Add("Authorization", uploadAuthorization);
                webRequest.Method = "PUT";
                Stream requestStream = webRequest.GetRequestStream();
                requestStream.Write(byteArray, 0, byteArray.Length);
                requestStream.Close();
                HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();
                if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent && response.StatusCode != HttpStatusCode.PartialContent)
                    return "";
                return string.Format("http://static.cdn.example/{0}", (object)str1);
            }
            catch (Exception ex)
            {
            }
            return "";
        }

        /// <summary>
        /// Builds the header value "accessKey:signature:expiry". The expiry is the current Unix
        /// second plus 2592000 seconds, and the signature is the Base64 HMAC-SHA1, keyed with the
        /// secret, of "PUT\nliveweb\n" + fileName + "\n" + expiry + "\n". Any failure returns "".
        /// </summary>
        private string GetUploadAuthorization(string fileName)
        {
            try
            {
                int num1 = 2592000;
                string str1 = "<ACCESS_KEY_ID>";
                string str2 = "<SECRET_KEY>";
                byte[] bytes = Encoding.UTF8.GetBytes(str2);
                // Example: at Unix second 1000 the expiry is 2593000, and that same number goes
                // into both the signed string and the header.
                double num2 = Math.Floor(DateTime.UtcNow.Subtract(DateTime.Parse("1970-1-1")).TotalSeconds) + (double)num1;
                string s = string.Format("PUT\nliveweb\n{0}\n{1}\n", (object)fileName, (object)num2);
                HMACSHA1 hmacsha1 = new HMACSHA1(bytes);
                byte[] bytes1 = Encoding.UTF8.GetBytes(s);
                string base64String = System.Convert.ToBase64String(hmacsha1.ComputeHash(bytes1));
                base64String.Trim();
                return string.Format("{0}:{1}:{2}", (object)str1, (object)base64String, (object)num2);
            }
            catch (Exception ex)
            {
            }
            return "";
        }

        /// <summary>
        /// Joins the cache folder with the URL's last segment. The result is "" when the URL is not
        /// absolute or either part is empty, so a URL ending in "/" also gives "".
        /// </summary>
        private string GetDownLoadFileSavePath(string url)
        {
            try
            {
                if (url == null || url.Length == 0 || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
                    return "";
                string cachePath = this.GetZenterixCachePath();
                if (cachePath.Length == 0)
                    return "";
                string fileNameByUrl = this.GetFileNameByUrl(url);
                if (fileNameByUrl.Length == 0)
                    return "";
                return Path.Combine(cachePath, fileNameByUrl);
            }
            catch (Exception ex)
            {
            }
            return "";
        }

        private string GetFileNameByUrl(string url)
        {
            try
            {
                string[] strArray = url.Split(new char[] { '/' });
                if (strArray.Length != 0)
                    return strArray.Last<string>();
            }
            catch (Exception ex)
            {
            }
            return "";
        }

        /// <summary>
        /// Creates the Association cache folder under the user's temp path on first use and returns
        /// it. It returns "" if the temp path is empty or creating the folder throws.
        /// </summary>
        private string GetZenterixCachePath()
        {
            try
            {
                string tempPath = Path.GetTempPath();
                if (tempPath == null || tempPath.Length == 0)
                    return "";
                string path = Path.Combine(tempPath, "zenterix_pc\\Cache\\Association");
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
            catch (Exception ex)
            {
            }
            return "";
        }

        /// <summary>
        /// Dispatches to the matching ShareToFunc method; SHARETOWAY_SAVE does nothing here. Weibo
        /// gets only the share text, as its title, while the other three get LiveDesc as the title
        /// and the text as the description.
        /// </summary>
        private void ShareToThirdWay(string RoomUrl, string LiveDesc, string text, string ImageUrl, WordCloudShareMgr.ShareToWay toWay)
        {
            try
            {
                if (toWay == WordCloudShareMgr.ShareToWay.SHARETOWAY_WEIBO)
                    ShareToFunc.ShareToWeibo(RoomUrl, text, ImageUrl);
                else if (toWay == WordCloudShareMgr.ShareToWay.SHARETOWAY_QQ)
                    ShareToFunc.ShareToQQ(RoomUrl, LiveDesc, text, ImageUrl);
                else if (toWay == WordCloudShareMgr.ShareToWay.SHARETOWAY_QQZONE)
                    ShareToFunc.ShareToQQZone(RoomUrl, LiveDesc, text, ImageUrl);
                else if (toWay == WordCloudShareMgr.ShareToWay.SHARETOWAY_TIEBA)
                    ShareToFunc.ShareToTieba(RoomUrl, LiveDesc, text, ImageUrl);
            }
            catch (Exception ex)
            {
            }
        }

        private void SaveToLocalPath(string PNick, string LocalPath, byte[] byteArray)
        {
            try
            {
                if (byteArray == null || byteArray.Length == 0)
                {
                    this.ShowTipWnd("生成弹幕词云图片失败！");
                }
                else
                {
                    // This runs on the thread-pool worker, but the dialog needs the UI thread, so
                    // the work is handed to the dispatcher.
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        string name = string.Format("{0}_弹幕词云_{1}.png", (object)PNick, (object)DateTime.Now.ToString("yyyyMMdd_hhmmss"));
                        System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                        saveFileDialog.Filter = "(*.png)|*png";
                        saveFileDialog.FileName = name;
                        if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            string fileName = saveFileDialog.FileName;
                            int num = fileName.LastIndexOf('.');
                            // Appends ".png" when the chosen name has no dot or ends in another
                            // extension. For example, "card" becomes "card.png" and "card.jpg"
                            // becomes "card.jpg.png".
                            if (num == -1 || fileName.Substring(num) != ".png")
                                fileName += ".png";
                            BitmapImage bitmapImage = new BitmapImage();
                            bitmapImage.BeginInit();
                            bitmapImage.StreamSource = (Stream)new MemoryStream(byteArray);
                            bitmapImage.EndInit();
                            BitmapEncoder bitmapEncoder = (BitmapEncoder)new PngBitmapEncoder();
                            bitmapEncoder.Frames.Add(BitmapFrame.Create((BitmapSource)bitmapImage));
                            try
                            {
                                using (FileStream fileStream = new FileStream(fileName, FileMode.Create))
                                    bitmapEncoder.Save((Stream)fileStream);
                            }
                            catch (Exception)
                            {
                                this.ShowTipWnd("保存弹幕词云图片失败！");
                            }
                        }
                    });
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Posts a message-box request with the cancel button hidden and the main window as owner
        /// onto the message bus; the bus handler decides how and where it is shown.
        /// </summary>
        private void ShowTipWnd(string text)
        {
            try
            {
                MessageBoxReq messageBoxReq = new MessageBoxReq();
                messageBoxReq.MsgText = text;
                messageBoxReq.CancelVisible = false;
                messageBoxReq.pWnd = (object)AssociationViewModel.VM.MainWin;
                Impl.PostMessage((object)messageBoxReq);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Selects the target in StartShare. The first four values upload the card and open a share
        /// page, while SHARETOWAY_SAVE skips the upload and saves locally.
        /// </summary>
        public enum ShareToWay
        {
            SHARETOWAY_WEIBO,
            SHARETOWAY_QQ,
            SHARETOWAY_QQZONE,
            SHARETOWAY_TIEBA,
            SHARETOWAY_SAVE,
        }
    }
}
