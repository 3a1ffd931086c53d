/*
 * Builds and runs one sliding banner for a BannerNotice data context. InitItemLayout takes a slot
 * index and a finish callback, places the control at top 0 or 140, and builds a storyboard. That
 * storyboard slides Canvas.Left from 720 to 0 in one second while cycling cached background frames
 * on BkImage, and the build also fills itemStack from an XML layout template taken from
 * GiftWorldBannerViewModel. BeginAnimation starts the storyboard; when the frame cycle's 8 seconds
 * run out, BkFrames_Completed stops it and hands the control and its slot index back through the
 * callback. A left click posts a PlayVideo message for the notice's channel when
 * CanJumpToOtherRoom allows it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using ZENTERIX;
using Zenterix.Converter;
using Zenterix.Converter.Interface;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdVideo;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.WatchFrame.GiftWorldBanner.Banner.Interface;
using Zenterix.WatchFrame.GiftWorldBanner.ViewModel;

namespace Zenterix.WatchFrame.GiftWorldBanner.Banner
{
    /// <summary>
    /// ActiveBannerLayout.xaml 的交互逻辑
    /// </summary>
    public partial class ActiveBannerLayout : UserControl, BannerItemInter
    {
        /// <summary>
        /// Slot index from the last successful InitItemLayout: 1 means the top slot, and any other
        /// value means the lower one at 140. It is passed back through AniFinishedAct so the owner
        /// knows which slot freed up.
        /// </summary>
        private int ChanIndex = 1;
        /// <summary>
        /// Set only after a complete build. It doubles as the "already initialised" flag checked by
        /// InitItemLayout and as the guard in BeginAnimation.
        /// </summary>
        private Storyboard sBoard;
        /// <summary>
        /// Callback given to InitItemLayout, invoked with this control and ChanIndex when the frame
        /// animation completes.
        /// </summary>
        private Action<UserControl,int > AniFinishedAct;

        public ActiveBannerLayout()
        {
            InitializeComponent();
        }

        #region BannerItemInter

        /// <summary>
        /// Returns this control when ready, or null when the data context is not a BannerNotice,
        /// the frame cache is empty, the layout template is missing or a build step throws. Once
        /// sBoard is set, later calls return at once, so the first call's slot, callback and
        /// content stay in effect.
        /// </summary>
        public UserControl InitItemLayout(int bannerIndex, Action<UserControl,int> callBack)
        {
            try
            {
                // Rebuilding would add more items to itemStack and another Completed handler, so
                // an existing storyboard is reused as is.
                if (sBoard != null)
                {
                    return this;
                }

                BannerNotice model = this.DataContext as BannerNotice;
                if (model == null)
                {
                    return null;
                }

                // e.g. bannerIndex 1 gives top 0; 2, or any other value, gives top 140.
                double top = (bannerIndex == 1 ? 0 : 140);
                Canvas.SetTop(this, top);

                AniFinishedAct = callBack;
                ChanIndex = bannerIndex;

                // The translation is created first, so if it fails nothing has been added to
                // itemStack yet.
                var translateAnimation = CreateTranslateAnimation();
                if (translateAnimation == null)
                {
                    return null;
                }

                ObjectAnimationUsingKeyFrames bkFrames = CreateBkAnimation(model);
                if (bkFrames == null)
                {
                    return null;
                }

                // Both children start together on Begin. The storyboard lasts as long as the
                // 8-second frame cycle, well past the 1-second slide, which then holds at
                // Canvas.Left 0.
                sBoard = new Storyboard();
                sBoard.Children.Add(translateAnimation);
                sBoard.Children.Add(bkFrames);

                return this;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Slides the control from Canvas.Left 720 to 0 over one second; the attached Canvas.Left
        /// only moves the control while it sits in a Canvas.
        /// </summary>
        private DoubleAnimation CreateTranslateAnimation()
        {
            try
            {
                DoubleAnimation doubleAnimation = new DoubleAnimation
                {
                    From = 720,
                    To = 0,
                    Duration = new Duration(TimeSpan.FromSeconds(1))
                };

                Storyboard.SetTarget(doubleAnimation, this);
                Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(Canvas.LeftProperty));
                return doubleAnimation;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }

            return null;
        }

        /// <summary>
        /// Creates the frame animation on BkImage.Source and fills its key frames, then builds the
        /// text and image items. Returns null if either step fails, so layout items are only built
        /// once frames exist.
        /// </summary>
        private ObjectAnimationUsingKeyFrames CreateBkAnimation(BannerNotice model)
        {
            try
            {
                // A time-based RepeatBehavior repeats the frame sequence until 8 seconds in total
                // have passed; only then does Completed fire.
                ObjectAnimationUsingKeyFrames bkFrames = new ObjectAnimationUsingKeyFrames
                {
                    RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(8))
                };
                // Completed drives the hand-back to the owner, so it is attached before the
                // animation ever runs.
                bkFrames.Completed += BkFrames_Completed;
                Storyboard.SetTargetProperty(bkFrames, new PropertyPath("Source"));
                Storyboard.SetTarget(bkFrames, this.BkImage);

                if (!ResetBannerStoryBdKeyFrames(bkFrames, model))
                {
                    return null;
                }

                if (!CreateLayoutItem(model))
                {
                    return null;
                }

                return bkFrames;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }

            return null;
        }

        /// <summary>
        /// Replaces all key frames with one per cached image for model.lBannerId, 100 ms apart.
        /// Returns false when there is nothing to show.
        /// </summary>
        private bool ResetBannerStoryBdKeyFrames(ObjectAnimationUsingKeyFrames bkFrames, BannerNotice model)
        {
            try
            {
                if (model == null || bkFrames == null || bkFrames.KeyFrames == null)
                {
                    return false;
                }
                bkFrames.KeyFrames.Clear();

                List<System.Windows.Media.Imaging.BitmapImage> imageList = GiftWorldBannerViewModel.Instance().GetActiveBannerBkImageFromCache(model.lBannerId);
                if (imageList == null || imageList.Count == 0)
                {
                    return false;
                }

                int index = 0;
                foreach (var bitImage in imageList)
                {
                    DiscreteObjectKeyFrame discreteObjectKeyFrame = new DiscreteObjectKeyFrame();
                    // e.g. 5 images give key times 0, 100, 200, 300 and 400 ms; each image holds
                    // until the next key time, and the sequence restarts within the 8-second
                    // repeat window.
                    discreteObjectKeyFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(index * 100));
                    discreteObjectKeyFrame.Value = bitImage;
                    bkFrames.KeyFrames.Add(discreteObjectKeyFrame);
                    index++;
                }

                return true;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
            return false;
        }

        /// <summary>
        /// Expands the banner's layout template with model.mParam and turns the template's child
        /// elements into controls in itemStack. mParam must be non-null even when the template has
        /// no placeholders.
        /// </summary>
        private bool CreateLayoutItem(BannerNotice model)
        {
            try
            {
                if (model == null || model.mParam == null)
                {
                    return false;
                }

                string layout = GiftWorldBannerViewModel.Instance().GetActiveBannerLayout(model.lBannerId);
                if (string.IsNullOrEmpty(layout))
                {
                    return false;
                }
                // Each mParam entry replaces "@key" with its value by plain text substitution
                // before the XML is parsed. A key that is a prefix of another key (for example
                // "@nick" and "@nickname") will also rewrite part of the longer placeholder.
                // Values are XML-escaped before insertion, so '<', '&' and quotes in a value stay
                // plain text.
                foreach (var param in model.mParam)
                {
                    string key = string.Format("@{0}", param.Key);
                    layout = layout.Replace(key, System.Security.SecurityElement.Escape(param.Value));
                }
                // e.g. a template whose root has margin="10,0,0,0" and one child with
                // type="TextBlock" sets itemStack's margin and adds one TextBlock. Malformed XML
                // after substitution throws, and the method returns false.
                System.Xml.Linq.XDocument doc = System.Xml.Linq.XDocument.Parse(layout);
                if (doc.Root.Attribute("margin") != null)
                {
                    string margin = doc.Root.Attribute("margin").Value;
                    ThicknessConverter t = new ThicknessConverter();
                    this.itemStack.Margin = (Thickness)t.ConvertFrom(margin);
                }
                foreach (System.Xml.Linq.XElement ele in doc.Root.Elements())
                {
                    // An element without a type attribute throws here, so the method logs and
                    // returns false; an unrecognised type value is simply skipped.
                    string type = ele.Attribute("type").Value;
                    if (type == "Image")
                    {
                        // Errors inside the item builders are caught there, so one bad element is
                        // dropped while the rest of the layout still succeeds.
                        CreateImageItem(ele);
                    }
                    else if (type == "TextBlock")
                    {
                        CreateTextBlockItem(ele);
                    }
                }
                // Hand cursor only when a click would switch rooms, using the same check as
                // Grid_MouseLeftButtonDown.
                this.ActiveBannerGrid.Cursor = CanJumpToOtherRoom(model) ? Cursors.Hand : Cursors.Arrow;
                return true;

            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
            return false;
        }

        /// <summary>
        /// Runs once the frame cycle's repeat time runs out. Stopping the storyboard ends its hold
        /// on Canvas.Left and BkImage.Source before the owner is told this slot is free.
        /// </summary>
        private void BkFrames_Completed(object sender, EventArgs e)
        {
            try
            {
                if (sBoard != null)
                {
                    sBoard.Stop();
                }
                AniFinishedAct?.Invoke(this, ChanIndex);
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Returns false if InitItemLayout has not built the storyboard; a failure from Begin is
        /// logged and also returns false.
        /// </summary>
        public bool BeginAnimation()
        {
            try
            {
                if (sBoard == null)
                {
                    return false;
                }
                sBoard.Begin();
                return true;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
            return false;
        }

        #endregion

        #region create item
        /// <summary>
        /// Adds one Image, wrapped in a Grid, to itemStack. name, width, height and source are
        /// required, while margin, clipx/clipy and stroke are optional. A missing required
        /// attribute or bad number is logged and the element is skipped.
        /// </summary>
        public void CreateImageItem(System.Xml.Linq.XElement ele)
        {
            try
            {
                string name = ele.Attribute("name").Value;
                int width = int.Parse(ele.Attribute("width").Value);
                int height = int.Parse(ele.Attribute("height").Value);
                string source = ele.Attribute("source").Value;

                Image item = new Image();
                item.Name = name;
                item.Width = width;
                item.Height = height;

                // A source that is not an absolute, well-formed URI leaves the image empty rather
                // than failing.
                if (!string.IsNullOrEmpty(source) && Uri.IsWellFormedUriString(source, UriKind.Absolute))
                {
                    item.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(source));
                }
                if (ele.Attribute("margin") != null)
                {
                    string margin = ele.Attribute("margin").Value;
                    ThicknessConverter t = new ThicknessConverter();
                    item.Margin = (Thickness)t.ConvertFrom(margin);
                }
                if (ele.Attribute("clipx") != null && ele.Attribute("clipy") != null)
                {
                    int clipx = int.Parse(ele.Attribute("clipx").Value);
                    int clipy = int.Parse(ele.Attribute("clipy").Value);
                    // The ellipse is centred at (clipx, clipy) with those same radii. So clipx=20
                    // and clipy=20 on a 40x40 image clip it to a full circle.
                    System.Windows.Media.EllipseGeometry ellipse = new System.Windows.Media.EllipseGeometry(new Point(clipx, clipy), clipx, clipy);
                    item.Clip = ellipse;
                }

                // The Grid overlays the optional stroke ellipse on the image; both have fixed
                // sizes and are centred in the same cell.
                Grid gridCon = new Grid();
                gridCon.Children.Add(item);
                if (ele.Attribute("stroke") != null)
                {                    
                    string stroke = ele.Attribute("stroke").Value;
                    // strokewidth and strokeheight become required once stroke is present. stroke
                    // itself must be a colour string ColorConverter accepts, such as "#FFFFFFFF".
                    int strokewidth = int.Parse(ele.Attribute("strokewidth").Value);
                    int strokeheight = int.Parse(ele.Attribute("strokeheight").Value);
                    Ellipse strokeellipse = new Ellipse ();
                    strokeellipse.Width = strokewidth;
                    strokeellipse.Height = strokeheight;
                    strokeellipse.Stroke = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(stroke));
                    if (ele.Attribute("strokethickness") != null)
                    {
                        int strokethickness = int.Parse(ele.Attribute("strokethickness").Value);
                        strokeellipse.StrokeThickness = strokethickness;
                    }
                    gridCon.Children.Add(strokeellipse);
                }

                this.itemStack.Children.Add(gridCon);
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }            
        }

        /// <summary>
        /// Adds one TextBlock to itemStack. name, fontsize, foreground and content are required;
        /// fontfamily, margin and maxwidth are optional. Failures are logged and the element is
        /// skipped.
        /// </summary>
        public void CreateTextBlockItem(System.Xml.Linq.XElement ele)
        {
            try
            {
                string name = ele.Attribute("name").Value;
                int fontSize = int.Parse(ele.Attribute("fontsize").Value);
                string foreGround = ele.Attribute("foreground").Value;
                string content = ele.Attribute("content").Value;

                TextBlock item = new TextBlock();
                item.Name = name;
                item.FontSize = fontSize;
                item.Foreground = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(foreGround));
                item.VerticalAlignment = VerticalAlignment.Center;
                item.Text = content;

                if (ele.Attribute("fontfamily") != null)
                {
                    string fontfamily = ele.Attribute("fontfamily").Value;
                    item.FontFamily = new System.Windows.Media.FontFamily(fontfamily);
                }
                if (ele.Attribute("margin") != null)
                {
                    string margin = ele.Attribute("margin").Value;
                    ThicknessConverter t = new ThicknessConverter();
                    item.Margin = (Thickness)t.ConvertFrom(margin);
                }
                if (ele.Attribute("maxwidth") != null)
                {
                    // With a maximum width, text that does not fit ends in an ellipsis instead of
                    // running past it.
                    item.MaxWidth = double.Parse(ele.Attribute("maxwidth").Value);
                    item.TextTrimming = TextTrimming.CharacterEllipsis;
                }

                this.itemStack.Children.Add(item);
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }            
        }
        #endregion

        /// <summary>
        /// Reads the notice from DataContext at click time. Clicks are ignored unless
        /// CanJumpToOtherRoom agrees, and any exception is swallowed without logging.
        /// </summary>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BannerNotice model = this.DataContext as BannerNotice;
                if (!CanJumpToOtherRoom(model))
                {
                    return;
                }

                PlayVideo play = new PlayVideo();
                play.lTid = model.tChInfo.lTid;
                play.lSid = model.tChInfo.lSid;
                // The target's lUid is sent as the PlayVideo lPid.
                play.lPid = model.tChInfo.lUid;
                Impl.PostMessage(play);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// True only when the notice carries channel info with non-zero lTid, lSid and lUid, and
        /// that lTid/lSid pair differs from the view model's current one.
        /// </summary>
        private bool CanJumpToOtherRoom(BannerNotice model)
        {
            try
            {
                if (model == null || model.tChInfo == null)
                {
                    return false;
                }

                long lTid = model.tChInfo.lTid;
                long lSid = model.tChInfo.lSid;
                long lUid = model.tChInfo.lUid;
                if (lTid == 0 || lSid == 0 || lUid == 0)
                {
                    return false;
                }

                // e.g. a notice for 100/200 while the view model holds lTid 100 and lSid 200 gives
                // false; a notice for 100/201 gives true.
                if (lTid == GiftWorldBannerViewModel.Instance().lTid && lSid == GiftWorldBannerViewModel.Instance().lSid)
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}
