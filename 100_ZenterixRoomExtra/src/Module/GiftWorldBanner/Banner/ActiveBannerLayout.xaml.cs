/*
 * A WPF banner control that slides in from the right while cycling background image frames, and
 * builds its content from a layout template filled with the notice's parameters. Set the
 * DataContext to a BannerNotice before calling InitItemLayout. That call positions the control by
 * channel index, builds a storyboard from the two animations and stores the callback.
 * BeginAnimation then plays that storyboard. When the frame animation's 8 seconds end, the
 * storyboard is stopped and the callback receives this control and its channel index. A click
 * switches rooms only when CanJumpToOtherRoom allows it.
 */
using ZENTERIX;
using Zenterix.MsgBus;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner.Banner
{
    /// <summary>
    /// ActiveBannerLayout.xaml 的交互逻辑
    /// </summary>
    public partial class ActiveBannerLayout : UserControl, Model.BannerItemBase
    {
        /// <summary>
        /// Built once by InitItemLayout. A non-null value marks the control as initialized, and
        /// BeginAnimation refuses to run without it.
        /// </summary>
        private Storyboard sBoard = null;
        private Action<UserControl, int> AniFinishedAct = null;

        /// <summary>
        /// Channel index handed back to the callback. A value of 1 places the banner at top 0, and
        /// any other value places it at top 140.
        /// </summary>
        private int ChanIndex = 1;
        public ActiveBannerLayout()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Returns this control on success or if it is already initialized, and null on any
        /// failure. Failures include a DataContext that is not a BannerNotice, no background
        /// images, a missing layout, or any exception. A repeated call returns early and keeps the
        /// first callback and index.
        /// </summary>
        public UserControl InitItemLayout(int bannerIndex, Action<UserControl, int> callBack)
        {
            try
            {
                if (sBoard != null) return this;
                var dataModel = this.DataContext as BannerNotice;
                if (dataModel == null) return null;
                double top = bannerIndex == 1 ? 0 : 140;
                Canvas.SetTop(this, top);
                this.AniFinishedAct = callBack;
                this.ChanIndex = bannerIndex;
                var ani1 = CreateTranslateAnimation();
                if (ani1 == null) return null;
                // Building the background animation also builds the content children, so a bad
                // layout template fails the whole initialization.
                var ani2 = CreateBkAnimation(dataModel);
                if (ani2 == null) return null;
                // The storyboard is assigned only after both animations succeed, so a failed call
                // leaves sBoard null.
                sBoard = new Storyboard();
                sBoard.Children.Add(ani1);
                sBoard.Children.Add(ani2);
                return this;
            }
            catch { }
            return null;
        }
        /// <summary>
        /// Returns false when InitItemLayout has not succeeded or when Begin throws.
        /// </summary>
        public bool BeginAnimation()
        {
            try
            {
                if (this.sBoard == null) return false;
                this.sBoard.Begin();
                return true;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Animates Canvas.Left of this control from 720 to 0 in one second, so the control is
        /// expected to sit inside a Canvas.
        /// </summary>
        private DoubleAnimation CreateTranslateAnimation()
        {
            try
            {
                DoubleAnimation ani = new DoubleAnimation();
                ani.From = 720;
                ani.To = 0;
                ani.Duration = new Duration(TimeSpan.FromSeconds(1));
                Storyboard.SetTarget(ani, this);
                Storyboard.SetTargetProperty(ani, new PropertyPath(Canvas.LeftProperty));
                return ani;
            }
            catch { }
            return null;
        }
        private ObjectAnimationUsingKeyFrames CreateBkAnimation(BannerNotice model)
        {
            try
            {
                ObjectAnimationUsingKeyFrames bkFrames = new ObjectAnimationUsingKeyFrames();
                // A time-based repeat loops the frame cycle until 8 seconds have passed in total.
                // That makes this child the one that decides when the banner ends, long after the
                // one-second slide.
                bkFrames.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(8));
                // The handler is attached to this child timeline rather than the storyboard, so it
                // fires at the end of the 8-second frame loop.
                bkFrames.Completed += BkFrames_Completed;
                Storyboard.SetTargetProperty(bkFrames, new PropertyPath("Source"));
                Storyboard.SetTarget(bkFrames, this.BkImage);

                // Both the key frames and the layout must succeed, otherwise null is returned and
                // initialization stops.
                if (!this.ResetBannerStoryBdKeyFrames(bkFrames, model)) return null;
                if (!this.CreateLayoutItem(model)) return null;
                return bkFrames;
            }
            catch { }
            return null;
        }
        /// <summary>
        /// Adds one discrete key frame per image, in list order, spaced 100 ms apart. For example,
        /// five images give key times 0, 100, 200, 300 and 400 ms. Returns false for a null
        /// argument, an empty image list or an exception.
        /// </summary>
        private bool ResetBannerStoryBdKeyFrames(ObjectAnimationUsingKeyFrames bkFrames, BannerNotice model)
        {
            try
            {
                if (model == null || bkFrames == null || bkFrames.KeyFrames == null)
                    return false;
                // Cleared first so that frames from an earlier call do not pile up in the same
                // animation.
                bkFrames.KeyFrames.Clear();
                //获取图片列表
                var res = Model.BannerResMgr.Instance.GetActiveBannerBkImage(model.lBannerId);
                if (res == null || res.Count == 0) return false;
                int index = 0;
                foreach (var item in res)
                {
                    DiscreteObjectKeyFrame obj = new DiscreteObjectKeyFrame();
                    obj.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(index * 100));
                    obj.Value = item;
                    bkFrames.KeyFrames.Add(obj);
                    ++index;
                }
                return true;
            }
            catch { }
            return false;
        }

        private bool CreateLayoutItem(BannerNotice model)
        {
            //获取布局资源，并动态生成UI资源
            try
            {
                if (model == null || model.mParam == null) return false;
                string xaml = Model.BannerResMgr.Instance.GetActiveLayout(model.lBannerId);
                if (string.IsNullOrEmpty(xaml)) return false;
                foreach (var kvItem in model.mParam)
                {
                    string key = string.Format("@{0}", kvItem.Key);
                    string val = kvItem.Value;
                    if (!string.IsNullOrEmpty(val))
                    {
                        // The ampersand is escaped first so that entities produced by the later
                        // replacements are not escaped twice. For example, "a<b" becomes "a&lt;b"
                        // rather than "a&amp;lt;b".
                        val = val.Replace("&", "&amp;");
                        val = val.Replace("<", "&lt;");
                        val = val.Replace(">", "&gt;");
                        val = val.Replace("\"", "&quot;");
                        xaml = xaml.Replace(key, val);
                    }
                }
                var xmlItem = XDocument.Parse(xaml);
                // An optional root margin is parsed by ThicknessConverter, for example "10,0,0,0",
                // and applied to the whole item stack.
                if (xmlItem.Root.Attribute("margin") != null)
                {
                    string margin = xmlItem.Root.Attribute("margin").Value;
                    ThicknessConverter converter = new ThicknessConverter();
                    itemStack.Margin = (Thickness)converter.ConvertFrom(margin);
                }
                foreach (var ele in xmlItem.Root.Elements())
                {
                    // A child without a type attribute throws here, and the outer catch makes the
                    // method return false.
                    string eleType = ele.Attribute("type").Value;
                    if (eleType == "Image")
                        CreateImageItem(ele);
                    else if (eleType == "TextBlock")
                        CreateTextBlockItem(ele);
                }
                //添加跳转房间的hittest
                this.ActiveBannerGrid.Cursor = CanJumpToOtherRoom(model) ? Cursors.Hand : Cursors.Arrow;
                return true;
            }
            catch { }
            return false;
        }

        private void BkFrames_Completed(object sender, EventArgs e)
        {
            try
            {
                if (this.sBoard != null)
                {
                    sBoard.Stop();
                }
                this.AniFinishedAct?.Invoke(this, this.ChanIndex);
            }
            catch { }
        }
        /// <summary>
        /// Requires name, width, height and source attributes. A missing or non-integer value
        /// throws, and the catch drops the item silently. The bitmap is loaded only for a
        /// well-formed absolute URI, otherwise the image stays empty at its given size.
        /// </summary>
        public void CreateImageItem(XElement ele)
        {
            try
            {
                string name = ele.Attribute("name").Value;
                int width = int.Parse(ele.Attribute("width").Value);
                int height = int.Parse(ele.Attribute("height").Value);
                string source = ele.Attribute("source").Value;
                Image img = new Image();
                img.Name = name;
                img.Width = width;
                img.Height = height;
                if (!string.IsNullOrEmpty(source) && Uri.IsWellFormedUriString(source, UriKind.Absolute))
                    img.Source = new BitmapImage(new Uri(source));
                Grid container;
                if (ele.Attribute("margin") != null)
                {
                    string margin = ele.Attribute("margin").Value;
                    ThicknessConverter converter = new ThicknessConverter();
                    img.Margin = (Thickness)converter.ConvertFrom(margin);
                }
                if (ele.Attribute("clipx") != null && ele.Attribute("clipy") != null)
                {
                    int clipx = int.Parse(ele.Attribute("clipx").Value);
                    int clipy = int.Parse(ele.Attribute("clipy").Value);
                    // The centre at (clipx, clipy) with equal radii clips to the ellipse inscribed
                    // in a box of 2*clipx by 2*clipy from the image's top-left. For example, clipx
                    // = clipy = 20 gives a circle 40 wide.
                    EllipseGeometry eg = new EllipseGeometry(new Point(clipx, clipy), clipx, clipy);
                    img.Clip = eg;
                }
                // A Grid stacks the image and the optional ring in the same cell, so the ring
                // overlays the image.
                container = new Grid();
                container.Children.Add(img);
                if (ele.Attribute("stroke") != null)
                {
                    string strokeBrush = ele.Attribute("stroke").Value;
                    // With a stroke present, strokeheight and strokewidth become required. If
                    // either is missing, the exception skips the whole item, because the container
                    // is added only at the end.
                    int strokeheight = int.Parse(ele.Attribute("strokeheight").Value);
                    int strokewidth = int.Parse(ele.Attribute("strokewidth").Value);
                    Ellipse e = new Ellipse();
                    e.Width = strokewidth;
                    e.Height = strokeheight;
                    // The stroke colour string goes through ColorConverter, so forms such as
                    // "#FF3366CC" or a named colour are accepted.
                    e.Stroke = new SolidColorBrush((Color)ColorConverter.ConvertFromString(strokeBrush));
                    if (ele.Attribute("strokethickness") != null)
                    {
                        int strokethickness = int.Parse(ele.Attribute("strokethickness").Value);
                        e.StrokeThickness = strokethickness;
                    }
                    container.Children.Add(e);
                }
                this.itemStack.Children.Add(container);
            }
            catch { }
        }
        /// <summary>
        /// Requires name, fontsize, foreground and content attributes. If any is missing or
        /// invalid, the text is not added.
        /// </summary>
        public void CreateTextBlockItem(XElement ele)
        {
            try
            {
                string name = ele.Attribute("name").Value;
                int fontSize = int.Parse(ele.Attribute("fontsize").Value);
                string foreground = ele.Attribute("foreground").Value;
                string content = ele.Attribute("content").Value;
                TextBlock tb = new TextBlock();
                tb.Name = name;
                tb.FontSize = fontSize;
                tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(foreground));
                tb.VerticalAlignment = VerticalAlignment.Center;
                tb.Text = content;
                if (ele.Attribute("fontfamily") != null)
                {
                    string fontFamily = ele.Attribute("fontfamily").Value;
                    tb.FontFamily = new FontFamily(fontFamily);
                }
                if (ele.Attribute("margin") != null)
                {
                    string margin = ele.Attribute("margin").Value;
                    ThicknessConverter converter = new ThicknessConverter();
                    tb.Margin = (Thickness)converter.ConvertFrom(margin);
                }
                // A max width also turns on character ellipsis, so long text is cut off with "…"
                // instead of overflowing.
                if (ele.Attribute("maxwidth") != null)
                {
                    tb.MaxWidth = double.Parse(ele.Attribute("maxwidth").Value);
                    tb.TextTrimming = TextTrimming.CharacterEllipsis;
                }
                this.itemStack.Children.Add(tb);
            }
            catch { }
        }

        /// <summary>
        /// The DataContext is read again at click time, and the same check that chose the cursor
        /// decides whether to switch rooms.
        /// </summary>
        private void ActiveBannerGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                //判断是否在自己房点击，决定是否要跳转
                var dataModel = this.DataContext as BannerNotice;
                if (!CanJumpToOtherRoom(dataModel)) return;
                DispatcherProxy.SwitchRoom(true, dataModel.tChInfo.lUid);
            }
            catch { }
        }
        /// <summary>
        /// Returns false when there is no notice or channel info, when the uid is 0 or equals
        /// CenterInfo.Instance.lRoomPid, or when AnchorState.bAnchorStartLive is set. Any exception
        /// also yields false.
        /// </summary>
        private bool CanJumpToOtherRoom(BannerNotice model)
        {
            try
            {
                if (model == null || model.tChInfo == null) return false;
                long uid = (long)model.tChInfo.lUid;
                if (uid == 0) return false;
                if (uid == CenterInfo.Instance.lRoomPid) return false;
                if (CenterInfo.Instance.AnchorState.bAnchorStartLive) return false;
                return true;
            }
            catch { }
            return false;
        }
    }
}
