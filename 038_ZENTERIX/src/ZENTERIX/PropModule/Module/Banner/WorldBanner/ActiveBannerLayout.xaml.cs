/*
 * Builds and plays one animated activity banner for the BannerNotice held in DataContext.
 * InitItemLayout combines a one-second slide from Left 720 to 0 with a background animation that
 * cycles through images. While doing so it fills ItemStack from an XML layout whose @-placeholders
 * are replaced by the notice's parameters. BeginAnimation plays only after a successful
 * InitItemLayout. When the background's 8-second repeat window ends, the storyboard is stopped and
 * the caller's callback receives this control and its channel index. Clicking posts an EnterWatch
 * message for the notice's room when CanJumpToOtherRoom allows it, and the same check sets the
 * cursor.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Xml.Linq;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using Zenterix.PropModule.Model.WorldBanner;
using Zenterix.PropModule.ViewModel;
using VelreNex.SolvoVo;

namespace Zenterix.PropModule.Module.Banner.WorldBanner
{
    /// <summary>
    /// 活动横幅面板
    /// </summary>
    public partial class ActiveBannerLayout : UserControl, BannerItemBase
    {
        #region 属性

        /// <summary>
        /// Channel slot given to InitItemLayout; it picks the vertical offset and is handed back
        /// through AniFinishedAct.
        /// </summary>
        private int                         ChanIndex        = 1;
        /// <summary>
        /// Non-null only after InitItemLayout has built both animations, and it also marks the
        /// control as already built.
        /// </summary>
        private Storyboard                  sBoard;
        /// <summary>
        /// Caller's completion callback, invoked from BkFrames_Completed with this control and
        /// ChanIndex.
        /// </summary>
        private Action<UserControl, int> AniFinishedAct;
        #endregion

        #region 构造
        public ActiveBannerLayout()
        {
            this.InitializeComponent();
        }
        #endregion

        #region 初始化动画并返回界面
        public UserControl InitItemLayout(int bannerIndex, Action<UserControl, int> callBack)
        {
            try
            {
                // A repeated call returns the existing control without rebuilding and ignores the
                // new index and callback.
                if (this.sBoard != null)
                {
                    return this;
                }

                if (!(this.DataContext is ZENTERIX.BannerNotice model))
                {
                    return null;
                }

                //所有滚动播放的条目,设置在同一基线上

                double top = bannerIndex == 1 ? 0 : 140;
                // Slot 1 sits at top 0 and any other index sits 140 units lower, e.g. index 2
                // gives a Canvas top of 140.
                Canvas.SetTop(this, top);

                this.AniFinishedAct = callBack;
                this.ChanIndex = bannerIndex;

                //添加移动动画
                var transAni = this.CreateTranslateAnimation();
                // A null from either builder makes the whole init return null, and sBoard stays
                // null so BeginAnimation refuses to play.
                if (transAni == null)
                {
                    return null;
                }

                //添加背景动画
                var bkFrames = this.CreateBkAnimation(model);
                if (bkFrames == null)
                {
                    return null;
                }

                //故事板
                this.sBoard = new Storyboard();
                // The storyboard is only created once both parts have succeeded.
                sBoard.Children.Add(transAni);
                sBoard.Children.Add(bkFrames);

                return this;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return null;
        }
        #endregion

        #region 开启动画
        public bool BeginAnimation()
        {
            try
            {
                // Returns false without starting anything when init has not completed.
                if (this.sBoard == null)
                {
                    return false;
                }

                sBoard.Begin();
                return true;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return false;
        }
        #endregion

        #region 滚动动画
        private DoubleAnimation CreateTranslateAnimation()
        {
            try
            {
                DoubleAnimation transAni = new DoubleAnimation();
                transAni.From = 720;    //宽度
                transAni.To = 0;
                transAni.Duration = new Duration(TimeSpan.FromSeconds(1));
                // Targets this control's Canvas.Left, so the banner slides into its parent Canvas
                // over one second; this animation has no Completed handler, so the background
                // animation decides when the banner ends.
                Storyboard.SetTarget(transAni, this);
                Storyboard.SetTargetProperty(transAni, new PropertyPath(Canvas.LeftProperty));
                return transAni;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return null;
        }
        #endregion

        #region 背景属性动画
        private ObjectAnimationUsingKeyFrames CreateBkAnimation(ZENTERIX.BannerNotice model)
        {
            try
            {
                ObjectAnimationUsingKeyFrames bkFrames = new ObjectAnimationUsingKeyFrames();
                // The frame sequence repeats until 8 seconds have passed in total, which is the
                // banner's time on screen; Completed fires after that.
                bkFrames.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(8));
                bkFrames.Completed += BkFrames_Completed;
                Storyboard.SetTargetProperty(bkFrames, new PropertyPath("Source"));
                Storyboard.SetTarget(bkFrames, BkImage);

                // Key frames are filled before the item layout is built, so a banner with no
                // background images never builds its content.
                if (!this.ResetBannerStoryBdKeyFrames(bkFrames, model))
                {
                    return null;
                }

                if (!this.CreateLayoutItem(model))
                {
                    return null;
                }

                return bkFrames;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return null;
        }

        private bool ResetBannerStoryBdKeyFrames(ObjectAnimationUsingKeyFrames bkFrames, ZENTERIX.BannerNotice model)
        {
            try
            {
                if (model == null || bkFrames == null || bkFrames.KeyFrames == null)
                {
                    return false;
                }

                // Cleared first so that filling the same frames object again does not pile up key
                // frames.
                bkFrames.KeyFrames.Clear();

                List<BitmapImage> bkImgLst = BannerResMgr.Instance.GetActiveBannerBkImage(model.lBannerId);
                // No images for the banner id fails the frames and therefore the whole init.
                if (bkImgLst == null || bkImgLst.Count == 0)
                {
                    return false;
                }

                int index = 0;
                foreach (var item in bkImgLst)
                {
                    DiscreteObjectKeyFrame keyItem = new DiscreteObjectKeyFrame();
                    // Frames sit 100 ms apart, so five images give key times 0, 100, 200, 300 and
                    // 400 ms; each DiscreteObjectKeyFrame swaps Source at once with no blending.
                    keyItem.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(index * 100));
                    keyItem.Value = item;
                    bkFrames.KeyFrames.Add(keyItem);
                    index++;
                }

                return true;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return false;
        }

        private bool CreateLayoutItem(ZENTERIX.BannerNotice model)
        {
            try
            {
                if (model == null || model.mParam == null)
                {
                    return false;
                }

                //若无撒花子配置块，则过滤
                string strXml = BannerResMgr.Instance.GetActiveLayout(model.lBannerId);
                // A banner with no layout XML for its id is rejected, which makes the whole init
                // fail.
                if (string.IsNullOrEmpty(strXml))
                {
                    return false;
                }

                //替换参数内容至xml
                foreach (var item in model.mParam)
                {
                    // Each parameter key k matches the text @k in the template, e.g. key nick with
                    // value A&B turns @nick into A&amp;B.
                    string key = string.Format("@{0}", item.Key);
                    string val = item.Value;
                    // Null or empty values are skipped, which leaves their placeholder text in the
                    // XML.
                    if (!string.IsNullOrEmpty(val))
                    {
                        // The ampersand is escaped first so the entities added by the next lines
                        // are not escaped twice; the escaping keeps parameter text from breaking
                        // the XML parse below.
                        val = val.Replace("&", "&amp;");
                        val = val.Replace("<", "&lt;");
                        val = val.Replace(">", "&gt;");
                        val = val.Replace("\"", "&quot;");
                        strXml = strXml.Replace(key, val);
                    }
                }

                //拆解XML排版
                var xElementStack = XDocument.Parse(strXml).Root.Elements();
                foreach (var item in xElementStack)
                {
                    // An element without a type attribute throws here, which ends the loop and
                    // makes this method return false; types other than Image and TextBlock are
                    // ignored.
                    string nameType = item.Attribute("type").Value;
                    if (nameType == "Image")
                    {
                        this.CreateImageItem(item);
                    }
                    else if (nameType == "TextBlock")
                    {
                        this.CreateTextBlockItem(item);
                    }
                }

                //鼠标样式设置
                ActiveBannerGrid.Cursor = this.CanJumpToOtherRoom(model) ? Cursors.Hand : Cursors.Arrow;
                return true;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return false;
        }
        #endregion

        #region 动画结束事件
        private void BkFrames_Completed(object sender, EventArgs e)
        {
            try
            {
                if (this.sBoard != null)
                {
                    // Stopping the storyboard removes the animated Left and Source values before
                    // the owner is told the banner has finished.
                    this.sBoard.Stop();
                }

                this.AniFinishedAct?.Invoke(this, this.ChanIndex);
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }
        #endregion

        #region 创建Item-图像
        public void CreateImageItem(XElement ele)
        {
            try
            {
                // name, width, height and source are required; a missing one or a non-integer size
                // throws and is logged, and only this item is left out.
                string name = ele.Attribute("name").Value;
                int width = Int32.Parse(ele.Attribute("width").Value);
                int height = Int32.Parse(ele.Attribute("height").Value);
                string source = ele.Attribute("source").Value;

                Image img = new Image();
                img.Name = name;
                img.Width = width;
                img.Height = height;

                // Only an absolute, well-formed URI is loaded; otherwise the image stays empty but
                // keeps its size.
                if (!String.IsNullOrEmpty(source) && Uri.IsWellFormedUriString(source, UriKind.Absolute))
                {
                    img.Source = new BitmapImage(new Uri(source));
                }
                if (ele.Attribute("margin") != null)
                {
                    string margin = ele.Attribute("margin").Value;
                    ThicknessConverter converter = new ThicknessConverter();
                    img.Margin = (Thickness)converter.ConvertFrom(margin);
                }
                if (ele.Attribute("clipx") != null && ele.Attribute("clipy") != null)
                {
                    int clipX = Int32.Parse(ele.Attribute("clipx").Value);
                    int clipY = Int32.Parse(ele.Attribute("clipy").Value);
                    // The ellipse is centred at (clipx, clipy) with those same radii, so clipx=20
                    // and clipy=20 give a circle of diameter 40 that fits a 40×40 image from its
                    // top-left corner.
                    EllipseGeometry clip = new EllipseGeometry(new Point(clipX, clipY), clipX, clipY);
                    img.Clip = clip;
                }

                Grid grd = new Grid();
                grd.Children.Add(img);

                // When stroke is given, strokewidth and strokeheight are required as well; the
                // ring is added after the image in the same Grid, so it draws on top of it.
                if (ele.Attribute("stroke") != null)
                {
                    string stroke = ele.Attribute("stroke").Value;
                    int strokeWidth = Int32.Parse(ele.Attribute("strokewidth").Value);
                    int strokeHeight = Int32.Parse(ele.Attribute("strokeheight").Value);
                    Ellipse el = new Ellipse();
                    el.Width = strokeWidth;
                    el.Height = strokeHeight;
                    // The stroke text goes through ColorConverter, so names or hex forms such as
                    // #FFFFFFFF work; any other text throws and the whole image item is dropped.
                    el.Stroke = new SolidColorBrush((Color)ColorConverter.ConvertFromString(stroke));
                    if (ele.Attribute("strokethickness") != null)
                    {
                        int strokeThickness = Int32.Parse(ele.Attribute("strokethickness").Value);
                        el.StrokeThickness = strokeThickness;
                    }
                    
                    grd.Children.Add(el);
                }

                ItemStack.Children.Add(grd);
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }
        #endregion

        #region 创建Item-文本
        public void CreateTextBlockItem(XElement ele)
        {
            try
            {
                // name, fontsize, foreground and content are required; a failure is logged and
                // skips only this text item.
                string name = ele.Attribute("name").Value;
                int size = Int32.Parse(ele.Attribute("fontsize").Value);
                string color = ele.Attribute("foreground").Value;
                string content = ele.Attribute("content").Value;

                TextBlock tb = new TextBlock();
                tb.Name = name;
                tb.FontSize = size;
                tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(color));
                tb.VerticalAlignment = VerticalAlignment.Center;
                tb.Text = content;
                if (ele.Attribute("fontfamily") != null)
                {
                    string fontFontFamily = ele.Attribute("fontfamily").Value;
                    tb.FontFamily = new FontFamily(fontFontFamily);
                }
                if (ele.Attribute("margin") != null)
                {
                    string margin = ele.Attribute("margin").Value;
                    ThicknessConverter converter = new ThicknessConverter();
                    tb.Margin = (Thickness)converter.ConvertFrom(margin);
                }

                if (ele.Attribute("maxwidth") != null)
                {
                    // maxwidth caps the width and cuts off overflowing text with an ellipsis.
                    tb.MaxWidth = Double.Parse(ele.Attribute("maxwidth").Value);
                    tb.TextTrimming = TextTrimming.CharacterEllipsis;
                }

                ItemStack.Children.Add(tb);
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }
        #endregion

        #region UI action
        private void ActiveBannerGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Uses the same check that chose the cursor, so clicking a banner that shows the
                // arrow cursor does nothing.
                if (!(this.DataContext is ZENTERIX.BannerNotice model) || !this.CanJumpToOtherRoom(model))
                {
                    return;
                }

                EnterWatch enter = new EnterWatch();
                {
                    enter.bEnter = true;
                    // The channel info's lUid is the room id sent with the message.
                    enter.lPid = model.tChInfo.lUid;
                    enter.BusinessName = "活动世界横幅"; //统计数据平台业务名称
                    enter.sContext = EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.StartToShowRoom, enter.lPid, "", "world banner to live room", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                }
                MsgService.PostMsg(enter); //发送至HYWUPWork
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }

        /// <summary>
        /// Returns true only when the notice carries a non-zero room id that differs from
        /// PropBarVM's current Pid and the anchor is not live; an exception also yields false.
        /// </summary>
        private bool CanJumpToOtherRoom(ZENTERIX.BannerNotice model)
        {
            try
            {
                //param ...
                if (model == null || model.tChInfo == null)
                {
                    return false;
                }

                //room id
                long lUid = model.tChInfo.lUid;
                if (lUid == 0)
                {
                    return false;
                }

                //is local room?
                if (lUid == PropBarVM.Instance.Pid)
                {
                    return false;
                }

                //跳转，PK，主播正在直播
                if (PropBarVM.Instance.bAnchorStartLive)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return false;
        }
        #endregion
    }
}
