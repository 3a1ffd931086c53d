/*
 * Shows a list of image URLs as a three-slot carousel. The current picture sits in the middle
 * slot, its wrap-around neighbours sit left and right, and there is one radio-button dot per
 * picture. AddImageList stores the URLs, clears the per-URL bitmap cache and starts one background
 * download per URL; each finished download is cached and redraws the three slots around the
 * current page. OnApplyTemplate wires the template parts and sets _appliedTemplate, which the
 * display and timer methods check first, so nothing is drawn or timed before a complete template
 * exists. PageIndex is the one navigation point: the arrows, the side borders, the dots and the
 * auto-run timer all change it, and its setter wraps the value and redraws. Clicking the middle
 * image raises the bubbling Click event with the current index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using BelvaTra.UI;

namespace Zenterix.HomePageEx2.UI
{ 
    /// <summary>
    /// 3图片轮播
    ///  左中右三个图片
    /// </summary>
    /// 
    [TemplatePart(Name = ElementImageIndexDotsPanel, Type = typeof(Panel))]//底部的几个点
    [TemplatePart(Name = ElementImageControlLeft, Type = typeof(Image))]
    [TemplatePart(Name = ElementControlLeftClick, Type = typeof(Border))]
    [TemplatePart(Name = ElementImageControlMiddle, Type = typeof(Image))]
    [TemplatePart(Name = ElementImageControlRight, Type = typeof(Image))]
    [TemplatePart(Name = ElementControlRightClick, Type = typeof(Border))]
    [TemplatePart(Name = ElementControlLeftButton, Type = typeof(Button))]
    [TemplatePart(Name = ElementControlRightButton, Type = typeof(Button))]
    public class ThreeImageCarousel:Control
    {
        public static readonly DependencyProperty DefaultImageProperty = DependencyProperty.Register("DefaultImage", typeof(ImageSource), typeof(ThreeImageCarousel));
        public static readonly DependencyProperty LeftIconProperty = DependencyProperty.Register("LeftIcon", typeof(ImageSource), typeof(ThreeImageCarousel));                              //左键图标
        public static readonly DependencyProperty LeftHoverIconProperty = DependencyProperty.Register("LeftHoverIcon", typeof(ImageSource), typeof(ThreeImageCarousel));                  //左键图标
        public static readonly DependencyProperty LeftPushIconProperty = DependencyProperty.Register("LeftPushIcon", typeof(ImageSource), typeof(ThreeImageCarousel));
        public static readonly DependencyProperty RightIconProperty = DependencyProperty.Register("RightIcon", typeof(ImageSource), typeof(ThreeImageCarousel));                           //右键图标
        public static readonly DependencyProperty RightHoverIconProperty = DependencyProperty.Register("RightHoverIcon", typeof(ImageSource), typeof(ThreeImageCarousel));               //右键图标
        public static readonly DependencyProperty IndexDotButtonStyleProperty = DependencyProperty.Register("IndexDotButtonStyle", typeof(Style), typeof(ThreeImageCarousel), new PropertyMetadata(null));
        public static readonly DependencyProperty RightPushIconProperty = DependencyProperty.Register("RightPushIcon", typeof(ImageSource), typeof(ThreeImageCarousel));
        /// <summary>
        /// Bubbling Click, raised only from a mouse-down on the middle image, with args carrying
        /// the current PageIndex.
        /// </summary>
        public static readonly RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ThreeImageCarousel));

        /// <summary>
        /// Its registration has no change callback, so the timer follows AutoRun only when it is
        /// set through the CLR property below, or when Update or a visibility change re-reads it.
        /// </summary>
        public static readonly DependencyProperty AutoRunProperty = DependencyProperty.Register("AutoRun", typeof(bool), typeof(ThreeImageCarousel));
        /// <summary>
        /// Timer period in seconds, default 3; it is read only when TimerSwitch creates a new
        /// timer, so a change takes effect at the next restart.
        /// </summary>
        public static readonly DependencyProperty IntervalSecondsProperty = DependencyProperty.Register("IntervalSeconds", typeof(int), typeof(ThreeImageCarousel), new PropertyMetadata(3));
        /// <summary>
        /// Part names the template must supply; if any of the eight is missing or of another type,
        /// CheckNull fails and the control shows no dots, images or timer.
        /// </summary>
        private const string ElementImageIndexDotsPanel = "PART_ImageIndexDotsPanel";
        private const string ElementImageControlLeft = "PART_LeftImage";
        private const string ElementControlLeftClick = "PART_LeftClick";
        private const string ElementControlLeftButton = "PART_LeftButton";
        private const string ElementImageControlMiddle = "PART_MiddleImage";
        private const string ElementImageControlRight = "PART_RightImage";
        private const string ElementControlRightClick = "PART_RightClick";
        private const string ElementControlRightButton = "PART_RightButton";


        private Panel _panelImageIndexDots;
        private Image _imageControlLeft;
        private Image _imageControlMiddle;                 //播放的图片控件
        private Image _imageControlRight;
        private Border _imageControlLeftClick;
        private Border _imageControlRightClick;
        private Button _imageControlLeftButton;             //左键按钮
        private Button _imageControlRightButton;            //右键按钮
        /// <summary>
        /// Starts at -1 until the first picture is shown; after that the PageIndex setter keeps it
        /// within 0..Count-1.
        /// </summary>
        private int _pageIndex = -1;                        //指示图片数组的下标
        /// <summary>
        /// Downloaded bitmaps keyed by URL; emptied whenever a new list is added and filled by the
        /// download tasks through the UI callback.
        /// </summary>
        private Dictionary<string, BitmapImage> dictBitmapImage = new Dictionary<string, BitmapImage>();                       //从服务器上缓存图片
        /// <summary>
        /// Reset at the start of every OnApplyTemplate and set true only at the end of a successful
        /// one.
        /// </summary>
        private bool _appliedTemplate = false;                                                                                  //模板是否已经应用--应用模板后，才开启轮询功能
        /// <summary>
        /// Last dot that raised a click, including the synthetic clicks raised by UpdateShowItems.
        /// </summary>
        private RadioButton _selectedImageIndexDotsBtn;                                                                         //已经选择的图片下标
        /// <summary>
        /// At most one timer exists, because TimerSwitch drops the old one before creating another.
        /// </summary>
        private DispatcherTimer _updateTimer;

        private List<string> ImageUrlList;

        static ThreeImageCarousel()
        {
            // Points the default style key at this type so its theme style, which carries the
            // PART_ template, is applied.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ThreeImageCarousel), new FrameworkPropertyMetadata(typeof(ThreeImageCarousel)));
        }

        //属性
        public ImageSource DefaultImage
        {
            get { return (ImageSource) GetValue(DefaultImageProperty); }
            set { SetValue(DefaultImageProperty, value); }
        }

        public ImageSource LeftIcon
        {
            get { return (ImageSource)GetValue(LeftIconProperty); }
            set { SetValue(LeftIconProperty, value); }
        }

        public ImageSource LeftHoverIcon
        {
            get { return (ImageSource)GetValue(LeftHoverIconProperty); }
            set { SetValue(LeftHoverIconProperty, value); }
        }

        public ImageSource LeftPushIcon
        {
            get { return (ImageSource)GetValue(LeftPushIconProperty); }
            set { SetValue(LeftPushIconProperty, value); }
        }

        public ImageSource RightIcon
        {
            get { return (ImageSource)GetValue(RightIconProperty); }
            set { SetValue(RightIconProperty, value); }
        }

        public ImageSource RightHoverIcon
        {
            get { return (ImageSource)GetValue(RightHoverIconProperty); }
            set { SetValue(RightHoverIconProperty, value); }
        }

        public ImageSource RightPushIcon
        {
            get { return (ImageSource)GetValue(RightPushIconProperty); }
            set { SetValue(RightPushIconProperty, value); }
        }

        public Style IndexDotButtonStyle
        {
            get { return (Style)GetValue(IndexDotButtonStyleProperty); }
            set { SetValue(IndexDotButtonStyleProperty, value); }
        }

        public event RoutedEventHandler Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }

        private void RaiseClickEvent()
        {
            // The index is -1 if no picture has been shown yet.
            ThreeImageCarouselArgs args = new ThreeImageCarouselArgs(ClickEvent, this);
            args.index = PageIndex;
            RaiseEvent(args);
        }


        /// <summary>
        /// 自动轮播
        /// </summary>
        public bool AutoRun
        {
            get { return (bool) GetValue(AutoRunProperty); }
            set
            {
                SetValue(AutoRunProperty, value);
                // Starts or stops the timer at once; before the template is applied TimerSwitch
                // returns, and Update picks the value up later.
                TimerSwitch(value);
            }
        }

        /// <summary>
        /// 轮播间隔
        /// </summary>
        public int IntervalSeconds
        {
            get { return (int) GetValue(IntervalSecondsProperty); }
            set { SetValue(IntervalSecondsProperty, value); }
        }

        /// <summary>
        /// 增加图片列表
        /// </summary>
        /// <param name="list"></param>
        public void AddImageList(List<string> list)
        {
            // A null or empty list is ignored, and the previous list, cache and dots stay as they
            // were.
            try
            {
                if (list != null && list.Count > 0) //有图片要展示
                {
                    try
                    {
                        //设置图片列表
                        ImageUrlList = list;
                        //更新界面
                        Helper.InvokeOnUIAsync(() =>
                                                    {
                                                        // Update rebuilds the dots for the new list and
                                                        // restarts the timer; it does nothing until the
                                                        // template has been applied, and OnApplyTemplate
                                                        // calls it again then.
                                                        Update();//模板创建完之后才可用showItems
                                                    });
                        // Cleared so bitmaps for URLs of the old list are dropped; every URL of
                        // the new list is fetched again even if it was cached before.
                        dictBitmapImage.Clear();
                        //下载图片--异步下载
                        DowloadBitmapImage();

                    }
                    catch (Exception ex)
                    {
                        
                    }

                }
            } catch
            {

            }
        }

        private void DowloadBitmapImage()
        {
            try
            {
                // One background task per URL, so downloads run in parallel and can finish in any
                // order.
                for (int i = 0; i < ImageUrlList.Count; i++)
                {
                    // Declared inside the loop, so each task captures its own URL.
                    string strUrl = ImageUrlList.ElementAt(i);
                    Task.Run(async () =>
                    {
                        try
                        {
                            int retryTime = 0;
                            // Up to three attempts per URL, where a null result counts as a
                            // failure and is retried at once. After the third failure the URL is
                            // never cached and its slot stays empty. An exception ends the
                            // attempts for that URL.
                            while (retryTime < 3)
                            {
                                BitmapImage bmp = await BelvaTra.UI.ImageFunc.GetWebpImageAsync("livePage", strUrl, 0, false, true);
                                if (bmp == null)
                                {
                                    retryTime++;
                                    continue;
                                }
                                // The cache and the image controls are touched only inside this
                                // callback; a URL already present, for example one listed twice,
                                // is not added again.
                                Helper.InvokeOnUIAsync(() =>
                                {
                                    if (!dictBitmapImage.ContainsKey(strUrl))
                                    {
                                        dictBitmapImage.Add(strUrl, bmp);
                                        // Redraws around the current page, so a picture appears as
                                        // soon as its own download ends, whichever of the three
                                        // slots it falls in.
                                        UpdateShowItems(_pageIndex);
                                    }
                                });
                                return;
                            }
                        }
                        catch
                        {

                        }
                    });

                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex
        {
            get { return _pageIndex; }
            set
            {
                // With no list the value is ignored and _pageIndex keeps its old value.
                if (ImageUrlList == null || ImageUrlList.Count == 0) 
                {
                    return;
                }
                // Setting the same index does nothing; this also stops the synthetic dot click
                // raised inside UpdateShowItems from redrawing a second time.
                if (_pageIndex == value) {
                    return;
                }
                // Wraps both ways: with 5 pictures any negative value becomes 4 and 5 or more
                // becomes 0, so PageIndex-- and PageIndex++ cycle endlessly.
                if (value < 0)
                {
                    _pageIndex = ImageUrlList.Count - 1;
                }
                else if (value >= ImageUrlList.Count)
                {
                    _pageIndex = 0;
                }
                else
                {
                    _pageIndex = value;
                }
                UpdateShowItems(_pageIndex);
            }
        }

        //功能
        public override void OnApplyTemplate()
        {
            //释放资源
            _appliedTemplate = false;
            // Detaches handlers from the parts of any previous template; a new delegate for the
            // same instance method compares equal, so RemoveHandler finds the one added earlier.
            _panelImageIndexDots?.RemoveHandler(ButtonBase.ClickEvent, new RoutedEventHandler(ButtonImageIndexDots_OnClick));
            _imageControlLeftClick?.RemoveHandler(UIElement.MouseLeftButtonDownEvent, new RoutedEventHandler(ButtonPrev_OnClick));
            _imageControlRightClick?.RemoveHandler(UIElement.MouseLeftButtonDownEvent, new RoutedEventHandler(ButtonNext_OnClick));

            _imageControlMiddle?.RemoveHandler(UIElement.MouseLeftButtonDownEvent, new RoutedEventHandler(MiddleImage_OnClick));

            _imageControlLeftButton?.RemoveHandler(ButtonBase.ClickEvent, new RoutedEventHandler(ButtonPrev_OnClick));
            _imageControlRightButton?.RemoveHandler(ButtonBase.ClickEvent, new RoutedEventHandler(ButtonNext_OnClick));
            //
            base.OnApplyTemplate();
            // The as casts yield null for missing or wrongly typed parts, which CheckNull then
            // rejects.
            _imageControlLeft = GetTemplateChild(ElementImageControlLeft) as Image;
            _imageControlLeftClick = GetTemplateChild(ElementControlLeftClick) as Border;
            _imageControlMiddle = GetTemplateChild(ElementImageControlMiddle) as Image;
            _imageControlRight = GetTemplateChild(ElementImageControlRight) as Image;
            _imageControlRightClick = GetTemplateChild(ElementControlRightClick) as Border;
            _imageControlLeftButton = GetTemplateChild(ElementControlLeftButton) as Button;
            _imageControlRightButton = GetTemplateChild(ElementControlRightButton) as Button;

            _panelImageIndexDots = GetTemplateChild(ElementImageIndexDotsPanel) as Panel;

            // On an incomplete template _appliedTemplate stays false and no handlers are attached.
            if (!CheckNull())
            {
                return;
            }

            _imageControlMiddle.AddHandler(UIElement.MouseLeftButtonDownEvent, new RoutedEventHandler(MiddleImage_OnClick));

            // One handler on the panel catches Click bubbling from every dot, so dots created
            // later in UpdatePageButtons need no wiring of their own.
            _panelImageIndexDots.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(ButtonImageIndexDots_OnClick));
            // A mouse-down on the left or right border pages the same way as the arrow buttons.
            _imageControlLeftClick.AddHandler(UIElement.MouseLeftButtonDownEvent, new RoutedEventHandler(ButtonPrev_OnClick));
            _imageControlRightClick.AddHandler(UIElement.MouseLeftButtonDownEvent, new RoutedEventHandler(ButtonNext_OnClick));

            _imageControlLeftButton.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(ButtonPrev_OnClick));
            _imageControlRightButton.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(ButtonNext_OnClick));

            // Set before Update, which does nothing while it is false.
            _appliedTemplate = true;

            // Stops the timer while the control is hidden and restores it when the control is
            // shown again.
            IsVisibleChanged += _IsVisibleChanged;

            Update();
        }

        /// <summary>
        /// 界面不可见当然不再轮播
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is the boxed bool, whose text "True" or "False" parses back; when
                // shown, the timer follows AutoRun again.
                if (bool.Parse(e.NewValue.ToString()))
                {
                    TimerSwitch(AutoRun);
                }
                else
                {
                    TimerSwitch(false);
                }
            } catch 
            {

            }
        }

        private void Update()
        {
            // Recreates the timer, so the auto-run period starts over, then rebuilds the dots and
            // the three pictures.
            TimerSwitch(AutoRun);
            UpdatePageButtons();
        }
        /// <summary>
        /// 重新显示图片下标按钮
        /// </summary>
        public void UpdatePageButtons()
        {
            try
            {
                // Returns early until a complete template has been applied and a list exists.
                if (!CheckNull())
                {
                    return;
                }
                if (!_appliedTemplate)
                {
                    return;
                }

                if (ImageUrlList == null)
                {
                    return;
                }
                //清空图片下标按钮
                _panelImageIndexDots.Children.Clear();
                //重新添加图片下标按钮
                for (var i = 0; i < ImageUrlList.Count; i++)
                {
                    //添加图片下标按钮
                    _panelImageIndexDots.Children.Add(new RadioButton { Style = IndexDotButtonStyle });
                }

                // Called with -1, so the first picture is shown; its synthetic dot click then sets
                // PageIndex to 0. As a result, loading a new list always returns to the first
                // picture.
                UpdateShowItems();
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// 更新正在显示满足条件的3个图片--正在显示的支持无限循环
        /// </summary>
        public void UpdateShowItems(int index = -1)
        {
            try
            {

                if (!CheckNull())
                {
                    return;
                }
                if (!_appliedTemplate)
                {
                    return;
                }

                if (ImageUrlList == null || ImageUrlList.Count == 0)
                {
                    return;
                }

                // Neighbours wrap: with n = 5 and index 0, left is (0-1+5)%5 = 4 and right is 1;
                // with n = 1 all three slots show the same picture.
                var n = ImageUrlList.Count;

                // -1 means no page chosen yet and maps to the first picture; an index past the end
                // is clamped to the last.
                if (index == -1 && n > 0)
                {
                    index = 0;
                }
                if (index >= n)
                {
                    index = n - 1;
                }
                //正在显示的照片下标
                var middle = index;
                //上一页
                var left = (middle - 1 + n) % n;
                //下一页
                var right = (middle + 1) % n;
                if (index >= 0 && index < n)
                {
                    // Relies on the panel holding one dot per URL, in list order, as built by
                    // UpdatePageButtons.
                    var btn = _panelImageIndexDots.Children[index] as RadioButton; //将整数转化RadioButton
                    if (btn != null)
                    {
                        btn.IsChecked = true;
                        // The synthetic Click bubbles to the panel handler, which sets PageIndex
                        // to this index. That moves _pageIndex off -1 on the first display, and
                        // does nothing when the call came from the PageIndex setter.
                        btn.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent, btn));
                    }
                }
                //显示中间、左侧、右侧的照片
                ChangeBannerPic(middle, _imageControlMiddle);         //调用更换图片方法
                ChangeBannerPic(left, _imageControlLeft);
                ChangeBannerPic(right, _imageControlRight);
            }
            catch(Exception ex)
            {

            }
        }

        /// <summary>
        /// 跟换banner图片
        /// </summary>
        /// <param name="pos">从-∞至+∞的整数</param>
        /// <param name="imgControl"></param>
        private void ChangeBannerPic(int pos, Image imgControl)
        {
            try
            {
                //保证pos在[0-n-1]
                if (pos < 0 || pos >= ImageUrlList.Count)
                {
                    return;
                }
                string strUrl = ImageUrlList.ElementAt(pos);                                  //按制定位置下标取出来的图片路径

                //如果缓存中有该图片，则显示该图片
                if (dictBitmapImage.ContainsKey(strUrl))
                {
                    BitmapImage bmp = dictBitmapImage[strUrl];
                    imgControl.Source = bmp;                                                   //显示图片
                }
                else
                {
                    //图片数据仍在下载，图片控件显示为空。
                    imgControl.Source = null;                                              //将图片显示为空，减少等待时间。
                }

            }
            catch(Exception ex)
            {

            }
        }

        /// <summary>
        /// 计时器开关
        /// </summary>
        /// <param name="run"></param>
        private void TimerSwitch(bool run)
        {
            // Before the template is applied this neither starts nor stops anything.
            if (!_appliedTemplate)
            {
                return;
            }
            if (_updateTimer != null)
            {
                _updateTimer.Tick -= UpdateTimer_Tick;
                _updateTimer.Stop();
                _updateTimer = null;
            }
            if (!run)
            {
                return;
            }
            // A fresh timer on each call, so the period restarts and uses the current
            // IntervalSeconds.
            _updateTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(IntervalSeconds) };
            _updateTimer.Tick += UpdateTimer_Tick;
            _updateTimer.Start();
        }

        /// <summary>
        /// 计时器计时达到，调用该方法。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            // Auto-advance pauses while the pointer is over the control; the timer keeps ticking
            // and advancing resumes once the pointer leaves.
            if (IsMouseOver)
            {
                return;
            }
            // Goes through the setter, so the last picture wraps to the first.
            PageIndex++;
        }

        /// <summary>
        /// 在其它事件时，先判断控件至少不为null
        /// </summary>
        /// <returns></returns>
        private bool CheckNull()
        {
            // True only when all eight template parts were found with the expected types.
            if (_imageControlLeft == null || _imageControlMiddle == null || _imageControlRight == null || _panelImageIndexDots == null || _imageControlLeftClick == null || _imageControlRightClick == null || _imageControlLeftButton == null || _imageControlRightButton == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 响应点击图片下标按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonImageIndexDots_OnClick(object sender, RoutedEventArgs e)
        {
            if (!CheckNull())
            {
                return;
            }
            _selectedImageIndexDotsBtn = e.OriginalSource as RadioButton;                                       //用户触发的按钮
            // IndexOf returns -1 when the click did not come from a direct child dot.
            var index = _panelImageIndexDots.Children.IndexOf(_selectedImageIndexDotsBtn);                      //取出被点击的图片下标按钮的下标索引
            if (index != -1)                                                                            //如果下标在合理范围内
            {
                // Clicking the dot that is already selected does nothing, because the setter
                // ignores an equal value.
                PageIndex = index;
            }
        }

        /// <summary>
        /// 响应中间图片的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MiddleImage_OnClick(object sender, RoutedEventArgs e)
        {
            RaiseClickEvent();
        }

        /// <summary>
        /// 响应左侧按钮的点击事件  调用回调事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonPrev_OnClick(object sender, RoutedEventArgs e)
        {
            //pageIndex--遇到最小值会自动转为上一个图片
            PageIndex--;
        }

        /// <summary>
        /// 响应右侧按钮的点击回调事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonNext_OnClick(object sender, RoutedEventArgs e)
        {
            //会更新下标按钮选中和显示的图片
            PageIndex++;

        }

    }
}
