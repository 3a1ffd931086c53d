/*
 * Lets the user crop a local photo and upload the cropped result as a logo image, leaving the
 * returned image URL in photoUrl. InitWnd stores the uid, file name and path before the window is
 * shown. Window_Loaded then loads that file into photoEditer, and each CutImageEvent from the
 * editor replaces cutPhoto and the preview. Uploading saves cutPhoto on the UI thread as a
 * timestamped PNG or JPEG in a local cache folder. A thread-pool work item then fetches a token,
 * posts the file, parses the JSON reply, and either closes the window or shows a tip. IsUploading
 * and OkBtn's state are set on click and restored through ResetBtnState, and the close button
 * refuses to close while the flag is set.
 */
using Zenterix.Association.Func;
using Zenterix.Association.ViewModel;
using BelvaTra;
using BelvaTra.UI;
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.IO;
using Newtonsoft.Json;
using BelvaTra.MsgBox;
using System.Web;

namespace Zenterix.Association.Layout
{
    /// <summary>
    /// PhotoEditWnd.xaml 的交互逻辑
    /// </summary>
    public partial class PhotoEditWnd : System.Windows.Window
    {
        /// <summary>
        /// Path and name of the photo being edited. InitWnd sets them, and ReloadBtn_Click replaces
        /// them only after a new image loads. The extension of photoName decides whether the cached
        /// crop is saved as PNG or JPEG.
        /// </summary>
        private string photoPath = "";
        private string photoName = "";
        /// <summary>
        /// User id placed in the upload request's uid query field and in its log line.
        /// </summary>
        private long myUid;

        /// <summary>
        /// Result of the window: the image URL from a successful upload, otherwise empty. InitWnd
        /// and the close button clear it, and a failed parse leaves it empty.
        /// </summary>
        public string photoUrl = "";
        /// <summary>
        /// Latest crop from photoEditer. It is null after InitWnd until the editor raises
        /// CutImageEvent, and an upload started while it is null stops with a tip.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapSource cutPhoto;

        /// <summary>
        /// 标志是否正在上传
        /// </summary>
        private bool IsUploading = false;

        public PhotoEditWnd()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
            // Subscribing here lets every new crop from the editor reach both the preview image
            // and cutPhoto.
            photoEditer.CutImageEvent += PhotoEditer_CutImageEvent;
        }

        private void PhotoEditer_CutImageEvent(System.Windows.Media.Imaging.BitmapSource obj)
        {
            try
            {
                PreImage.Source = obj;
                cutPhoto = obj;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Must run before the window loads, because Window_Loaded reads photoPath. It also clears
        /// the previous result and crop, so a reused window starts empty.
        /// </summary>
        public void InitWnd(long uid,string fileName, string imagePath)
        {
            try
            {
                myUid = uid;
                IsUploading = false;
                photoUrl = "";

                cutPhoto = null;
                photoName = fileName;
                photoPath = imagePath;
            }
            catch (Exception ex)
            {

            } 
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Closing is refused while the background upload runs; ResetBtnState clears the
                // flag on the UI thread.
                if (IsUploading)
                {
                    ShowTipWnd("头像上传中，请稍候！");
                    return;
                }

                // Clearing photoUrl marks the window as closed without a result.
                photoUrl = "";

                this.Close();
            }
            catch (Exception ex)
            {

            } 
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // An empty or missing path leaves the editor empty and shows no message.
                if (string.IsNullOrEmpty(photoPath) || !System.IO.File.Exists(photoPath))
                {
                    return;
                }

                string showName = photoName;
                // Names of 20 characters or more are cut for the tip. A 25-character name shows
                // its first 20 characters plus "...", and a name of exactly 20 characters also
                // gets "..." appended.
                if (showName.Length >= 20)
                {
                    showName = photoName.Substring(0, 20);
                    showName += "...";
                }

                System.Windows.Media.Imaging.BitmapImage imageSrc = LoadImage(photoPath);
                if (imageSrc == null)
                { 
                    string msg = string.Format("打开图片文件({0})失败，请重新上传！", showName);
                    ShowTipWnd(msg);
                    return;
                }

                photoEditer.SetSourceImage(imageSrc);
            }
            catch (Exception ex)
            {

            } 
        }

        private void UploadBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            { 
                // The source file is opened first, so a missing or locked photoPath throws here
                // before the button is disabled. The exception is swallowed and no upload starts.
                FileStream fileStream = new FileStream(photoPath, FileMode.Open, FileAccess.Read);
                BinaryReader reader = new BinaryReader(fileStream);
                byte[] bData = reader.ReadBytes((int)fileStream.Length);

                // The button is disabled and IsUploading is set before the upload starts; the
                // failure branches in StartUploadPhotoFile call ResetBtnState to undo both.
                OkBtn.IsEnabled = false;
                OkBtn.Content = "上传中...";
                IsUploading = true;

                StartUploadPhotoFile();
            }
            catch (Exception ex)
            {

            } 
        }

        /// <summary>
        /// Validates and saves the crop synchronously on the calling UI thread, then hands the
        /// network part to a thread-pool work item so the window stays responsive during the
        /// upload.
        /// </summary>
        private void StartUploadPhotoFile()
        {
            string cacheFilePath = "";
            string cacheFileName = "";
            try
            {
                if (cutPhoto == null)
                {
                    ResetBtnState();
                    ShowTipWnd("头像裁剪失败，请重新裁剪！");
                    LogHelper.LogInfo("cut photo is null");
                    return;
                }

                cacheFileName = "";
                // Yields a full path and, through the out parameter, the bare file name. Both are
                // empty when photoName's extension is not .png or .jpg, which ends the upload
                // here.
                cacheFilePath = GetGuildLogoLocalCachePath(photoName, out cacheFileName);
                LogHelper.LogInfo(cacheFilePath);
                if (string.IsNullOrEmpty(cacheFilePath) || string.IsNullOrEmpty(cacheFileName))
                {
                    ResetBtnState();
                    ShowTipWnd("头像裁剪失败，请重新裁剪！");
                    return;
                }

                // Argument order matters here: the bare name supplies the extension that picks the
                // encoder, and the full path is where the file is written.
                bool isSuccess = SaveBitmapSourceToLocalFile(cutPhoto, cacheFileName, cacheFilePath);
                LogHelper.LogInfo(isSuccess.ToString());
                if (!isSuccess)
                {
                    ResetBtnState();
                    ShowTipWnd("头像裁剪失败，请重新裁剪！");
                    return;
                }

                ThreadPool.QueueUserWorkItem(delegate(object param)
                {
                    try
                    {
                        // Runs on a pool thread and rechecks that the saved file exists before the
                        // request is sent.
                        if (!File.Exists(cacheFilePath))
                        {
                            ResetBtnState();
                            ShowTipWnd("头像裁剪失败，请稍后重试！");
                            LogHelper.LogInfo(string.Format("{0} is not exist", cacheFilePath));
                            return;
                        }

                        int tokenType = 0;
                        string token = "";
                        // The token and its type come from FXService's user id; without a token
                        // the request is not sent.
                        ZENTERIX.UserId userId = FXService.Instance.UserId(true);
                        tokenType = userId.iTokenType;
                        token = userId.sToken;
                        LogHelper.LogInfo(string.Format("token empty={0}, type={1}", string.IsNullOrEmpty(token), tokenType));
                        if (string.IsNullOrEmpty(token))
                        {
                            ResetBtnState();
                            ShowTipWnd("头像裁剪失败，请稍后重试！");
                            return;
                        }

                        // The token is URL-encoded as UTF-8. Any apostrophe then becomes %27, and
                        // each "+" the encoder produced from a space becomes %20. For example, "a
                        // b+c" encodes to "a+b%2bc" and ends as "a%20b%2bc", because the literal
                        // plus was already %2b.
                        string tokenUrl = HttpUtility.UrlEncode(token, Encoding.UTF8);
                        tokenUrl = tokenUrl.Replace("'", "%27");
                        tokenUrl = tokenUrl.Replace("+", "%20");
                        string uploadUrl = string.Format("https://q.live-platform.example/channelmanage/index.php?m=ChannelManage&do=uploadChannelLogo&uid={0}&tokenType={1}&token={2}", myUid, tokenType, tokenUrl);

                        // Sends the cached file under its bare name; results is the raw reply text
                        // passed to AnalysisUploadResults.
                        string results = HttpClientManager.UploadFile(uploadUrl, cacheFilePath, cacheFileName); 
                        LogHelper.LogInfo(string.Format("uid={0}, results={1}", myUid, results));
                        // The button is restored before the reply is parsed, so it is re-enabled
                        // on success too, just before the window closes.
                        ResetBtnState();
                        photoUrl = AnalysisUploadResults(results);
                        if (string.IsNullOrEmpty(photoUrl))
                        {
                            ShowTipWnd("头像上传失败，请稍后重试！");
                        }
                        else
                        {
                            CloseWnd();
                        }

                        // The cached crop is removed after both success and a failed reply. It
                        // stays on disk when an exception jumps to the catch below.
                        if (File.Exists(cacheFilePath))
                        {
                            File.Delete(cacheFilePath);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message, 2);
                        ResetBtnState();
                    }
                }, cacheFilePath);
            }
            catch
            {

            } 
        }

        /// <summary>
        /// The restore is queued on the UI thread because this method is called from the pool
        /// thread as well as the UI thread. IsUploading is cleared inside the same queued action.
        /// </summary>
        private void ResetBtnState()
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    OkBtn.IsEnabled = true;
                    OkBtn.Content = "确认";
                    IsUploading = false;
                }
                    );
            }
            catch (Exception ex)
            {

            } 
        }

        /// <summary>
        /// Expects a JSON object whose "code" reads as 200 and whose "img" is non-empty, and
        /// returns that img value. {"code":200,"img":"x"} gives "x", and {"code":500} gives "". A
        /// missing code key or a non-object reply throws, is logged, and also gives "".
        /// </summary>
        private string AnalysisUploadResults(string ret)
        {
            try
            {
                if (string.IsNullOrEmpty(ret))
                {
                    return "";
                }

                JObject jo = (JObject)JsonConvert.DeserializeObject(ret);
                if (jo.GetValue("code").ToString() != "200")
                {
                    return "";
                }

                string url = jo.GetValue("img").ToString();
                if (string.IsNullOrEmpty(url))
                {
                    return "";
                }

                return url;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }

            return "";
        }

        /// <summary>
        /// Lets the user pick another photo. Checks run in order: the file exists, its size is
        /// positive, it is within 1024 * 1024 = 1,048,576 bytes, and it decodes.
        /// </summary>
        private void ReloadBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string fileName = "";
                string filePath = Tool.SelectedPhotoImage(out fileName);
                if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(fileName))
                {
                    return;
                }

                string showName = fileName;
                if (showName.Length >= 20)
                {
                    showName = fileName.Substring(0, 20);
                    showName += "...";
                }

                if (!System.IO.File.Exists(filePath))
                {
                    string msg = string.Format("选择的图片({0})不存在，请重新选择！", showName);
                    ShowTipWnd(msg);
                    return;
                }

                long fSize = Tool.GetFileSize(filePath);
                if (fSize <= 0)
                {
                    string msg = string.Format("打开图片({0})异常，请重新选择！", showName);
                    ShowTipWnd(msg);
                    return;
                }

                // A file of 1,048,577 bytes is rejected; one of exactly 1,048,576 bytes passes.
                if (fSize > 1024 * 1024)
                {
                    string msg = string.Format("图片文件({0})超出1M，请重新选择！", showName);
                    ShowTipWnd(msg);
                    return;
                }

                System.Windows.Media.Imaging.BitmapImage imageSrc = LoadImage(filePath);
                if (imageSrc == null)
                {
                    string msg = string.Format("打开图片文件({0})失败，请重新上传！", showName);
                    ShowTipWnd(msg);
                    return;
                }

                // The stored name and path change only after the image decodes. A rejected pick
                // therefore keeps the previous photo, and its extension, for the upload.
                photoName = fileName;
                photoPath = filePath;
                photoEditer.SetSourceImage(imageSrc);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            } 
        }

        /// <summary>
        /// LoadImage 载入图片
        /// </summary>
        /// <param name="photoPath">图片地址</param>
        /// <returns>BitmapImage</returns>
        private System.Windows.Media.Imaging.BitmapImage LoadImage(string photoPath)
        {
            // OnLoad caching reads the whole file during EndInit, so the file is not held open
            // afterwards. Freeze makes the bitmap read-only and usable from other threads. new Uri
            // needs an absolute path; a relative one throws, is logged, and yields null.
            try
            {
                System.Windows.Media.Imaging.BitmapImage bi = new System.Windows.Media.Imaging.BitmapImage();
                bi.BeginInit();
                bi.CacheOption = BitmapCacheOption.OnLoad;
                bi.UriSource = new Uri(photoPath);
                bi.EndInit();
                bi.Freeze();

                return bi;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }

            return null;
        }

        /// <summary>
        /// Builds a cache path under AppResCache\ZenterixGuildLogo, creating the folder if needed.
        /// The name is the current time to the second plus the lowercased extension, so "Logo.PNG"
        /// maps to a .png file. A .jpeg or .gif extension returns "" and leaves cacheFileName
        /// empty.
        /// </summary>
        private string GetGuildLogoLocalCachePath(string fileName, out string cacheFileName)
        {
            cacheFileName = "";
            try
            {
                string localPath = System.IO.Path.Combine(FXService.Instance.AppResCache, "ZenterixGuildLogo");
                if (!System.IO.Directory.Exists(localPath))
                {
                    System.IO.Directory.CreateDirectory(localPath);
                }

                string suffix = GetFileSuffix(fileName).ToLowerInvariant();
                if (string.IsNullOrEmpty(suffix) || (suffix != ".png" && suffix != ".jpg"))
                {
                    return "";
                }

                // Two crops saved within the same second get the same name, and the later save
                // overwrites the earlier file.
                cacheFileName = string.Format("{0:yyyy_MM_dd_HH_mm_ss}{1}", System.DateTime.Now, suffix);
                string filePath = System.IO.Path.Combine(localPath, cacheFileName);

                return filePath;
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }

            return "";
        }

        /// <summary>
        /// Returns the extension with its leading dot, such as ".jpg". A path that
        /// Path.GetExtension rejects is logged and yields "".
        /// </summary>
        private string GetFileSuffix(string fileName)
        {
            try
            {
                return System.IO.Path.GetExtension(fileName);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }

            return "";
        }

        /// <summary>
        /// fileName only supplies the extension, and cacheName is the output path. The extension
        /// check is case-sensitive, which works because GetGuildLogoLocalCachePath already
        /// lowercased the extension.
        /// </summary>
        private bool SaveBitmapSourceToLocalFile(System.Windows.Media.Imaging.BitmapSource cutSource, string fileName, string cacheName)
        {
            try
            {
                if (cutSource == null)
                {
                    return false;
                }

                string fSuffix = GetFileSuffix(fileName);
                if (string.IsNullOrEmpty(fSuffix) || (fSuffix != ".png" && fSuffix != ".jpg"))
                {
                    return false;
                }

                BitmapEncoder encoder = null;
                if (fSuffix == ".png")
                {
                    encoder = new PngBitmapEncoder();
                }
                else
                {
                    encoder = new JpegBitmapEncoder();
                }

                // Wraps the crop as the single frame; FileMode.Create truncates any existing file
                // at cacheName.
                encoder.Frames.Add(BitmapFrame.Create(cutSource));
                using (FileStream fs = new FileStream(cacheName, FileMode.Create))
                {
                    encoder.Save(fs);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }

            return false;
        }

        /// <summary>
        /// Called from the pool thread after a successful upload. Window.Close must run on the
        /// window's own thread, so the call is queued there.
        /// </summary>
        private void CloseWnd()
        {
            Helper.InvokeOnUIAsync(() => 
            {
                try
                {
                    this.Close();
                }
                catch (Exception ex)
                {

                }
            });
        }

        /// <summary>
        /// ShowTipWnd 显示提示
        /// </summary>
        /// <param name="tipText">提示文字</param>
        private void ShowTipWnd(string tipText)
        {
            try
            {
                // The tip is parented to AssociationViewModel.VM.MainWin rather than to this
                // window, and its cancel button is hidden.
                MsgBoxService.ShowAsync(new MsgBoxOption
                {
                    MsgText = tipText,
                    CancelVisible = false,
                    ParentWnd = AssociationViewModel.VM.MainWin
                });
            }
            catch (Exception ex)
            {

            }
        }
    }
}
