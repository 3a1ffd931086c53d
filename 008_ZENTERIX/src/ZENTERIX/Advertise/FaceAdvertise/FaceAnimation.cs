/*
 * A WPF control that plays a frame-by-frame face advertisement animation, or shows one default
 * image instead. Setting AdvInfo parses JSON settings, works out the compression path and asks the
 * shared FaceResourceFactory to download the frames. The factory's callback starts a 100 ms timer
 * if frames exist. Each tick advances the frame index on the UI thread and invalidates the visual,
 * and OnRender draws either the factory's current frame or the default image. A failed download, a
 * zero frame count or an empty URL loads the default image, which reports finish or error through
 * the Invoke* actions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BelvaTra.Log;
using BelvaTra.Tools;
using BelvaTra.UI;

namespace Zenterix.Advertise.FaceAdvertise
{
    /// <summary>
    /// 过场动画
    /// </summary>
    public class FaceAnimation : UserControl
    {
        /// <summary>
        /// 拍脸资源管理类
        /// </summary>
        private readonly FaceResourceFactory _resMgr = FaceResourceFactory.Instance;

        /// <summary>
        /// 素材地址
        /// </summary>
        private string _sCompressionPath = "";

        /// <summary>
        /// 拍脸广告定时器
        /// </summary>
        private Timer _animationTimer;

        /// <summary>
        /// 动画开始、结束标记
        /// </summary>
        private bool _start;

        /// <summary>
        /// 图片位置
        /// </summary>
        private int _imageIndex;

        /// <summary>
        /// 标记使用默认图片
        /// </summary>
        private bool _useDefaultImage;

        /// <summary>
        /// 全部图片
        /// </summary>
        private int _allImageIndex;

        /// <summary>
        /// 是否循环播放过场动画
        /// </summary>
        private bool _isLoop;

        /// <summary>
        /// 游戏ID
        /// </summary>
        private int _iGameId = -1008;

        /// <summary>
        /// 拍脸位置
        /// </summary>
        private PriviZa.EFaceAdType _faceAdType = PriviZa.EFaceAdType.EFace_Ad_Type_None;

        /// <summary>
        /// 图片地址
        /// </summary>
        private string _defaultImageUrl = "";

        /// <summary>
        /// 默认图片
        /// </summary>
        private BitmapImage _defaultImage;

        /// <summary>
        /// 图片集合 - key = width-height-md5, value = BitmapImage
        /// </summary>
        private readonly Dictionary<string, BitmapImage> _mapIconImage = new Dictionary<string, BitmapImage>();

        /// <summary>
        /// Holds a JSON string for Model.FaceAdvertiseInfo, and each change runs DoAdvInfoChange.
        /// WPF calls the callback only when the value actually changes, so setting the same string
        /// twice does not reload anything.
        /// </summary>
        public static readonly DependencyProperty AdvInfoProperty =
            DependencyProperty.Register("AdvInfo", typeof(string), typeof(FaceAnimation),
                new PropertyMetadata("", OnAdvInfoPropertyChange));

        /// <summary>
        /// Finish is raised when the default image loads. In non-looping playback it is also raised
        /// at the 1000 ms frame and at the last frame, so it can fire twice in one playback.
        /// </summary>
        public Action<FaceParameter> InvokeFaceAnimationFinish { get; set; }
        /// <summary>
        /// Raised by OnInvokeFaceResource for every matching callback, before the download result
        /// is checked, so a failed download still announces a start.
        /// </summary>
        public Action<FaceParameter> InvokeFaceAnimationStart { get; set; }
        /// <summary>
        /// Raised only when the default image cannot be obtained.
        /// </summary>
        public Action<FaceParameter> InvokeFaceAnimationError { get; set; }

        public FaceAnimation()
        {
            // The handler is attached to the shared factory instance, detached on unload and
            // attached again on load.
            _resMgr.InvokeFaceResource += OnInvokeFaceResource;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler before adding it keeps it attached once, even though the
            // constructor already attached it and Loaded can fire more than once. Removing a
            // handler that is not attached does nothing.
            _resMgr.InvokeFaceResource -= OnInvokeFaceResource;
            _resMgr.InvokeFaceResource += OnInvokeFaceResource;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Detaching means the factory's event no longer reaches this control while it is out
            // of the tree. OnLoaded attaches it again.
            _resMgr.InvokeFaceResource -= OnInvokeFaceResource;
        }

        ~FaceAnimation()
        {
            // The finalizer disposes the timer only while an animation is marked as running.
            if (_start)
            {
                DisposeTimer();
            }
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public void ClearData()
        {
            try
            {
                // Init stops playback and resets the frame index. The remaining fields return to
                // their initial values, so later factory callbacks for the old ad type and game ID
                // no longer match. Images cached in _mapIconImage are kept.
                Init();
                _sCompressionPath = "";
                _useDefaultImage = false;
                _allImageIndex = 0;
                _isLoop = false;
                _iGameId = -1008;
                _faceAdType = PriviZa.EFaceAdType.EFace_Ad_Type_None;
                _defaultImageUrl = "";
                _defaultImage = null;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"[FaceAdvertise] ClearData Exception: {ex.Message}");
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            _start = false;
            _imageIndex = 0;
            // The timer is stopped but not disposed, so OnInvokeFaceResource can restart the same
            // instance. The frame count and the default-image flag are left unchanged.
            _animationTimer?.Stop();
        }

        private void DisposeTimer()
        {
            if (_animationTimer == null)
            {
                return;
            }

            _animationTimer.Stop();
            _animationTimer.Dispose();
            _animationTimer = null;
        }

        /// <summary>
        /// 加载图片资源回调
        /// </summary>
        private void OnInvokeFaceResource(bool result, FaceParameter parameter)
        {
            try
            {
                if (parameter == null)
                {
                    return;
                }

                var faceAdType = parameter.FaceAdType;
                // A callback is ignored unless it carries a real ad type and both its ad type and
                // game ID match the values from the last AdvInfo. This matters because the factory
                // is shared by every FaceAnimation instance.
                if (faceAdType == PriviZa.EFaceAdType.EFace_Ad_Type_None || faceAdType != _faceAdType ||
                    parameter.GameId != _iGameId)
                {
                    return;
                }

                InvokeFaceAnimationStart?.Invoke(parameter);
                if (!result)
                {
                    // The default image is loaded through Helper.InvokeOnUIAsync rather than being
                    // called directly from the callback.
                    Helper.InvokeOnUIAsync(DownLoadDefaultImage);
                    LogUtils.Log("Advertise",
                        $"[FaceAdvertise] face advertise animation fail, face url download fail. 拍脸位置:{_faceAdType}, 游戏品类:{parameter.GameId}");
                    return;
                }

                // A callback that arrives while frames are already playing is ignored, so playback
                // does not restart from the beginning.
                if (_start)
                {
                    return;
                }

                _useDefaultImage = false;
                // Counts the frames stored for the current path. Zero means there is nothing to
                // animate, so the default image is used instead.
                _allImageIndex = _resMgr.GetSourceResourceCount(_sCompressionPath);
                if (_allImageIndex == 0)
                {
                    Helper.InvokeOnUIAsync(DownLoadDefaultImage);
                    LogUtils.Log("Advertise",
                        $"[FaceAdvertise] face advertise animation fail, face resource read fail, index is zero. 拍脸位置:{_faceAdType}, 游戏品类:{parameter.GameId}");
                    return;
                }

                // A single timer is created and reused. Its 100 ms interval gives ten frames per
                // second, which is the unit used by the duration check in AnimationTimer_Elapsed.
                Init();
                if (_animationTimer == null)
                {
                    _animationTimer = new Timer();
                    _animationTimer.Interval = 100;
                    _animationTimer.Elapsed += AnimationTimer_Elapsed;
                }

                _start = true;
                _animationTimer.Start();
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"[FaceAdvertise] OnInvokeFaceResource Exception: {ex.Message}");
            }
        }

        public string AdvInfo
        {
            get => (string) GetValue(AdvInfoProperty);
            set => SetValue(AdvInfoProperty, value);
        }

        private static void OnAdvInfoPropertyChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var obj = d as FaceAnimation;
            obj?.DoAdvInfoChange();
        }

        /// <summary>
        /// 信息改变，重新加载图片
        /// </summary>
        private void DoAdvInfoChange()
        {
            try
            {
                // An empty or whitespace AdvInfo clears every setting and stops playback, leaving
                // nothing to draw except images already set.
                if (string.IsNullOrWhiteSpace(AdvInfo))
                {
                    ClearData();
                    LogUtils.Error("Advertise", "[FaceAdvertise] DoAdvInfoChange fail, AdvInfo is empty.");
                    System.Diagnostics.Trace.WriteLine("AdvInfo is empty.");
                    return;
                }

                // Malformed JSON throws and is logged by the catch below. The JSON literal null
                // produces a null info.
                var info = System.Text.Json.JsonSerializer.Deserialize<Model.FaceAdvertiseInfo>(AdvInfo);
                if (info == null)
                {
                    LogUtils.Error("Advertise", "[FaceAdvertise] DoAdvInfoChange fail, info is invalid.");
                    return;
                }

                // 过场动画
                _isLoop = info.IsLoop;
                _faceAdType = info.FaceAdType;
                _defaultImageUrl = info.FaceAdvDefaultImgUrl;
                _iGameId = info.GameId;
                var sUrl = info.FaceAdvUrl;
                if (!string.IsNullOrWhiteSpace(sUrl))
                {
                    var parameter = new FaceParameter {FaceAdType = _faceAdType, GameId = _iGameId};
                    var sNewPath = _resMgr.GetCompressionPath(sUrl);
                    // When the URL maps to a different path during playback, the timer stops and
                    // the frame count drops to zero. Ticks then do nothing until the factory
                    // callback for the new path starts playback again. If the path is unchanged,
                    // playback continues and the callback is ignored because _start is set.
                    if (_start && sNewPath != _sCompressionPath)
                    {
                        Init();
                        _allImageIndex = 0;
                    }

                    _sCompressionPath = sNewPath;
                    // The factory reports the result through OnInvokeFaceResource with this
                    // parameter, which is how the ad type and game ID filter matches the request.
                    _resMgr.DownResources(sUrl, parameter);
                }
                else
                {
                    // This runs directly rather than being queued, because it is already inside
                    // the property-change path.
                    DownLoadDefaultImage();
                    LogUtils.Log("Advertise",
                        $"[FaceAdvertise] face advertise animation fail, face url is empty. 拍脸位置:{_faceAdType}");
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"[FaceAdvertise] DoAdvInfoChange Exception: {ex.Message}");
            }
        }

        /// <summary>
        /// 加载默认图片
        /// </summary>
        private void DownLoadDefaultImage()
        {
            string sFloatBallMd5 = string.Empty;
            try
            {
                if (string.IsNullOrWhiteSpace(_defaultImageUrl))
                {
                    LogUtils.Error("Advertise",
                        "[FaceAdvertise] DownLoadDefaultImage fail, _defaultImagePath is empty.");
                    return;
                }

                var imgHeight = 100;
                // The image is requested with height 448 for the JiesuanDialog ad type and 100
                // otherwise, with width 0 in both cases.
                if (_faceAdType == PriviZa.EFaceAdType.EFace_Ad_Type_JiesuanDialog)
                {
                    imgHeight = 448;
                }

                // The key is built from the same width and height passed to the load, so the
                // callback can compare it with the key it receives.
                sFloatBallMd5 = GetUrlMd5(_defaultImageUrl, 0, imgHeight);
                // 从cache中读取图片
                GetFileCacheImageOrDownLoad(sFloatBallMd5, _defaultImageUrl, 0, imgHeight, (key, image) =>
                {
                    try
                    {
                        var param = new FaceParameter {FaceAdType = _faceAdType, GameId = _iGameId};
                        // The default image counts as loaded only when the returned key matches
                        // and an image exists. Otherwise Error is raised and the current image
                        // state is left unchanged.
                        if (key == sFloatBallMd5 && image != null)
                        {
                            _defaultImage = image;
                            _useDefaultImage = true;
                            InvalidateVisual();
                            // 拍脸广告回调
                            InvokeFaceAnimationFinish?.Invoke(param);
                        }
                        else
                        {
                            InvokeFaceAnimationError?.Invoke(param);
                        }

                        // Any running animation is stopped so that its timer no longer advances
                        // frames after the fallback.
                        if (_start)
                        {
                            Init();
                            InvalidateVisual();
                        }
                    }
                    catch (Exception exception)
                    {
                        LogUtils.Error("Advertise",
                            $"[FaceAdvertise] GetFileCacheImageOrDownLoad Exception: {exception.Message}");
                    }
                });
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"[FaceAdvertise] DownLoadDefaultImage Exception: {ex.Message}");
            }
        }

        private string GetUrlMd5(string sUrl, int width, int height)
        {
            var sMd5 = StringTools.NewGetStringMD5(sUrl);
            // The key combines size and hash. For example, width 0 and height 448 produce "0-448-"
            // followed by the hash string that StringTools returns for the URL.
            sMd5 = $"{width}-{height}-{sMd5}";
            return sMd5;
        }

        /// <summary>
        /// 先从map中读取对应图片文件的 BitmapImage，未读到再从文件读取，文件未读到再从网络中下载
        /// </summary>
        /// <param name="sMd5">图片文件对应的MD5值</param>
        /// <param name="sUrl">图片URL地址</param>
        /// <param name="width">图片宽度</param>
        /// <param name="height">图片高度</param>
        /// <param name="act">方法句柄</param>
        private async void GetFileCacheImageOrDownLoad(string sMd5, string sUrl, int width, int height,
            Action<string, BitmapImage> act)
        {
            // Sources are tried in order (memory map, then file cache, then network), and the
            // first non-null image wins. Because the method is async void, exceptions are caught
            // inside it. An empty URL returns before act is called, while an exception still
            // reaches act with whatever bmp holds, possibly null.
            BitmapImage bmp = null;
            try
            {
                if (string.IsNullOrWhiteSpace(sUrl))
                {
                    return;
                }

                // 从map中读取对应的BitmapImage
                lock (_mapIconImage)
                {
                    // The map is only read or written inside a lock on itself.
                    if (_mapIconImage.ContainsKey(sMd5))
                    {
                        bmp = _mapIconImage[sMd5];
                    }
                }

                // 从文件读取图片为BitmapImage
                if (bmp == null)
                {
                    bmp = ImageFunc.GetCacheImageFromFile(sUrl, width, height);
                }

                // 从网络下载图片为BitmapImage
                if (bmp == null)
                {
                    bmp = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo
                    {
                        Url = sUrl,
                        BusinessName = "FaceAdvEffect",
                        SaveFile = true,
                        ImageWidth = width,
                        ImageHeight = height
                    });
                }

                if (bmp != null)
                {
                    // 把读取的BitmapImage增加到map中
                    lock (_mapIconImage)
                    {
                        // If an image for the key was stored while this call was loading, the
                        // earlier image is kept.
                        if (!_mapIconImage.ContainsKey(sMd5))
                        {
                            _mapIconImage.Add(sMd5, bmp);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogUtils.Error("Advertise",
                    "[FaceAdvertise]GetFileCacheImageOrDownLoad Exception: " + exception.Message);
            }

            var action = act;
            action?.Invoke(sMd5, bmp);
        }

        private void AnimationTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer fires off the UI thread, so the frame index, the fields and
            // InvalidateVisual are all handled inside the UI-thread callback.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (_allImageIndex <= 0)
                    {
                        return;
                    }

                    _imageIndex++;
                    // The index wraps modulo the frame count. With 25 frames it runs 1 to 24 and
                    // then returns to 0, and looping playback goes on like this indefinitely.
                    _imageIndex = _imageIndex % _allImageIndex;
                    if (!_isLoop)
                    {
                        var duration = _imageIndex * 100;
                        var isLastImg = _imageIndex == _allImageIndex - 1;
                        // Duration is the frame index times 100 ms. With 25 frames, Finish is
                        // raised at index 10 and again at index 24. With 8 frames, index 10 is
                        // never reached, so only index 7 raises it.
                        if (duration == 1000 || isLastImg)
                        {
                            var parameter = new FaceParameter {FaceAdType = _faceAdType, GameId = _iGameId};
                            InvokeFaceAnimationFinish?.Invoke(parameter);
                        }

                        // 播放完毕要清空资源
                        if (isLastImg)
                        {
                            // The last frame is copied before ClearSourceResource releases the
                            // frames, and _useDefaultImage makes OnRender keep showing that copy.
                            // If the copy fails, _defaultImage becomes null and nothing is drawn.
                            var source = _resMgr.GetImageSource(_imageIndex, _sCompressionPath);
                            if (source != null)
                            {
                                _defaultImage = GetLastFrameImage(source);
                            }

                            _useDefaultImage = true;
                            Init();
                            _resMgr.ClearSourceResource(_sCompressionPath);
                        }
                    }

                    InvalidateVisual();
                }
                catch (Exception exception)
                {
                    LogUtils.Error("Advertise",
                        "[FaceAdvertise] AnimationTimer_Elapsed Exception: " + exception.Message);
                }
            });
        }

        /// <summary>
        /// 获取图片最后一帧
        /// </summary>
        private BitmapImage GetLastFrameImage(BitmapImage img)
        {
            try
            {
                // Re-encoding to PNG bytes and decoding them with OnLoad caching produces an
                // independent image. Freeze makes it read-only and usable across threads. It
                // returns null on any failure.
                BitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(img));
                byte[] buffer;
                using (MemoryStream ms = new MemoryStream())
                {
                    encoder.Save(ms);

                    buffer = ms.ToArray();
                    ms.Seek(0, SeekOrigin.Begin);
                }

                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.StreamSource = new MemoryStream(buffer);
                bitmapImage.EndInit();
                bitmapImage.Freeze();
                return bitmapImage;
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", "[FaceAdvertise] GetLastFrameImage Exception: " + e.Message);
            }

            return null;
        }

        /// <summary>
        /// 绘制我的图片
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                // Draws the default image while the flag is set, and otherwise the factory's frame
                // at the current index and path. The image is stretched to ActualWidth by
                // ActualHeight, and a null image draws nothing.
                var resultMemory = _defaultImage;

                if (!_useDefaultImage)
                {
                    resultMemory = _resMgr.GetImageSource(_imageIndex, _sCompressionPath);
                }

                if (resultMemory != null)
                {
                    dc.DrawImage(resultMemory, new Rect(0, 0, ActualWidth, ActualHeight));
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", "[FaceAdvertise] OnRender Exception: " + e.Message);
            }
        }
    }
}
