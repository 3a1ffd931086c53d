/*
 * Plays a custom text gift effect: a frame sequence with the sender's round avatar, the nickname
 * and a custom message revealed from left to right, all drawn in OnRender. UpdateEffectItem must
 * set the model first, because InitItemLayout requires it as the DataContext. CreateAnimation then
 * reads the model to compute the tick interval, pre-render the two text bitmaps and start the
 * avatar download. BeginAnimation resets the frame index and starts the timer, and each tick
 * advances the index on the UI thread and invalidates. When the index reaches the configured frame
 * amount, the control collapses and the finish callback fires.
 */
using BelvaTra.UI;
using Zenterix.PropModule.Model.Effect;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.PropModule.LocalUI.Effect
{
    /// <summary>
    /// CustomtextEffectCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class CustomtextEffectCtrl : UserControl, EffectItemInterface
    {
        /// <summary>
        /// The initial 30 ms interval is replaced by the model's tick span in CreateAnimation.
        /// </summary>
        System.Timers.Timer _timer = new System.Timers.Timer(30);

        //没有找到相应礼物动效时就使用默认的动效
        private BitmapImage[] _defaultImageAry = new BitmapImage[] 
        {
            new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/CustomText/01.png")),
            new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/CustomText/02.png")),
            new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/CustomText/03.png")),
            new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/CustomText/04.png"))
        };
        /// <summary>
        /// Placeholder avatar shown until the download in CreateAnimation completes, or kept if the
        /// model has no avatar URL.
        /// </summary>
        private BitmapImage _defaultImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/default_ss_photo.png"));

        /// <summary>
        /// Model set by UpdateEffectItem. Of the methods that read it, only OnTimer checks it for
        /// null, so it must be set before InitItemLayout.
        /// </summary>
        private CustomTextEffectModel vm;
        private BitmapImage _avatarImage;
        /// <summary>
        /// Nickname and custom text are pre-rendered once per item by CreateTextBitmap and drawn as
        /// images each frame.
        /// </summary>
        private WriteableBitmap _nameTextBitamp;
        private WriteableBitmap _customTextBitamp;
        private Action AniFinishedAct;
        /// <summary>
        /// Typeface used for both text bitmaps.
        /// </summary>
        public Typeface _typeface = new Typeface("微软雅黑");

        public CustomtextEffectCtrl()
        {
            InitializeComponent();

            _timer.Elapsed                                 += OnTimer;
        }

        #region 特效动画
        
        //初始化动效绘制 和 动画 callback
        public UserControl InitItemLayout(Action callBack)
        {
            try
            {
                // Only a CustomTextEffectModel DataContext is accepted; otherwise no layout is
                // returned and no callback is stored.
                if (!(this.DataContext is CustomTextEffectModel)) { return null; }
                this.AniFinishedAct = callBack;
                this.CreateAnimation();
                return this;
            }
            catch (Exception ex) 
            {
                LogHelper.LogError(ex.Message);
            }
            return null;
        }

        private void CreateAnimation()
        {
            try
            {
                vm.iFrameIndex = 0;
                vm.HeadMargin = new Thickness(vm.config.iNameInLeft, vm.config.iHeadInTop, 0, 0);

                if (!vm.config.bIsDefault)
                {
                    // The frame interval is the configured total duration spread over the frame
                    // amount, so 2000 over 40 frames gives 50 ms; the default effect uses a fixed
                    // 60 ms.
                    vm.iTickSpan = vm.config.iTotalDuration / vm.config.iFrameAmout;
                }
                else
                {
                    //没有找到相应礼物动效时就使用默认的动效
                    vm.iTickSpan = 60;
                }
                //_nameTextBitmap
                SolidColorBrush nameColorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(vm.config.sNameColor));
                SolidColorBrush nameShadowColorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(vm.config.sNameShadowColor));

                FormattedText nameFormatText = new FormattedText(vm.sNick, CultureInfo.CurrentUICulture,
                                                             FlowDirection.LeftToRight, _typeface,
                                                             vm.config.iNameFontSize, nameColorBrush, VisualTreeHelper.GetDpi(this).PixelsPerDip);
                // The nickname is laid out on one line no wider than iNameMaxWidth before it is
                // rasterized.
                nameFormatText.MaxTextWidth = vm.config.iNameMaxWidth;
                nameFormatText.MaxLineCount = 1;

                // The shadow is drawn only when the config flag is nonzero.
                _nameTextBitamp = CreateTextBitmap(nameFormatText, nameColorBrush, nameShadowColorBrush, vm.config.iUseNameShadow != 0);

                //_customTextBitmap
                SolidColorBrush customColorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(vm.config.sCustomColor));
                SolidColorBrush customShadowColorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(vm.config.sCustomShadowColor));
                FormattedText customFormatText = new FormattedText(vm.sCustomText, CultureInfo.CurrentUICulture,
                                                                            FlowDirection.LeftToRight, _typeface,
                                                                            vm.config.iCustomTextFontSize, customColorBrush, VisualTreeHelper.GetDpi(this).PixelsPerDip);
                customFormatText.MaxTextWidth = vm.config.iCustomTextWidth;
                customFormatText.MaxLineCount = 1;
                _customTextBitamp = CreateTextBitmap(customFormatText, customColorBrush, customShadowColorBrush, vm.config.iUseCustomTextShadow != 0);

                // The timer gets the computed interval but stays disabled until BeginAnimation.
                this._timer.Interval = vm.iTickSpan;
                this._timer.AutoReset = true;
                this._timer.Enabled = false;

                // The placeholder is set first so rendering never waits on the download.
                this._avatarImage = this._defaultImage;

                // The download runs asynchronously on the UI thread and swaps in the fetched image
                // when it arrives; renders before that show the placeholder.
                BelvaTra.UI.Helper.InvokeOnUIAsync(async () =>
                {
                    if (!string.IsNullOrEmpty(this.vm.sAvatar))
                    {
                        var avatarImage = await BelvaTra.UI.ImageFunc.GetIconImageAsync(new BelvaTra.UI.ImageFunc.DownLoadImageInfo
                        {
                            Url = this.vm.sAvatar,
                            BusinessName = "propAndEffect",
                            ImageWidth = vm.config.iHeadSize
                           
                        });
                        this._avatarImage = avatarImage;
                    }
                });

            }
            catch (Exception ex) 
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public bool BeginAnimation()
        {
            try
            {
                // Restarting at frame 0 lets the same item be played again after InitItemLayout.
                this.vm.iFrameIndex = 0;
                _timer.Enabled = true;
                _timer.Start();
                return true;
            }
            catch (Exception ex) 
            {
                LogHelper.LogError(ex.Message);
            }
            return false;
        }

        public void UpdateEffectItem(Model.Effect.CustomTextEffectModel model)
        {
            try
            {
                if (model == null) { return; }
                this.vm = model;
                this.DataContext = vm;
            }
            catch (Exception ex) 
            {
                LogHelper.LogError(ex.Message);
            }
            
        }

        private void OnTimer(Object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    // Playback ends when the index reaches iFrameAmout, or at once if no model is
                    // set; the control hides itself before calling back.
                    if (this.vm == null
                    || this.vm.iFrameIndex >= this.vm.config.iFrameAmout)
                    {
                        this._timer.Enabled = false;
                        this._timer.Stop();
                        this.Visibility = Visibility.Collapsed;
                        
                        AniFinishedAct?.Invoke();
                        return;
                    }
                    // Here the timer, not the render, advances the frame index.
                    this.vm.iFrameIndex++;
                    this.InvalidateVisual();
                });
            }
            catch (Exception ex) 
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private BitmapImage GetFrameImage()
        {
            // A configured effect uses the prop's frames and holds the last frame once the index
            // runs past it; with no frames it falls back to the default images.
            if (!vm.config.bIsDefault)
            {
                var imgList = GiftEffectResMgr.Instance.GetPropertyBigGiftImage(vm.iPropId);
                if (imgList != null && imgList.Count > 0)
                {
                    var index = Math.Min(imgList.Count - 1, vm.iFrameIndex);

                    return imgList[index];
                }
            }

            // The default sequence has four images, so index 3 and beyond show the last one.
            int id = Math.Min(3, vm.iFrameIndex);
            return _defaultImageAry[id];
        }

        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                base.OnRender(dc);
                // Frames are drawn at 340 by 181 with the top at ActualHeight minus 211, the same
                // placement as BigGiftSpecialEffectCtrl.
                Point bigPoint = new Point(0, this.ActualHeight - 211);
                Rect drawRect = new Rect(bigPoint, new Size(340, 181));
                var frameImage = GetFrameImage();
                dc.DrawImage(frameImage, drawRect);

                // Avatar, name and custom text appear only after the entrance frames end at
                // iEnterEndIndex.
                if (vm.iFrameIndex >= vm.config.iEnterEndIndex)
                {
                    // The clip width grows by iCustomTextShowPixel on every render past that
                    // point, revealing the custom text left to right; any extra render also widens
                    // it.
                    vm.iCustomClipPixel += vm.config.iCustomTextShowPixel;
                    //b.头像
                    Point smallPoint = new Point(bigPoint.X + vm.config.iHeadInLeft, bigPoint.Y + vm.config.iHeadInTop);
                    Rect avatarRect = new Rect(smallPoint, new Size(vm.config.iHeadSize, vm.config.iHeadSize));
                    int offset = vm.config.iHeadSize / 2;
                    // The avatar is clipped to a circle inscribed in its square, with a radius of
                    // half iHeadSize.
                    EllipseGeometry rg = new EllipseGeometry(new Point(avatarRect.TopLeft.X + offset, avatarRect.TopLeft.Y + offset), offset, offset);
                    dc.PushClip(rg);
                    dc.DrawImage(_avatarImage, avatarRect);
                    dc.Pop();

                    //c.昵称
                    if (_nameTextBitamp != null)
                    {
                        int nameCenterOffsetX = 0;
                        // When centring is on and the name is narrower than its box, it is shifted
                        // right by half the spare width; a 120-pixel box and an 80-pixel name give
                        // a shift of 20.
                        if (vm.config.iIsNameTextCenter != 0 && _nameTextBitamp.PixelWidth < vm.config.iNameMaxWidth)
                        {
                            nameCenterOffsetX = (vm.config.iNameMaxWidth - _nameTextBitamp.PixelWidth) / 2;
                        }
                        Point nameLocation = new Point(bigPoint.X + vm.config.iNameInLeft + nameCenterOffsetX, bigPoint.Y + vm.config.iNameInTop);
                        Rect targetName = new Rect(nameLocation, new Size(_nameTextBitamp.PixelWidth, _nameTextBitamp.PixelHeight));
                        dc.DrawImage(_nameTextBitamp, targetName);
                    }

                    //d.自定义文字
                    if (_customTextBitamp != null)
                    {
                        int customCenterOffsetX = 0;
                        if (vm.config.iIsCustomTextCenter != 0 && _customTextBitamp.PixelWidth < vm.config.iCustomTextWidth)
                        {
                            customCenterOffsetX = (vm.config.iCustomTextWidth - _customTextBitamp.PixelWidth) / 2;
                        }
                        Point customLocation = new Point(bigPoint.X + vm.config.iCustomTextInLeft + customCenterOffsetX, bigPoint.Y + vm.config.iCustomTextInTop);
                        Rect targetCustom = new Rect(customLocation, new Size(_customTextBitamp.PixelWidth, _customTextBitamp.PixelHeight));

                        // Only the first iCustomClipPixel pixels of the text are visible; once
                        // that exceeds the bitmap width, the whole text shows.
                        RectangleGeometry rg11 = new RectangleGeometry(new Rect(targetCustom.Left, targetCustom.Top, vm.iCustomClipPixel, targetCustom.Height));
                        dc.PushClip(rg11);
                        dc.DrawImage(_customTextBitamp, targetCustom);
                        dc.Pop();
                    }
                }
            }
            catch (Exception ex) 
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public WriteableBitmap CreateTextBitmap(FormattedText textFormatted, SolidColorBrush fontColor, SolidColorBrush shadowBrush, bool userShadow = true)
        {
            WriteableBitmap bitmap = null;
            try
            {
                // The bitmap leaves a 2-pixel margin on each side for the shadow offsets. Height
                // is the baseline plus a third of it plus 4, so a baseline of 15 gives 24.
                Rect viewportRect = new Rect(2, 2, (int)textFormatted.WidthIncludingTrailingWhitespace + 4, (int)textFormatted.Baseline + (int)textFormatted.Baseline / 3 + 4);
                bitmap = new WriteableBitmap((int)viewportRect.Width, (int)viewportRect.Height, 96, 96, PixelFormats.Pbgra32, null);
                Byte[] dataBytes = new Byte[(int)viewportRect.Width * (int)viewportRect.Height * 4];

                // The brush on the passed FormattedText is switched to the shadow colour and back,
                // so the caller's object ends with the font colour.
                textFormatted.SetForegroundBrush(fontColor);
                DrawingVisual drawingVisual = new DrawingVisual();
                DrawingContext dc = drawingVisual.RenderOpen();
                Point point = viewportRect.TopLeft;
                if (userShadow)
                {
                    textFormatted.SetForegroundBrush(shadowBrush);
                    // The shadow is four copies at 80 percent opacity, drawn one pixel right,
                    // left, down and up from the text origin at (2,2): (3,2), (1,2), (2,3), (2,1).
                    dc.PushOpacity(0.8);
                    Point pointShadow = viewportRect.TopLeft;
                    pointShadow.Offset(1, 0);
                    dc.DrawText(textFormatted, pointShadow);
                    pointShadow.Offset(-2, 0);
                    dc.DrawText(textFormatted, pointShadow);
                    pointShadow.Offset(1, 1);
                    dc.DrawText(textFormatted, pointShadow);
                    pointShadow.Offset(0, -2);
                    dc.DrawText(textFormatted, pointShadow);
                    dc.Pop();

                    textFormatted.SetForegroundBrush(fontColor);
                }
                dc.DrawText(textFormatted, point);

                dc.Close();
                dc = null;

                int stride = 0;
                // Rendering to a 96 DPI Pbgra32 target and copying its pixels gives a bitmap of
                // exactly the viewport size; the stride is width times 4 bytes.
                RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap((int)viewportRect.Width, (int)viewportRect.Height, 96, 96, PixelFormats.Pbgra32);
                renderTargetBitmap.Render(drawingVisual);
                stride = (renderTargetBitmap.PixelWidth * renderTargetBitmap.Format.BitsPerPixel + 7) / 8;
                renderTargetBitmap.CopyPixels(dataBytes, stride, 0);
                renderTargetBitmap.Freeze();

                bitmap.Lock();
                Int32Rect rect = new System.Windows.Int32Rect(0, 0, (int)viewportRect.Width, (int)viewportRect.Height);
                bitmap.WritePixels(rect, dataBytes, stride, 0);
                bitmap.AddDirtyRect(rect);

                bitmap.Unlock();
                // Freezing makes the bitmap immutable, so it can be read from any thread.
                bitmap.Freeze();
            }
            catch (Exception ex) 
            {
                LogHelper.LogError(ex.Message);
            }
            return bitmap;
        }

        #endregion
    }
}
