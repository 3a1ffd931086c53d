/*
 * Builds one gift banner that slides onto a shared canvas, cycles through cached background frames
 * and then reports back to its host. The host calls InitItemLayout with a channel number and a
 * callback, then calls BeginAnimation. InitItemLayout reads the GiftWorldBannerModel from
 * DataContext, positions the control, builds a storyboard from a slide-in animation and a frame
 * animation, and fills the text row from the model and the per-prop configuration. When the frame
 * animation completes, the storyboard is stopped and the callback receives this control and its
 * channel. The prop id, room ids and jump flag are kept as text in UseData so that a click can
 * switch rooms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using ZENTERIX;
using Zenterix.WatchFrame.GiftWorldBanner.ViewModel;
using Zenterix.WatchFrame.GiftWorldBanner.Banner.Interface;
using Zenterix.Converter;
using Zenterix.Converter.Interface;
using Zenterix.Utility;
using Zenterix.MessageBus;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.WatchFrame.GiftWorldBanner.Banner
{
    /// <summary>
    /// GiftWorldBannerLayout.xaml 的交互逻辑
    /// </summary>
    public partial class GiftWorldBannerLayout : UserControl, BannerItemInter
    {
        /// <summary>
        /// Stays null until InitItemLayout succeeds. Once it is set, a second InitItemLayout call
        /// returns early without rebuilding, and BeginAnimation refuses to play while it is still
        /// null.
        /// </summary>
        private Storyboard sBoard = null;
        /// <summary>
        /// Set by InitItemLayout and passed back unchanged to the finish callback, so the host
        /// knows which channel to release.
        /// </summary>
        private int ChanIndex = 1; //单通道模式: 0; 双通道id=1, 2
        /// <summary>
        /// Host callback run when the background frame animation completes; it receives this
        /// control and ChanIndex.
        /// </summary>
        private System.Action<UserControl, int> AniFinishedAct = null;
        /// <summary>
        /// These are the default nickname and body brushes. UpdateUI replaces both with the
        /// configured colours before any text block is built, so the blocks pick up the configured
        /// colours.
        /// </summary>
        private SolidColorBrush BrushNick = new SolidColorBrush(Color.FromRgb(255, 255, 0));
        private SolidColorBrush BrushText = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        /// <summary>
        /// Describes one run of banner text, which UpdateUI turns into a TextBlock. An iMaxWidth of
        /// 0 leaves the width unbounded; a positive value caps it and trims the text with an
        /// ellipsis.
        /// </summary>
        public class BannerTextBlock
        { //横幅上的富文本 TextBlock 构成
            public string sText = "";
            public SolidColorBrush textBrush;
            public int iMaxWidth = 0;
            public Thickness itemMargin = new Thickness(0, 0, 0, 0);
        }
        public GiftWorldBannerLayout()
        {
            InitializeComponent();
        }

        #region BannerItemInter
        /// <summary>
        /// Returns this control ready to play, or null in three cases: the DataContext is not a
        /// GiftWorldBannerModel, no background frames are cached for the prop, or an exception
        /// occurs. Channel 1 sits at Top 0 and any other channel at Top 140, so two banners show
        /// one above the other.
        /// </summary>
        public UserControl InitItemLayout(int bannerIndex, System.Action<UserControl, int> callBack)
        {
            try
            {
                if (sBoard != null)
                {
                    return this;
                }

                GiftWorldBannerModel model = DataContext as GiftWorldBannerModel;
                if (model == null)
                {//数据模型为null一定是出错了
                    return null;
                }

                double dTop = (bannerIndex == 1) ? 0 : 140;//第二通道的横幅Top 坐标偏下
                Canvas.SetTop(this, dTop);
                ChanIndex = bannerIndex;
                AniFinishedAct = callBack;

                DoubleAnimation dBoard = CreateTranslateAnimation();
                if (dBoard == null)
                {
                    return null;
                }

                //构造帧动画
                ObjectAnimationUsingKeyFrames bkFrames = CreateBkAnimation(model);
                if (bkFrames == null)
                {
                    return null;
                }

                // Both animations share one storyboard so they start together. The slide ends
                // after one second while the frames keep cycling, and only the frame animation's
                // completion ends the banner.
                sBoard = new Storyboard();
                sBoard.Children.Add(dBoard);
                sBoard.Children.Add(bkFrames);

                return this;
            }
            catch (System.Exception)
            {

            }

            return null;
        }

        /// <summary>
        /// Moves Canvas.Left from 720 to 0 over one second, so the banner enters from the right. A
        /// failure is logged and returns null, which aborts InitItemLayout.
        /// </summary>
        private DoubleAnimation CreateTranslateAnimation()
        {
            try
            {
                //移动动画
                DoubleAnimation doubleAni = new DoubleAnimation { From = 720, To = 0, Duration = new Duration(TimeSpan.FromSeconds(1)) };
                Storyboard.SetTarget(doubleAni, this);
                Storyboard.SetTargetProperty(doubleAni, new PropertyPath(Canvas.LeftProperty));
                return doubleAni;
            }
            catch (System.Exception exp)
            {
                TafLog warnLog = new TafLog(exp.Message, true);
                Impl.PostMessage(warnLog);
            }
            return null;
        }

        /// <summary>
        /// Builds the image-swapping animation on BkImage.Source, repeating for 8 seconds in total;
        /// its Completed handler is what signals the host. UpdateUI also runs here, so the text row
        /// and noble badge are filled only when background frames exist.
        /// </summary>
        private ObjectAnimationUsingKeyFrames CreateBkAnimation(GiftWorldBannerModel model)
        {
            try
            {
                ObjectAnimationUsingKeyFrames bkFrames = new ObjectAnimationUsingKeyFrames(); //图片动画
                bkFrames.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(8));
                bkFrames.Completed += new EventHandler(BkFrames_Completed);
                Storyboard.SetTargetProperty(bkFrames, new PropertyPath("Source"));
                Storyboard.SetTarget(bkFrames, BkImage);

                if (ResetBannerStoryBdKeyFrames(bkFrames, model) == false)
                {
                    return null;
                }

                UpdateUI(model);

                return bkFrames;
            }
            catch (System.Exception exp)
            {
                TafLog warnLog = new TafLog(exp.Message, true);
                Impl.PostMessage(warnLog);
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the key frames from the cached bitmaps for the model's prop, one discrete frame
        /// every 100 ms; with 5 images the frames fall at 0, 100, 200, 300 and 400 ms. Returns
        /// false on null input or on a missing or empty list, which makes the banner fail to
        /// initialise.
        /// </summary>
        private bool ResetBannerStoryBdKeyFrames(ObjectAnimationUsingKeyFrames bkFrames, GiftWorldBannerModel model)
        {
            try
            {
                if (model == null || bkFrames == null || bkFrames.KeyFrames == null)
                {
                    return false;
                }

                bkFrames.KeyFrames.Clear();

                // This value is computed the same way in UpdateUI, so the image lookup and the
                // layout config lookup use the same key.
                bool bNobel = (model.tNobleLevel != null && model.tNobleLevel.iAttrType == 66);//普通贵族
                //获取背景图片列表
                List<BitmapImage> bitmapImageLst = GiftWorldBannerViewModel.Instance().GetPropertyBannerBkImageFromCache(model.PropId, bNobel, model.bUpdateState);

                if (bitmapImageLst == null || bitmapImageLst.Count == 0)
                {
                    return false;
                }

                int iIndex = 0; //图片index
                foreach (BitmapImage iTem in bitmapImageLst)
                {
                    DiscreteObjectKeyFrame objKey = new DiscreteObjectKeyFrame();
                    objKey.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(iIndex * 100));
                    objKey.Value = iTem;
                    bkFrames.KeyFrames.Add(objKey);

                    iIndex++;
                }

                return true;
            }
            catch (System.Exception exp)
            {
                TafLog warnLog = new TafLog(exp.Message, true);
                Impl.PostMessage(warnLog);
            }
            return false;
        }

        /// <summary>
        /// Fires once the 8-second repeat ends. Stopping the storyboard drops all animated values,
        /// including the slide-in position, and the host callback is then told which channel this
        /// item held.
        /// </summary>
        private void BkFrames_Completed(object sender, EventArgs e)
        {
            try
            {
                if (sBoard != null)
                {
                    sBoard.Stop();
                }

                if (AniFinishedAct != null)
                {
                    AniFinishedAct(this, ChanIndex);
                }
            }
            catch (System.Exception exp)
            {
                TafLog warnLog = new TafLog(exp.Message, true);
                Impl.PostMessage(warnLog);
            }
        }

        //播放动画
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
            catch (System.Exception)
            {

            }
            return false;
        }
        #endregion

        /// <summary>
        /// Applies the per-prop config (text offset and nickname and body colours), stores the
        /// click data, builds the text row and shows or hides the noble badge. An invalid colour
        /// string in the config throws; the exception is logged and the text row and badge are left
        /// unset.
        /// </summary>
        private void UpdateUI(GiftWorldBannerModel model)
        {
            try
            {
                if (model == null)
                {
                    return;
                }

                bool bNobel = (model.tNobleLevel != null && model.tNobleLevel.iAttrType == 66);//普通贵族

                GiftBannerCfgItem bannerCfg = GiftWorldBannerViewModel.Instance().GetBannerConfigByPropId(model.PropId, bNobel, model.bUpdateState);

                if (bannerCfg != null)
                {
                    StackPanel.Margin = new Thickness(bannerCfg.Left, bannerCfg.Top, 0, 0);

                    Color brushColor = (Color)ColorConverter.ConvertFromString(bannerCfg.NickClr);
                    BrushNick = new SolidColorBrush(brushColor);
                    Color brushColorText = (Color)ColorConverter.ConvertFromString(bannerCfg.NormalClr);
                    BrushText = new SolidColorBrush(brushColorText);
                }


                BannerGrid.Cursor = (model.bCanJump) ? Cursors.Hand : Cursors.Arrow;
                // BkImage_MouseLeftButtonDown reads these fields back by position: prop id, tid,
                // sid, pid, then the jump flag. The bool is written as True or False, which
                // Convert.ToBoolean parses.
                UseData.Text = string.Format("{0},{1},{2},{3},{4}", model.PropId, model.lTid, model.lSid, model.lPid, model.bCanJump);

                //获取文本样式
                string sPatternText = PropertyImpl.GetPropertyBannerParttenText(model.PropId);

                //生成横幅的富文本列表
                List<BannerTextBlock> textBlockLst = null;
                // An empty pattern for the prop selects the fixed layout. Otherwise the configured
                // pattern decides how the text is split into plain and nickname runs.
                if (sPatternText.Length <= 0)
                {
                    textBlockLst = GenerateCommonBannerTextBlockList(model);
                }
                else
                {
                    textBlockLst = GenerateTextBlockByBannerPatternText(model, sPatternText);
                }
                
                if (textBlockLst == null || textBlockLst.Count <= 0)
                {
                    return;
                }

                // Each block becomes a vertically centred TextBlock of font size 16, appended to
                // StackPanel in list order.
                foreach (BannerTextBlock textBlockItem in textBlockLst)
                {
                    TextBlock textItem = new TextBlock();
                    textItem.FontSize = 16;
                    textItem.Foreground = textBlockItem.textBrush;
                    textItem.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    textItem.Text = textBlockItem.sText;
                    textItem.Margin = textBlockItem.itemMargin;
                    if (textBlockItem.iMaxWidth > 0)
                    {
                        textItem.MaxWidth = textBlockItem.iMaxWidth;
                        textItem.TextTrimming = System.Windows.TextTrimming.CharacterEllipsis;
                    }

                    StackPanel.Children.Add(textItem);
                }


                //贵族部分
                if (model.tNobleLevel != null && model.tNobleLevel.iNobleLevel > 0)
                {
                    // The badge is shown whenever the noble level is above zero. If the converter
                    // returns null, the image keeps whatever Source it already had.
                    NobleImage.Visibility = System.Windows.Visibility.Visible;

                    NobelToImageConvert convert = new NobelToImageConvert();
                    BitmapImage bitmapImage = (BitmapImage)convert.Convert(model.tNobleLevel, typeof(ZENTERIX.NobleLevelInfo), null, null);
                    if (bitmapImage != null)
                    {
                        NobleImage.Source = bitmapImage;
                    }
                }
                else
                {
                    NobleImage.Visibility = System.Windows.Visibility.Collapsed;
                }


            }
            catch (System.Exception exp)
            {
                TafLog warnLog = new TafLog(exp.Message, true);
                Impl.PostMessage(warnLog);
            }
        }

        //生成横幅的富文本列表
        private List<BannerTextBlock> GenerateCommonBannerTextBlockList(GiftWorldBannerModel model)
        {
            // Fixed layout: sender nickname, then 在, then presenter nickname, then one run with
            // the prop count and name. Both nicknames are capped at width 120 with 5-pixel side
            // margins.
            List<BannerTextBlock> textBlockLst = new List<BannerTextBlock>();

            try
            {
                //昵称 "发言人昵称" + 在
                BannerTextBlock block1 = new BannerTextBlock();
                block1.sText = model.SenderNick;
                block1.iMaxWidth = 120;
                block1.itemMargin = new Thickness(5, 0, 5, 0);
                block1.textBrush = BrushNick;
                textBlockLst.Add(block1);

                BannerTextBlock block1_2 = new BannerTextBlock();
                block1_2.sText = "在";
                block1_2.textBrush = BrushText;
                textBlockLst.Add(block1_2);
                
                //昵称 主播昵称
                BannerTextBlock block2 = new BannerTextBlock();
                block2.sText = model.PresenterNick;
                block2.iMaxWidth = 120;
                block2.itemMargin = new Thickness(5, 0, 5, 0);
                block2.textBrush = BrushNick;
                textBlockLst.Add(block2);

                //直播间送出道具
                string sMiddle = "";
                string sLeadString = "的直播间送出";
                string sPropName = PropertyImpl.GetPropName(model.PropId); //道具名称
                
                // A group count of 1 or less, including 0, gives the count-only form: PropCount 10
                // yields 的直播间送出10个 followed by the name. With PropGroup 3 the result is
                // 的直播间送出10X3组 followed by the name.
                if (model.PropGroup <= 1)
                {
                    sMiddle = string.Format("{0}{1}个{2}", sLeadString, model.PropCount, sPropName);
                }
                else
                {
                    sMiddle = string.Format("{0}{1}X{2}组{3}", sLeadString, model.PropCount, model.PropGroup, sPropName);
                }

               
                //送出 新增CountX组
                BannerTextBlock block3 = new BannerTextBlock();
                block3.sText = sMiddle;
                block3.textBrush = BrushText;
                textBlockLst.Add(block3);
            }
            catch
            {

            }

            return textBlockLst;
        }

        /// <summary>
        /// Splits a configured pattern on {usernickname} (sender) and {anchornickname} (presenter),
        /// using the first occurrence of each. No token gives one plain run, one token goes to the
        /// single-token splitter, and with both tokens the earlier one is passed first so the text
        /// reads left to right.
        /// </summary>
        private List<BannerTextBlock> GenerateTextBlockByBannerPatternText(GiftWorldBannerModel model, string sPatternText)
        {
            List<BannerTextBlock> textBlockLst = new List<BannerTextBlock>();
            try
            {
                string sPattern1 = "{usernickname}";
                string sPattern2 = "{anchornickname}";

                //获取这2个配置文本控制的索引
                int iIndex1 = sPatternText.IndexOf(sPattern1);
                int iIndex2 = sPatternText.IndexOf(sPattern2);

                if (iIndex1 < 0 && iIndex2 < 0)
                {
                    BannerTextBlock block1 = new BannerTextBlock();
                    block1.sText = sPatternText;
                    block1.textBrush = BrushText;
                    textBlockLst.Add(block1);
                }
                else if (iIndex1 < 0 || iIndex2 < 0)
                {
                    if (iIndex1 < 0)
                    {
                        textBlockLst = GenerateTextBlockForOnePatternText(sPatternText, sPattern2, iIndex2, model.PresenterNick);
                    }
                    else
                    {
                        textBlockLst = GenerateTextBlockForOnePatternText(sPatternText, sPattern1, iIndex1, model.SenderNick);
                    }
                }
                else
                {
                    if (iIndex1 < iIndex2)
                    {
                        textBlockLst = GenerateTextBlockForTwoPatternText(sPatternText, sPattern1, iIndex1, model.SenderNick, sPattern2, model.PresenterNick);
                    }
                    else
                    {
                        textBlockLst = GenerateTextBlockForTwoPatternText(sPatternText, sPattern2, iIndex2, model.PresenterNick, sPattern1, model.SenderNick);
                    }
                }
            }
            catch
            {

            }

            return textBlockLst;
        }

        //解析一个配置的案例，将其解析成TextBlock列表
        private List<BannerTextBlock> GenerateTextBlockForOnePatternText(string sPattern, string sPatternName, int iIndex, string sShowName)
        {
            // Produces up to three runs: the text before the token (skipped when the token starts
            // the pattern), the name capped at width 110 in the nickname brush, and the text after
            // the token (skipped when the token ends the pattern). For "Thanks {usernickname}!"
            // the index is 7, giving "Thanks ", the nickname and "!", because 7 + 14 is less than
            // the length 22.
            List<BannerTextBlock> textBlockLst = new List<BannerTextBlock>();

            try
            {
                if (iIndex > 0)
                {
                    string s1 = sPattern.Substring(0, iIndex);
                    BannerTextBlock block = new BannerTextBlock();
                    block.sText = s1;
                    block.textBrush = BrushText;
                    textBlockLst.Add(block);
                }

                BannerTextBlock name = new BannerTextBlock();
                name.sText = sShowName;
                name.iMaxWidth = 110;
                name.textBrush = BrushNick;
                textBlockLst.Add(name);

                if (iIndex + sPatternName.Length < sPattern.Length)
                {
                    string s2 = sPattern.Substring(iIndex + sPatternName.Length);
                    BannerTextBlock block2 = new BannerTextBlock();
                    block2.sText = s2;
                    block2.textBrush = BrushText;
                    textBlockLst.Add(block2);
                }
            }
            catch
            {

            }

            return textBlockLst;
        }

        //解析一个配置的案例，将其解析成TextBlock列表, 这个配置中有2个特殊字符
        private List<BannerTextBlock> GenerateTextBlockForTwoPatternText(string sPattern, string sPattern1Name, int iPattern1Index, string sPattern1ShowName, string sPattern2Name, string sPattern2ShowName)
        {
            // Emits the leading text and the first name, then hands everything after the first
            // token to GenerateTextBlockForOnePatternText. The second token's index is measured
            // inside that remainder, so the helper supplies the middle and trailing text.
            List<BannerTextBlock> textBlockLst = new List<BannerTextBlock>();
            try
            {
                if (iPattern1Index > 0)
                {
                    string s1 = sPattern.Substring(0, iPattern1Index);
                    BannerTextBlock block = new BannerTextBlock();
                    block.sText = s1;
                    block.textBrush = BrushText;
                    textBlockLst.Add(block);
                }

                BannerTextBlock name1 = new BannerTextBlock();
                name1.sText = sPattern1ShowName;
                name1.iMaxWidth = 110;
                name1.textBrush = BrushNick;
                textBlockLst.Add(name1);

                string sLeftText = sPattern.Substring(iPattern1Index + sPattern1Name.Length);
                int iPattern2Index = sLeftText.IndexOf(sPattern2Name);
                if (iPattern2Index >= 0)
                {
                    List<BannerTextBlock> pair2List = GenerateTextBlockForOnePatternText(sLeftText, sPattern2Name, iPattern2Index, sPattern2ShowName);
                    foreach(BannerTextBlock item in pair2List)
                    {
                        textBlockLst.Add(item);
                    }
                }
            }
            catch
            {

            }
            return textBlockLst;
        }

        /// <summary>
        /// Handles a click by reading back the data UpdateUI wrote to UseData. When the jump flag
        /// is set and the stored pid differs from the current room's pid, it switches to that room
        /// using the stored tid and sid; parse errors are logged.
        /// </summary>
        private void BkImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string[] itemArr = UseData.Text.Split(new char[] { ',' });
                if (itemArr == null || itemArr.Length < 4)
                {
                    return;
                }

                if (System.Convert.ToBoolean(itemArr[4]) == false)
                {//不允许点击
                    return;
                }

                int iPropId = System.Convert.ToInt32(itemArr[0]);
                Int64 lTid = System.Convert.ToInt64(itemArr[1]);
                Int64 lSid = System.Convert.ToInt64(itemArr[2]);
                Int64 lPid = System.Convert.ToInt64(itemArr[3]);

                if (lPid == global::MsgBus.CenterInfo.Instance().lRoomPid)
                {//为当前房间，不做跳转
                    return;
                }

                global::MsgBus.CenterInfo.Instance().SwitchRoom(lPid, lTid, lSid, "");
            }
            catch (Exception exp)
            {
                TafLog warnLog = new TafLog(exp.Message, true);
                Impl.PostMessage(warnLog);
            }
        }
    }
}
