/*
 * Plays a face-ad frame animation. Setting AdvInfo to FaceAdvertiseInfo JSON records the ad type,
 * game id, loop flag and fallback image, then asks the shared FaceResourceFactory to fetch the
 * frames. The factory answers through InvokeFaceResource, which every instance subscribes to, so
 * each control filters by ad type and game id before it starts a 100 ms timer. Each tick is
 * marshalled to the UI thread, advances the frame index and invalidates the control. OnRender then
 * draws the current frame or the fallback image. Start, finish and error are reported through
 * three FaceParameter callbacks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Zenterix.Advertise.PatFace.Model;
using BelvaTra.Log;
using BelvaTra.Tools;
using BelvaTra.UI;
using Timer = System.Timers.Timer;

namespace Zenterix.Advertise.PatFace.UI
{
    public class FaceAnimation : UserControl
    {
        private const string LogTag = "PatFace";

        /// <summary>
        /// This is the process-wide singleton, so frame lists, download state and the resource
        /// callback are shared with every other FaceAnimation.
        /// </summary>
        private readonly FaceResourceFactory _resMgr = FaceResourceFactory.Instance;

        private Timer _animationTimer;
        /// <summary>
        /// True while the timer is advancing frames. A second success callback is ignored while it
        /// is set, and the finalizer uses it to decide whether to dispose the timer.
        /// </summary>
        private bool _start;
        /// <summary>
        /// Directory the factory unpacks this ad's frames into; it is also the key into the
        /// factory's frame cache.
        /// </summary>
        private string _sCompressionPath = "";
        /// <summary>
        /// Index of the frame OnRender draws when the fallback image is not in use.
        /// </summary>
        private int _imageIndex;
        /// <summary>
        /// ClearData restores this same value. A factory callback matches only when its GameId
        /// equals this field.
        /// </summary>
        private int _iGameId = -1008;
        private PriviZa.EFaceAdType _faceAdType = PriviZa.EFaceAdType.EFace_Ad_Type_None;
        /// <summary>
        /// When true, OnRender draws _defaultImage instead of a factory frame. It is set for the
        /// fallback image and for the frozen last frame after a non-looping run.
        /// </summary>
        private bool _useDefaultImage;
        /// <summary>
        /// Frame count read from the factory when playback starts; at zero each timer tick does
        /// nothing.
        /// </summary>
        private int _allImageIndex;
        private bool _isLoop;
        private string _defaultImageUrl = "";
        private BitmapImage _defaultImage;

        /// <summary>
        /// 动画执行完毕回调方法
        /// </summary>
        public Action<FaceParameter> InvokeFaceAnimationFinish { get; set; }

        /// <summary>
        /// 动画开始回调方法
        /// </summary>
        public Action<FaceParameter> InvokeFaceAnimationStart { get; set; }

        /// <summary>
        /// 动画执行异常回调方法
        /// </summary>
        public Action<FaceParameter> InvokeFaceAnimationError { get; set; }

        /// <summary>
        /// 图片动画Dictionary
        /// Key: 图片url的MD5处理
        /// Value: 图片动画 由远程或本地文件加载生成
        /// </summary>
        private readonly Dictionary<string, BitmapImage> _mapIconImage = new Dictionary<string, BitmapImage>();

        public FaceAnimation()
        {
            // The subscription is made in the constructor so callbacks arrive even before Loaded.
            // Loaded removes the handler and adds it again, so a control that is unloaded and
            // loaded again ends with exactly one subscription. Unloaded detaches it so the
            // singleton stops calling a removed control.
            _resMgr.InvokeFaceResource += OnInvokeFaceResource;
            Loaded += (s, e) =>
            {
                _resMgr.InvokeFaceResource -= OnInvokeFaceResource;
                _resMgr.InvokeFaceResource += OnInvokeFaceResource;
            };
            Unloaded += (s, e) => _resMgr.InvokeFaceResource -= OnInvokeFaceResource;
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~FaceAnimation()
        {
            // Only a running animation has its timer disposed here; a timer that was stopped is
            // left as it is.
            if (_start)
            {
                DisposeTimer();
            }
        }

        /// <summary>
        /// 清理数据
        /// </summary>
        public void ClearData()
        {
            try
            {
                // Init stops the timer and resets the frame index. The remaining state then goes
                // back to its field initial values, while the _mapIconImage cache is kept.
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
            catch (Exception e)
            {
                LogUtils.Error(LogTag, $"ClearData Exception: {e.Message}");
            }
        }

        /// <summary>
        /// 动画初始化
        /// </summary>
        private void Init()
        {
            // The timer is stopped, not disposed, so OnInvokeFaceResource can start the same
            // instance again.
            _start = false;
            _imageIndex = 0;
            _animationTimer?.Stop();
        }

        /// <summary>
        /// 释放动画定时器
        /// </summary>
        private void DisposeTimer()
        {
            // After the timer is disposed and set to null, the next playback start creates a new
            // one.
            if (_animationTimer != null)
            {
                _animationTimer.Stop();
                _animationTimer.Dispose();
                _animationTimer = null;
            }
        }

        /// <summary>
        /// 素材资源回调方法(回调方法)
        /// </summary>
        /// <param name="result">下载资源结果</param>
        /// <param name="parameter">拍脸参数</param>
        private void OnInvokeFaceResource(bool result, FaceParameter parameter)
        {
            try
            {
                if (parameter == null)
                {
                    return;
                }

                var faceAdType = parameter.FaceAdType;
                // Every FaceAnimation receives every factory callback. Only a control whose
                // current ad type and game id match the parameter reacts, and the None type never
                // matches.
                if (faceAdType == PriviZa.EFaceAdType.EFace_Ad_Type_None ||
                    faceAdType != _faceAdType || parameter.GameId != _iGameId)
                {
                    return;
                }

                // Start is reported before the result is checked, so owners see it for failed
                // downloads too, followed later by finish or error from the fallback path.
                InvokeFaceAnimationStart?.Invoke(parameter);
                if (!result)
                {
                    // The fallback load is queued onto the UI thread because its result
                    // invalidates the control.
                    BelvaTra.UI.Helper.InvokeOnUIAsync(DownLoadDefaultImage);
                    LogUtils.Log(LogTag, $"face advertise animation fail, face url download fail. 拍脸位置:{_faceAdType}, 游戏品类:{parameter.GameId}");
                    return;
                }

                // A success callback that arrives while frames are already playing leaves the
                // running animation alone.
                if (!_start)
                {
                    _useDefaultImage = false;
                    // The count comes from the factory cache keyed by _sCompressionPath. Zero
                    // means no frames were loaded, for example a directory holding only the cfg
                    // marker, and then the fallback image is used instead.
                    _allImageIndex = _resMgr.GetSourceResourceCount(_sCompressionPath);
                    if (_allImageIndex == 0)
                    {
                        BelvaTra.UI.Helper.InvokeOnUIAsync(DownLoadDefaultImage);
                        LogUtils.Log(LogTag, $"face advertise animation fail, face resource read fail, index is zero. 拍脸位置:{_faceAdType}, 游戏品类:{parameter.GameId}");
                        return;
                    }

                    Init();

                    // The timer is created once and then reused: Init only stops it, and only
                    // DisposeTimer drops it. Elapsed fires on a thread-pool thread, which is why
                    // the handler marshals its work to the UI thread.
                    if (_animationTimer == null)
                    {
                        // 100 ms per tick gives 10 frames a second.
                        _animationTimer = new Timer {Interval = 100};
                        _animationTimer.Elapsed += AnimationTimer_Elapsed;
                    }

                    _start = true;
                    _animationTimer.Start();
                }
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, $"OnInvokeFaceResource Exception: {e.Message}");
            }
        }

        #region Property Region

        /// <summary>
        /// Input of the control: a JSON string of a FaceAdvertiseInfo. Every change is routed
        /// through OnAdvInfoPropertyChange to DoAdvInfoChange.
        /// </summary>
        public string AdvInfo
        {
            get => (string) GetValue(AdvInfoProperty);
            set => SetValue(AdvInfoProperty, value);
        }

        public static readonly DependencyProperty AdvInfoProperty =
            DependencyProperty.Register(nameof(AdvInfo),
                typeof(string),
                typeof(FaceAnimation),
                new PropertyMetadata("",
                    OnAdvInfoPropertyChange));

        /// <summary>
        /// The dependency-property callback is static, so it forwards to the instance and ignores
        /// owners that are not a FaceAnimation.
        /// </summary>
        private static void OnAdvInfoPropertyChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var faceAnimation = d as FaceAnimation;
            faceAnimation?.DoAdvInfoChange();
        }

        /// <summary>
        /// 广告信息变化
        /// </summary>
        private void DoAdvInfoChange()
        {
            try
            {
                // Blank input resets the control to its initial state and stops any animation, so
                // later renders draw nothing.
                if (string.IsNullOrWhiteSpace(AdvInfo))
                {
                    ClearData();

                    LogUtils.Error(LogTag, "DoAdvInfoChange fail, AdvInfo is empty.");
                    return;
                }

                // JsonSerializer throws on malformed JSON, which the catch below logs. A literal
                // JSON null yields null and is handled here.
                var faceInfo = System.Text.Json.JsonSerializer.Deserialize<FaceAdvertiseInfo>(AdvInfo);
                if (faceInfo == null)
                {
                    LogUtils.Error(LogTag, "DoAdvInfoChange fail, info is invalid.");
                    return;
                }

                // These fields must be set before DownResources runs. The factory can call
                // OnInvokeFaceResource synchronously when the frames are already on disk, and the
                // filter compares the parameter against these fields.
                _isLoop = faceInfo.IsLoop;
                _faceAdType = faceInfo.FaceAdType;
                _defaultImageUrl = faceInfo.FaceAdvDefaultImgUrl;
                _iGameId = faceInfo.GameId;

                var sUrl = faceInfo.FaceAdvUrl;
                if (!string.IsNullOrWhiteSpace(sUrl))
                {
                    var parameter = new FaceParameter
                    {
                        FaceAdType = _faceAdType,
                        GameId = _iGameId
                    };

                    // Init stops any previous animation and clears _start, so the next success
                    // callback for the new URL can start playback.
                    Init();
                    // This must be stored before DownResources for the same reason: a synchronous
                    // callback reads the frame count through this path.
                    _sCompressionPath = _resMgr.GetCompressionPath(sUrl);
                    _resMgr.DownResources(sUrl, parameter);
                }
                else
                {
                    // With no animation URL, the control goes straight to the fallback image.
                    DownLoadDefaultImage();
                    LogUtils.Log(LogTag, $"face advertise animation fail, face url is empty. 拍脸位置:{_faceAdType}");
                }
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, $"DoAdvInfoChange Exception: {e.Message}");
            }
        }

        /// <summary>
        /// 下载素材失败时,下载默认图片进行展示
        /// </summary>
        private void DownLoadDefaultImage()
        {
            try
            {
                // Without a fallback URL nothing is shown, and neither the finish callback nor the
                // error callback fires.
                if (string.IsNullOrWhiteSpace(_defaultImageUrl))
                {
                    LogUtils.Error(LogTag, "DownLoadDefaultImage fail, _defaultImagePath is empty.");

                    return;
                }

                // Size used for the cache key and passed on as the image height, with width 0. It
                // is 100 by default and 448 for the centered face ad, so the key reads like
                // "0-448-" followed by the hash.
                var iIconSize = 100;
                if (_faceAdType == PriviZa.EFaceAdType.EFace_Ad_Type_Face)
                {
                    // 居中拍脸广告默认图片特殊处理
                    iIconSize = 448;
                }

                var sFloatBallMd5 = GetUrlMd5(_defaultImageUrl, 0, iIconSize);
                GetFileCacheImageOrDownLoad(sFloatBallMd5, _defaultImageUrl, 0, iIconSize, (key, image) =>
                {
                    try
                    {
                        var parameter = new FaceParameter
                        {
                            FaceAdType = _faceAdType,
                            GameId = _iGameId
                        };

                        // The key check ties the result to the request that produced it. A null
                        // image, meaning the load failed, reports error instead of finish.
                        if (key == sFloatBallMd5 && image != null)
                        {
                            _defaultImage = image;
                            _useDefaultImage = true;

                            InvalidateVisual();
                            InvokeFaceAnimationFinish?.Invoke(parameter);
                        }
                        else
                        {
                            InvokeFaceAnimationError?.Invoke(parameter);
                        }

                        // If frames started playing in the meantime they are stopped, so the
                        // control redraws the fallback image, or frame 0 when the fallback failed.
                        if (_start)
                        {
                            Init();
                            InvalidateVisual();
                        }
                    }
                    catch (Exception e)
                    {
                        LogUtils.Error(LogTag, $"GetFileCacheImageOrDownLoad Exception: {e.Message}");
                    }
                });
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, $"DownLoadDefaultImage Exception: {e.Message}");
            }
        }

        /// <summary>
        /// 根据URL获取唯一Key
        /// </summary>
        /// <param name="sUrl">文件地址</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <returns></returns>
        private string GetUrlMd5(string sUrl, int width, int height)
        {
            // Key format is width-height-md5. For example, width 0 and height 100 give "0-100-"
            // followed by the hash, so the same URL at different sizes gets separate cache
            // entries.
            var sMd5 = StringTools.NewGetStringMD5(sUrl);
            sMd5 = $"{width}-{height}-{sMd5}";

            return sMd5;
        }

        /// <summary>
        /// 从文件或网络远端加载图片
        /// </summary>
        /// <param name="sMd5">url的MD5处理</param>
        /// <param name="sUrl">图片远程地址</param>
        /// <param name="width">缩放图片的width</param>
        /// <param name="height">缩放图片的height</param>
        /// <param name="act">返回的Action</param>
        private async void GetFileCacheImageOrDownLoad(string sMd5, string sUrl, int width, int height, Action<string, BitmapImage> act)
        {
            // Lookup order is this control's memory map, then the file cache, then a download that
            // is also saved to file. The callback gets null when all of them fail, but it is never
            // reached for a blank URL, which returns early.
            BitmapImage bmp = null;
            try
            {
                if (string.IsNullOrWhiteSpace(sUrl))
                {
                    return;
                }

                lock (_mapIconImage)
                {
                    if (_mapIconImage.ContainsKey(sMd5))
                    {
                        bmp = _mapIconImage[sMd5];
                    }
                }

                if (bmp == null)
                {
                    bmp = ImageFunc.GetCacheImageFromFile(sUrl, width, height);
                }

                if (bmp == null)
                {
                    var ll = new ImageFunc.DownLoadImageInfo
                    {
                        Url = sUrl,
                        BusinessName = "FaceAdvEffect",
                        SaveFile = true,
                        ImageWidth = width,
                        ImageHeight = height
                    };

                    bmp = await ImageFunc.GetIconImageAsync(ll);
                }

                if (bmp != null)
                {
                    lock (_mapIconImage)
                    {
                        // Another call for the same key may have stored an image while this one
                        // awaited the download; the first stored image is kept.
                        if (!_mapIconImage.ContainsKey(sMd5))
                        {
                            _mapIconImage.Add(sMd5, bmp);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, $"GetFileCacheImageOrDownLoad Exception: {e.Message}");
            }

            // This runs after the catch as well, so the caller receives the key with null when any
            // step threw.
            act?.Invoke(sMd5, bmp);
        }

        #endregion

        /// <summary>
        /// 动画定时器回调方法
        /// </summary>
        private void AnimationTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // Guards the modulo below against a zero count, for example when a tick was
                    // queued before ClearData reset the count.
                    if (_allImageIndex <= 0)
                    {
                        return;
                    }

                    // The index advances before drawing and wraps around. With 5 frames,
                    // successive ticks give 1, 2, 3, 4, 0, 1 and so on.
                    _imageIndex++;
                    _imageIndex %= _allImageIndex;

                    // Non-looping: finish fires when the index reaches 10 (10 × 100 = 1000, about
                    // one second of ticks) or on the last frame. With 5 frames only the last-frame
                    // case applies, at index 4. With 20 frames it fires at 10 and again at 19. A
                    // single frame finishes on the first tick, because 1 % 1 = 0 equals count − 1.
                    if (!_isLoop)
                    {
                        var progress = _imageIndex * 100;
                        var isLast = _imageIndex == _allImageIndex - 1;

                        if (progress == 1000 || isLast)
                        {
                            var vParameter = new FaceParameter
                            {
                                FaceAdType = _faceAdType,
                                GameId = _iGameId
                            };

                            InvokeFaceAnimationFinish?.Invoke(vParameter);
                        }

                        // The last frame is copied into a standalone frozen image before the
                        // factory list is cleared, so the control keeps showing it. Playback then
                        // stops, and the frames are freed for every control that shares this path.
                        if (isLast)
                        {
                            var imageSource = _resMgr.GetImageSource(_imageIndex, _sCompressionPath);
                            if (imageSource != null)
                            {
                                _defaultImage = GetLastFrameImage(imageSource);
                            }

                            _useDefaultImage = true;
                            Init();
                            _resMgr.ClearSourceResource(_sCompressionPath);
                        }
                    }

                    InvalidateVisual();
                }
                catch (Exception ex)
                {
                    LogUtils.Error(LogTag, $"AnimationTimer_Elapsed Exception: {ex.Message}");
                }
            });
        }

        /// <summary>
        /// 获取最后一帧图片
        /// PS: 一定要freeze,否则无法被主线程访问
        /// </summary>
        /// <param name="img">原始图片</param>
        /// <returns></returns>
        private BitmapImage GetLastFrameImage(BitmapImage img)
        {
            try
            {
                // Re-encoding to PNG and decoding with OnLoad gives an image detached from the
                // factory's list, so clearing those frames right after does not affect it.
                BitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(img));

                byte[] bitmapData;
                using (var ms = new MemoryStream())
                {
                    encoder.Save(ms);
                    bitmapData = ms.ToArray();

                    ms.Seek(0, SeekOrigin.Begin);
                }

                var cloneImg = new BitmapImage();
                cloneImg.BeginInit();
                cloneImg.CacheOption = BitmapCacheOption.OnLoad;
                cloneImg.StreamSource = new MemoryStream(bitmapData);
                cloneImg.EndInit();
                cloneImg.Freeze();

                return cloneImg;
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, $"GetLastFrameImage Exception: {e.Message}");
            }

            return null;
        }

        /// <summary>
        /// 重绘
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                // The fallback or last-frame image is used when _useDefaultImage is set; otherwise
                // the current factory frame is used. A missing list or an out-of-range index gives
                // null, and then nothing is drawn. The image is stretched over the control's full
                // size.
                var image = _defaultImage;

                if (!_useDefaultImage)
                {
                    image = _resMgr.GetImageSource(_imageIndex, _sCompressionPath);
                }

                if (image != null)
                {
                    dc.DrawImage(image, new Rect(0, 0, ActualWidth, ActualHeight));
                }
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, $"OnRender Exception: {e.Message}");
            }
        }
    }
}
