/*
 * Plays one activity effect as a video overlay with a combo counter, and falls back to a static
 * error image when the video is missing, fails, stalls or never opens. A caller fills the control
 * with UpdateEffectItem, which copies data into a reused model with preallocated slots. It then
 * calls InitItemLayout to open the video and store a finish callback, and BeginAnimation to start
 * playback and a 60 ms timer. Media events and the timer move cuyrShowType between waiting, video
 * and static image, and UpdateCombo can extend a running effect by setting a replay flag near its
 * end. Every way of ending goes through PlayFinish, which runs Clear and then the stored callback.
 */
using System;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;
using Zenterix.PropModule.Model.Effect;
using Zenterix.MediaPlay;
using BelvaTra;
using BelvaTra.UI;

namespace Zenterix.PropModule.LocalUI.Effect
{
    /// <summary>
    /// BaseActivityEffectCtrl.xaml 的交互逻辑
    /// </summary>

    public partial class BaseActivityEffectCtrl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Current display mode. OnTimer and UpdateCombo branch on it, and MediaOpened,
        /// OnPlayVideoFail and Clear set it.
        /// </summary>
        enum DiyPlayType
        {
            diy_null = 0,       //还没播放
            diy_video = 1,     //播视频特效
            diy_staticImg = 2,     //播静帧图片特效，出错时
        }

        /// <summary>
        /// Timer interval. Every tick count in this class is in these units, so 40 ticks is 2400 ms
        /// and 32 ticks is 1920 ms.
        /// </summary>
        public const int _timeTick = 60; //ms

        /// <summary>
        /// Size of both preallocated slot lists. It equals the image cap plus the text cap, so
        /// CopyActivityEffectModel never places more layout entries than there are slots.
        /// </summary>
        public const int _preAllocateItemCount = 20; //预分配20个

        public const int _preAllocateImgCount = 10; //最大使用个数限制为10个

        public const int _preAllocateTxtCount = 10; //最大使用个数限制为10个

        /// <summary>
        /// Number of ticks the static image stays up. It is only ever set to _kFailFrameCount,
        /// giving 40 × 60 ms = 2400 ms.
        /// </summary>
        private int _iCurrentFrameAmout; //当前总帧数

        private const int _kFailFrameCount = 40;

        private bool _bVideoFileExists;

        /// <summary>
        /// Reused model bound as DataContext. It is null until InitActivityEffect runs, and while
        /// it is null most methods do nothing or finish at once.
        /// </summary>
        private Model.Effect.NewActivityEffectModel _effectVm;

        private Timer _timer;

        /// <summary>
        /// Video length in milliseconds, read when the media opens. UpdateCombo compares it with
        /// _videoCurTime to decide whether playback is close to its end.
        /// </summary>
        private double _videoTotalTime;

        /// <summary>
        /// Last seen playback position in milliseconds. OnTimer treats an unchanged value across
        /// ticks as a stall.
        /// </summary>
        private double _videoCurTime;

        /// <summary>
        /// Reopen attempts made while still waiting for MediaOpened. Clear resets it, and so does
        /// the last attempt.
        /// </summary>
        private int _tryOpenCount;

        private const int _kTimeOutTickAmout = 40; //超时2s播放图片

        /// <summary>
        /// Consecutive ticks with no playback progress. Reaching _kTimeOutTickAmout switches to the
        /// static image.
        /// </summary>
        public int _timeoutTick;

        /// <summary>
        /// Static, so it is shared by all instances. It is set when a stall times out and cleared
        /// when any instance sees its video advance.
        /// </summary>
        public static bool _bPlayVideoTimeOutFail;

        DiyPlayType cuyrShowType;

        /// <summary>
        /// Finish callback from InitItemLayout. It runs after Clear, both on a normal end and when
        /// BeginAnimation finds no effect data.
        /// </summary>
        private System.Action _animFinsihCallBack;

        //静帧特效
        BitmapImage errorImage;

        /// <summary>
        /// The DataContext set here is a placeholder model until InitActivityEffect replaces it
        /// with _effectVm. InitItemLayout reads whichever one is current.
        /// </summary>
        public BaseActivityEffectCtrl()
        {
            DataContext = new NewActivityEffectModel();
            InitializeComponent();
            cuyrShowType = DiyPlayType.diy_null;
            // The timer starts disabled and, with AutoReset, fires every tick until Clear stops
            // it. System.Timers.Timer raises Elapsed on a thread-pool thread, and OnTimer wraps
            // its work in Helper.InvokeOnUI before touching controls.
            _timer = new Timer(_timeTick);
            _timer.Elapsed += OnTimer;
            _timer.AutoReset = true;
            _timer.Enabled = false;
        }

        /// <summary>
        /// Switches to the static image for a fixed 40 ticks. The error bitmap is fetched once and
        /// kept in the field across effects, so later failures reuse it. Does nothing when no
        /// effect data has been copied in.
        /// </summary>
        private void OnPlayVideoFail()
        {
            if (null == _effectVm)
                return;
            cuyrShowType = DiyPlayType.diy_staticImg;
            if (null == errorImage)
            {
                errorImage = GiftEffectResMgr.Instance.GetEffectErrorBitmapImage();
            }
            _iCurrentFrameAmout = _kFailFrameCount;
        }

        /// <summary>
        /// Returns this only when the current model has a resource id other than -1, and returns
        /// null otherwise or on an exception. With an existing video file it starts opening it, and
        /// the mode stays as it was (diy_null after construction or Clear) until MediaOpened or
        /// MediaFailed arrives. Without a file it goes straight to the static image.
        /// </summary>
        public UserControl InitItemLayout(System.Action callBack)
        {
            try
            {
                _animFinsihCallBack = callBack;
                if (DataContext is NewActivityEffectModel model
                    && model.iResourceId != -1)
                {
                    if (!string.IsNullOrEmpty(model.sVideoPath) &&
                        System.IO.File.Exists(model.sVideoPath))
                    {
                        _bVideoFileExists = true;
                        VideoElement.OpenMedia(model.sVideoPath);
                    }
                    else
                    {
                        _bVideoFileExists = false;
                        OnPlayVideoFail();                       
                    }
                    return this;
                }
            }
            catch (Exception ec)
            {
                LogHelper.LogError(ec.Message);
            }        
            
            return null;
        }
        
        /// <summary>
        /// Starts playback for data already copied in. It refreshes the combo display, plays the
        /// video only if the file was found, and starts the timer, which drives every later step.
        /// With no effect data it ends at once through Clear and the callback and still returns
        /// true; false means an exception was logged.
        /// </summary>
        public bool BeginAnimation()
        {
            try
            {
                if (null != _effectVm)
                {
                    ComboCtrl.UpdateCombo(_effectVm.iComboCount);
                    if(_bVideoFileExists)
                    {
                        VideoElement.PlayMedia();                       
                    }
                    if (!_timer.Enabled)
                    {
                        _timer.Start();
                    }
                }

                else
                {
                    Clear();
                    _animFinsihCallBack?.Invoke();
                }
                return true;
            }
            catch (Exception ec)
            {
                LogHelper.LogError(ec.Message);
            }          
            return false;
        }

        protected override void OnRender(DrawingContext dc)
        {
            try {
                base.OnRender(dc);
                if (null == _effectVm)
                    return;
                // In static mode the error image is drawn at its pixel size against the left edge,
                // with its bottom 20 px above the control's bottom. For ActualHeight 300 and a
                // 100×80 image the rect is (0, 200, 100, 80). OnTimer calls InvalidateVisual each
                // tick to repeat this.
                if (DiyPlayType.diy_staticImg == cuyrShowType)
                {
                    //加载异常时图片播放：仅播放一次
                    Rect rec = new Rect(0, ActualHeight - errorImage.PixelHeight - 20, errorImage.PixelWidth, errorImage.PixelHeight);
                    dc.DrawImage(errorImage, rec);
                }
            }
            catch(Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        /// <summary>
        /// Runs every 60 ms. With no effect data it finishes. Otherwise the video mode watches for
        /// stalls, the static image mode counts down its display time, and diy_null waits for the
        /// media to open.
        /// </summary>
        void OnTimer(object source, ElapsedEventArgs e)
        {
            try
            {
                Helper.InvokeOnUI(() =>
                {
                    if (null != _effectVm)
                    {
                        switch (cuyrShowType)
                        {
                            case DiyPlayType.diy_video:
                                // The position in milliseconds is compared with the value stored
                                // on the last tick where it moved. After 40 unchanged ticks in a
                                // row, about 2.4 s, the video is stopped and hidden and the mode
                                // switches to the static image. Any movement resets the count and
                                // shows the video again.
                                if (_videoCurTime == VideoElement.GetMediaPostion().TotalSeconds * 1000)
                                {
                                    _timeoutTick++;
                                    if(_timeoutTick >= _kTimeOutTickAmout)
                                    {
                                        _bPlayVideoTimeOutFail = true;
                                        VideoElement.StopMedia();
                                        VideoElement.CloseMedia();
                                        VideoElement.Visibility = Visibility.Collapsed;
                                        OnPlayVideoFail();
                                    }                                   
                                }                            
                                else {
                                    _bPlayVideoTimeOutFail = false;
                                    _timeoutTick = 0;
                                    _videoCurTime = VideoElement.GetMediaPostion().TotalSeconds * 1000;
                                    if(VideoElement.Visibility == Visibility.Collapsed)
                                        VideoElement.Visibility = Visibility.Visible;
                                }
                                break;
                            case DiyPlayType.diy_staticImg:
                                // Counts ticks of the static image. At 40 it restarts once from 0
                                // if UpdateCombo asked for a replay, clearing the flag so a second
                                // pass needs a new request; otherwise it finishes.
                                _effectVm.iFrameIndex++;
                                if (_effectVm.iFrameIndex >= _iCurrentFrameAmout)
                                {
                                    if (_effectVm.bNeedReplay)
                                    {
                                        _effectVm.bNeedReplay = false;
                                        _effectVm.iFrameIndex = 0;
                                        InvalidateVisual();
                                    }
                                    else
                                    {                                  
                                        PlayFinish();
                                    }
                                }
                                else
                                {
                                    InvalidateVisual();
                                }                           
                                break;
                            case DiyPlayType.diy_null:
                                // Here iFrameIndex counts waiting ticks. Every 32 ticks, about 1.9
                                // s, the video is reopened, at most twice: with _tryOpenCount at 0
                                // and at 1 it reopens, and at 2 it resets and finishes. A video
                                // that never opens therefore ends after about 5.8 s.
                                _effectVm.iFrameIndex++;
                                if (_effectVm.iFrameIndex >= 32)
                                {
                                    //超时2s尝试打开
                                    _effectVm.iFrameIndex = 0;
                                    if (_tryOpenCount < 2)
                                    {
                                        VideoElement.OpenMedia(_effectVm.sVideoPath);                                
                                        _tryOpenCount++;
                                        LogHelper.LogError($"重试{_tryOpenCount}");
                                    }
                                    else
                                    {
                                        _tryOpenCount = 0;
                                        PlayFinish();
                                        LogHelper.LogError($"打开超时{_tryOpenCount}");
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }                   
                    else
                    {
                        PlayFinish();
                    }
                });
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        /// <summary>
        /// Returns the control to its idle state for reuse: counters and mode are reset, media is
        /// stopped and closed, model slots are marked unused, the timer is stopped, the control is
        /// collapsed and the combo is cleared. Exceptions are logged, so later steps are skipped if
        /// an earlier one throws.
        /// </summary>
        public void Clear()
        {
            try
            {
                _tryOpenCount = 0;
                _timeoutTick = 0;
                cuyrShowType = DiyPlayType.diy_null;
                _bVideoFileExists = false;
                VideoElement.StopMedia();
                VideoElement.CloseMedia();
                CleanActivityEffectModel();
                if (_timer.Enabled)
                {
                    _timer.Stop();
                    _timer.Enabled = false;
                }
                this.Visibility = Visibility.Collapsed;
                ComboCtrl.Clean();
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }          
        }

        /// <summary>
        /// Single exit for all endings. Clear runs before the callback, so the caller sees an idle
        /// control.
        /// </summary>
        private void PlayFinish()
        {
            Clear();
            _animFinsihCallBack?.Invoke();
        }

        /// <summary>
        /// Copies a new effect's data into the reused model through CopyActivityEffectModel.
        /// </summary>
        public void UpdateEffectItem(NewActivityEffectModel item)
        {
            CopyActivityEffectModel(item);
        }

        /// <summary>
        /// Applies a combo update only when the prop id, sender and combo sequence all match the
        /// playing effect. False means no match, no effect loaded, or a logged exception. The count
        /// only moves up or stays, so a late smaller value is ignored for display but still returns
        /// true.
        /// </summary>
        public bool UpdateCombo(int iPropId, long lUserid, int iComboCount, long lComboSeqId)
        {
            try
            {
                if (null == _effectVm)
                    return false;

                if (_effectVm.iResourceId == iPropId && _effectVm.lSenderUid == lUserid && _effectVm.lComboSeqId == lComboSeqId)
                {
                    if (_effectVm.iComboCount <= iComboCount)
                    {
                        _effectVm.iComboCount = iComboCount;
                        ComboCtrl.UpdateCombo(_effectVm.iComboCount);
                    }
                    // A combo that arrives near the end requests one more pass. For video this
                    // happens when 1500 ms or less remain, e.g. total 5000 and position 3600
                    // leaves 1400. For the static image it happens when 13 or fewer of the 40
                    // ticks remain, that is from tick 27 on.
                    switch(cuyrShowType)
                    {
                        case DiyPlayType.diy_video:
                            if (_videoTotalTime > 0 && _videoTotalTime - _videoCurTime <= 1500)
                            {
                                _effectVm.bNeedReplay = true;
                            }
                            break;
                        case DiyPlayType.diy_staticImg:
                            if (_kFailFrameCount - _effectVm.iFrameIndex <= 13)
                            {
                                _effectVm.bNeedReplay = true;
                            }
                            break;
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
            return false;
        }

        /// <summary>
        /// Keeps the preallocated items in place and marks them with iType -1, the value this class
        /// uses for an unused slot, so the next copy can refill them without reallocating. Setting
        /// iResourceId to -1 makes InitItemLayout reject the model until new data is copied in.
        /// </summary>
        private void CleanActivityEffectModel()
        {
            if (null == _effectVm)
            {
                return;
            }
            _effectVm.lSenderUid = 0;
            _effectVm.bNeedReplay = false;
            _effectVm.iFrameIndex = 0;
            _effectVm.iResourceId = -1;
            for (int i = 0; i < _effectVm.vDiyContent.Count; i++)
            {
                _effectVm.vDiyContent.ElementAt(i).iType = -1;
            }
            for (int i = 0; i < _effectVm.vLayoutList.Count; i++)
            {
                _effectVm.vLayoutList.ElementAt(i).iType = -1;
            }
        }
        
        /// <summary>
        /// Builds the reused model with 20 unused content entries and 20 unused layout entries and
        /// binds it as DataContext. CopyActivityEffectModel calls it on first use.
        /// </summary>
        public void InitActivityEffect()
        {
            try
            {
                _effectVm = new NewActivityEffectModel();
                _effectVm.iResourceId = -1;
                _effectVm.vDiyContent = new ObservableCollection<Contents>();
                for (int i = 0; i < _preAllocateItemCount; i++)
                {
                    Contents content = new Contents();
                    content.iType = -1;
                    _effectVm.vDiyContent.Add(content);
                }
                _effectVm.vLayoutList = new ObservableCollection<layoutCtrlInfo>();
                for (int i = 0; i < _preAllocateItemCount; i++)
                {
                    layoutCtrlInfo info = new layoutCtrlInfo();
                    info.iType = -1;
                    _effectVm.vLayoutList.Add(info);
                }
                this.DataContext = _effectVm;
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
            
        }

        /// <summary>
        /// Overwrites the reused model in place instead of replacing it, so the bound collections
        /// keep their items. Scalar fields are copied and the frame index restarts at 0. Content
        /// entries beyond the source count are marked unused. A source with more than 20 content
        /// entries makes ElementAt throw, which is logged after the earlier fields were already
        /// copied.
        /// </summary>
        public void CopyActivityEffectModel(NewActivityEffectModel dat)
        {
            try
            {
                if (null == _effectVm)
                {
                    InitActivityEffect();
                }
                _effectVm.iResourceId = dat.iResourceId;
                _effectVm.lSenderUid = dat.lSenderUid;
                _effectVm.lComboSeqId = dat.lComboSeqId;
                _effectVm.iComboCount = dat.iComboCount;
                _effectVm.bNeedReplay = dat.bNeedReplay;
                _effectVm.sAvatar = dat.sAvatar;
                _effectVm.iFrameIndex = 0;
                _effectVm.sVideoPath = dat.sVideoPath;
                int index = 0;
                _effectVm.bShowDiyContent = dat.vDiyContent.Count > 0;
                for (; index < dat.vDiyContent.Count; ++index)
                {
                    _effectVm.vDiyContent.ElementAt(index).iType = 0;
                    _effectVm.vDiyContent.ElementAt(index).iColor = dat.vDiyContent.ElementAt(index).iColor;
                    _effectVm.vDiyContent.ElementAt(index).sContent = dat.vDiyContent.ElementAt(index).sContent;
                }
                for (; index < _preAllocateItemCount; index++)
                {
                    _effectVm.vDiyContent.ElementAt(index).iType = -1;
                }

                int layoutIndex = 0;
                index = 0;
                // Image and text entries share one layout list: images fill from slot 0 and texts
                // continue after them. Each kind is capped at 10, so together they fit the 20
                // slots. An entry whose key is missing from the dictionary or whose value is empty
                // is skipped without using a slot, which keeps the used slots contiguous.
                if (null != dat.jsonConfig.image && dat.jsonConfig.image.Count > 0)
                {
                    int maxIndex = Math.Min(dat.jsonConfig.image.Count, _preAllocateImgCount);
                    for (; index < maxIndex; ++index)
                    {
                        string skey = dat.jsonConfig.image.ElementAt(index).key;
                        if (dat.dictDiyAvatarUrl.ContainsKey(skey))
                        {
                            string surl = dat.dictDiyAvatarUrl[skey];
                            if (string.IsNullOrEmpty(surl))
                            {
                                continue;
                            }
                            _effectVm.vLayoutList.ElementAt(layoutIndex).sImageUrl = surl;
                            _effectVm.vLayoutList.ElementAt(layoutIndex).iType = 0;
                            _effectVm.vLayoutList.ElementAt(layoutIndex).zIndex = dat.jsonConfig.image.ElementAt(index).zIndex;
                            _effectVm.vLayoutList.ElementAt(layoutIndex).posMargin = new Thickness(
                                dat.jsonConfig.image.ElementAt(index).left,
                                dat.jsonConfig.image.ElementAt(index).top,
                                0,
                                0);
                            _effectVm.vLayoutList.ElementAt(layoutIndex).iWidth = dat.jsonConfig.image.ElementAt(index).width;
                            _effectVm.vLayoutList.ElementAt(layoutIndex).iHeight = dat.jsonConfig.image.ElementAt(index).height;
                            // Type 1 clips the image to an ellipse filling its box. For width 80
                            // and height 60 the centre is (40, 30) with radii 40 and 30. Any other
                            // type clears a clip left over from a previous effect.
                            if (dat.jsonConfig.image.ElementAt(index).type == 1)
                            {
                                double radX = _effectVm.vLayoutList.ElementAt(layoutIndex).iWidth / 2;
                                double radY = _effectVm.vLayoutList.ElementAt(layoutIndex).iHeight / 2;
                                _effectVm.vLayoutList.ElementAt(layoutIndex).clipGeometry = new EllipseGeometry(new Point(radX, radY), radX, radY);
                            }
                            else
                            {
                                _effectVm.vLayoutList.ElementAt(layoutIndex).clipGeometry = null;
                            }  
                            layoutIndex++;
                        }
                    }
                }

                index = 0;
                if (null != dat.jsonConfig.text && dat.jsonConfig.text.Count > 0)
                {
                    int maxIndex = Math.Min(dat.jsonConfig.text.Count, _preAllocateTxtCount);
                    for (; index < maxIndex; ++index)
                    {
                        string skey = dat.jsonConfig.text.ElementAt(index).key;
                        if (dat.dictDiyText.ContainsKey(skey))
                        {
                            string stext = dat.dictDiyText[skey].sContent;
                            if (string.IsNullOrEmpty(stext))
                            {
                                continue;
                            }
                            _effectVm.vLayoutList.ElementAt(layoutIndex).iFontColor = dat.dictDiyText[skey].iColor;
                            _effectVm.vLayoutList.ElementAt(layoutIndex).sContent = stext;
                            _effectVm.vLayoutList.ElementAt(layoutIndex).iType = 1;
                            _effectVm.vLayoutList.ElementAt(layoutIndex).zIndex = dat.jsonConfig.text.ElementAt(index).zIndex;
                            _effectVm.vLayoutList.ElementAt(layoutIndex).posMargin = new Thickness(
                                dat.jsonConfig.text.ElementAt(index).left,
                                dat.jsonConfig.text.ElementAt(index).top,
                                0,
                                0);
                            _effectVm.vLayoutList.ElementAt(layoutIndex).iTextAlignment = dat.jsonConfig.text.ElementAt(index).Align;
                            _effectVm.vLayoutList.ElementAt(layoutIndex).iFontSize = dat.jsonConfig.text.ElementAt(index).fontsize;
                            _effectVm.vLayoutList.ElementAt(layoutIndex).iWidth = dat.jsonConfig.text.ElementAt(index).width;
                            _effectVm.vLayoutList.ElementAt(layoutIndex).iHeight = dat.jsonConfig.text.ElementAt(index).height;                       
                            layoutIndex++;
                        }
                    }
                }
                // Marks every slot after the last filled one as unused, which hides entries left
                // from a longer previous effect.
                for (; layoutIndex < _preAllocateItemCount; layoutIndex++)
                {
                    _effectVm.vLayoutList.ElementAt(layoutIndex).iType = -1;
                }
            } 
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }          
        }

        /// <summary>
        /// Opening succeeded. The duration is stored in milliseconds and the mode switches to
        /// video, which ends the diy_null wait in OnTimer.
        /// </summary>
        private void VideoElement_MediaOpened(object sender, EventArgs e)
        {
            _videoTotalTime = VideoElement.GetMediaDuration().TotalSeconds*1000;
            cuyrShowType = DiyPlayType.diy_video;
        }

        /// <summary>
        /// At the end of the video, a pending replay request plays it again and is consumed.
        /// Otherwise the effect finishes.
        /// </summary>
        private void VideoElement_MediaEnded(object sender, EventArgs e)
        {
            if (_effectVm.bNeedReplay)
            {
                cuyrShowType = DiyPlayType.diy_video;
                _effectVm.bNeedReplay = false;
                VideoElement.PlayMedia();
            }
            else
            {
                PlayFinish();
            }
        }

        /// <summary>
        /// A media failure falls back to the static image for its fixed 40 ticks.
        /// </summary>
        private void VideoElement_MediaFailed(object sender, EventArgs e)
        {
            OnPlayVideoFail();
        }
    }
}
