/*
 * Builds one animated banner for a gift notice. InitItemLayout reads a GiftWorldBannerItem from
 * DataContext, sets Canvas top to 0 or 140 by slot index, and joins two animations in one
 * Storyboard: a one-second slide of Canvas.Left from 720 to 0, and a frame-by-frame swap of
 * BkImage.Source. Building the background animation also fills StackPanel through UpdateUI.
 * UpdateUI takes colours and margin from the banner config, then lays out text either as a fixed
 * sentence or from pattern text with {usernickname} and {anchornickname} placeholders.
 * BeginAnimation works only after InitItemLayout has succeeded; when the background frames
 * complete, the storyboard stops and the owner's callback gets this control and its slot index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Windows;
using BelvaTra.Log;
using Zenterix.RoomExtra.Module.GiftWorldBanner.Banner.Model;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner.Banner
{
    public partial class GiftBannerLayout : UserControl, BannerItemBase
    {
        /// <summary>
        /// Created once by InitItemLayout; while it is set, later InitItemLayout calls return at
        /// once, and BeginAnimation returns false when it is null.
        /// </summary>
        private Storyboard sBoard;
        /// <summary>
        /// One run of banner text that UpdateUI turns into a TextBlock; an iMaxWidth of 0 means no
        /// width limit and no ellipsis trimming.
        /// </summary>
        public class BannerTextBlock
        {
            public string sText = "";
            public SolidColorBrush textBrush;
            public Thickness itemMargin = new Thickness(0, 0, 0, 0);
            public int iMaxWidth;
        }
        /// <summary>
        /// Owner callback, called from BkFrames_Completed with this control and ChanIndex so the
        /// owner can remove it and free that slot.
        /// </summary>
        Action<UserControl, int> AniFinishedAct;
        private int ChanIndex = 1;
        /// <summary>
        /// Default yellow and white brushes, used when no banner config is found; UpdateUI may
        /// replace them before the text generators read these fields.
        /// </summary>
        private SolidColorBrush BrushNick = new SolidColorBrush(Color.FromRgb(255, 255, 0));
        private SolidColorBrush BrushText = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        public GiftBannerLayout()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Returns this on success and null when the model is missing, either animation cannot be
        /// built, or anything throws; a repeat call returns this without changing position or
        /// callback.
        /// </summary>
        public UserControl InitItemLayout(int bannerIndex, Action<UserControl, int> callBack)
        {
            try
            {
                if (sBoard != null)
                {
                    return this;
                }
                var item = this.DataContext as GiftWorldBannerItem;
                if (item == null)
                {
                    return null;
                }
                // Slot 1 sits at top 0 and any other index at 140, so two banners can show at once
                // without overlapping.
                double YDis = (bannerIndex == 1) ? 0 : 140;
                Canvas.SetTop(this, YDis);
                this.AniFinishedAct = callBack;
                this.ChanIndex = bannerIndex;
                // The slide is built first; building bkAni also fills the text, so if the slide
                // fails, no text is added.
                var translateAni = CreateTranslateAnimation();
                if (translateAni == null)
                {
                    return null;
                }
                var bkAni = CreateBkAnimation(item);
                if (bkAni == null)
                {
                    return null;
                }
                // The storyboard is only created when both animations exist, which keeps
                // BeginAnimation false for a half-built item.
                sBoard = new Storyboard();
                sBoard.Children.Add(translateAni);
                sBoard.Children.Add(bkAni);
                return this;
            }
			catch
			{
			}
            return null;
        }
        /// <summary>
        /// Starts the storyboard built by InitItemLayout; returns false if it was never built or
        /// Begin throws.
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
			catch
			{
			}
            return false;
        }
        /// <summary>
        /// Slides the control in from Canvas.Left 720 to 0 in one second; with the default HoldEnd
        /// fill it then stays at 0.
        /// </summary>
        private DoubleAnimation CreateTranslateAnimation()
        {
            try
            {
                var animation = new DoubleAnimation();
                animation.From = 720;
                animation.To = 0;
                animation.Duration = new Duration(TimeSpan.FromSeconds(1));
                Storyboard.SetTarget(animation, this);
                Storyboard.SetTargetProperty(animation, new PropertyPath(Canvas.LeftProperty));
                return animation;
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message, null);
            }
            return null;
        }
        /// <summary>
        /// The background frames play in a loop until 8 seconds have passed, and the Completed
        /// handler that ends the banner hangs off this timeline, so its length sets how long the
        /// banner stays.
        /// </summary>
        private ObjectAnimationUsingKeyFrames CreateBkAnimation(GiftWorldBannerItem model)
        {
            try
            {
                ObjectAnimationUsingKeyFrames bkFrames = new ObjectAnimationUsingKeyFrames();
                bkFrames.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(8));
                bkFrames.Completed += new EventHandler(BkFrames_Completed);
                Storyboard.SetTargetProperty(bkFrames, new PropertyPath("Source"));

                // Targets the BkImage element directly, so no name lookup is needed when the
                // storyboard begins.
                Storyboard.SetTarget(bkFrames, this.BkImage);
                if (!this.ResetBannerStoryBdKeyFrames(bkFrames, model))
                {
                    return null;
                }
                // Text is built only after frames load, so a prop with no background images shows
                // no text either.
                this.UpdateUI(model);
                return bkFrames;
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message, null);
            }
            return null;
        }
        /// <summary>
        /// Clears the key frames and adds one frame per image from BannerResMgr, spaced 100 ms
        /// apart. For example, 5 images get key times 0, 100, 200, 300 and 400 ms. Returns false
        /// for a null model or frames object, or for a null or empty image list.
        /// </summary>
        private bool ResetBannerStoryBdKeyFrames(ObjectAnimationUsingKeyFrames bkFrames, GiftWorldBannerItem model)
        {
            try
            {
                if (model == null)
                {
                    return false;
                }
                if (bkFrames == null || bkFrames.KeyFrames == null)
                {
                    return false;
                }
                bkFrames.KeyFrames.Clear();
                // True only when a noble level is present with iAttrType 66; UpdateUI runs the
                // same test, so the images and the config are looked up with the same pair of
                // values.
                var bIsTreNoble = ((model.tNobleLevel != null) && (model.tNobleLevel.iAttrType == 66));
                List<System.Windows.Media.Imaging.BitmapImage> listImage = BannerResMgr.Instance.GetPropertyBannerBkImage(model.PropId, bIsTreNoble);
                if ((listImage == null) || (listImage.Count == 0))
                {
                    return false;
                }
                int index = 0;
                foreach (var item in listImage)
                {
                    var frame = new DiscreteObjectKeyFrame();
                    frame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(index * 100));
                    frame.Value = item;
                    bkFrames.KeyFrames.Add(frame);
                    index++;
                }
                return true;
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message, null);
            }
            return false;
        }
        /// <summary>
        /// Stops the storyboard before telling the owner, so the owner receives a stopped control;
        /// any exception here is swallowed.
        /// </summary>
        void BkFrames_Completed(object sender, EventArgs e)
        {
            try
            {
                if (sBoard != null)
                {
                    sBoard.Stop();
                }
                if (this.AniFinishedAct != null)
                {
                    this.AniFinishedAct(this, this.ChanIndex);
                }
            }
            catch
            {
			}
        }
        /// <summary>
        /// Styles the panel from the config, sets the cursor, stores the ids used by the click
        /// handler, adds one TextBlock per text run, and shows or hides the noble icon; any
        /// exception is logged and ends the update early.
        /// </summary>
        private void UpdateUI(GiftWorldBannerItem model)
        {
            try
            {
                if (model == null)
                {
                    return;
                }
                bool bIsTreNoble = ((model.tNobleLevel != null) && (model.tNobleLevel.iAttrType == 66));
                GiftBannerCfgItem cfgItem = WorldBannerViewModel.Instance.GetBannerConfigByPropId(model.PropId, bIsTreNoble);
                // With no config, StackPanel keeps its margin and the brushes keep their earlier
                // values.
                if (cfgItem != null)
                {
                    this.StackPanel.Margin = new System.Windows.Thickness(cfgItem.Left, cfgItem.Top, 0 ,0);
                    // ColorConverter parses colour strings such as "#FFFF00"; a string it cannot
                    // parse throws, the catch logs it, and the text is never built.
                    System.Windows.Media.Color color = (System.Windows.Media.Color)(ColorConverter.ConvertFromString(cfgItem.NickClr));
                    this.BrushNick = new SolidColorBrush(color);
                    System.Windows.Media.Color normalColor = (System.Windows.Media.Color)(ColorConverter.ConvertFromString(cfgItem.NormalClr));
                    this.BrushText = new SolidColorBrush(normalColor);
                }
                int iBaoBoxLevel = Zenterix.Converter.Interface.PropertyImpl.GetTreasureBoxPropertyLevel(model.PropId);
                // A hand cursor marks the same levels, 2 or 3, that the click handler accepts.
                this.BannerGrid.Cursor = ((iBaoBoxLevel == 2) || (iBaoBoxLevel == 3))
                    ? System.Windows.Input.Cursors.Hand : System.Windows.Input.Cursors.Arrow;
                // Ids are joined with commas, for example "1001,5,6,7"; the click handler splits
                // this and uses part 0 as the prop id and part 3 as the room pid.
                this.UseData.Text = string.Format("{0},{1},{2},{3}", model.PropId, model.lTid, model.lSid, model.lPid);
                string sPatternText = Zenterix.Converter.Interface.PropertyImpl.GetPropertyBannerParttenText(model.PropId);
                List<BannerTextBlock> listTextBlock = null;
                // Empty pattern text falls back to the fixed sentence; a null pattern throws here
                // and is caught.
                if (sPatternText.Length <= 0)
                {
                    listTextBlock = this.GenerateCommonBannerTextBlockList(model);
                }
                else
                {
                    listTextBlock = GenerateTextBlockByBannerPatternText(model, sPatternText);
                }
                if ((listTextBlock == null) || (listTextBlock.Count <= 0))
                {
                    return;
                }
                // Runs are added in list order at font size 16, so they read left to right in the
                // panel; a positive iMaxWidth caps the width and trims with an ellipsis.
                foreach (var block in listTextBlock)
                {
                    var txtVTextBlcok1 = new System.Windows.Controls.TextBlock();
                    txtVTextBlcok1.FontSize = 16;
                    txtVTextBlcok1.Foreground = block.textBrush;
                    txtVTextBlcok1.VerticalAlignment = VerticalAlignment.Center;
                    txtVTextBlcok1.Text = block.sText;
                    txtVTextBlcok1.Margin = block.itemMargin;
                    if (block.iMaxWidth > 0)
                    {
                        txtVTextBlcok1.MaxWidth = block.iMaxWidth;
                        txtVTextBlcok1.TextTrimming = TextTrimming.CharacterEllipsis;
                    }
                    this.StackPanel.Children.Add(txtVTextBlcok1);
                }
                // The noble icon shows only for a level above 0; if the converter returns null,
                // the image keeps its previous source but is still shown.
                if ((model.tNobleLevel != null) && (model.tNobleLevel.iNobleLevel > 0))
                {
                    this.NobleImage.Visibility = Visibility.Visible;
                    var nobelImgSource = new NobelToImageConvert().Convert(model.tNobleLevel, typeof(ZENTERIX.NobleLevelInfo), null, null);
                    if (nobelImgSource != null)
                    {
                        this.NobleImage.Source = (BitmapImage)nobelImgSource;
                    }
                }
                else
                {
                    this.NobleImage.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message, null);
            }
		}
		/// <summary>
		/// Builds four runs: sender nick, the literal "在", presenter nick, and the gift phrase. The
		/// nick runs use BrushNick, a 120 max width and 5-unit side margins; the others use
		/// BrushText. If something throws partway, the runs built so far are returned.
		/// </summary>
		private List<BannerTextBlock> GenerateCommonBannerTextBlockList(GiftWorldBannerItem model)
		{
			List<BannerTextBlock> listTextBlock = new List<BannerTextBlock>();
			try
			{
				var txtNickBlock = new BannerTextBlock();
				txtNickBlock.sText = model.SenderNick;
				txtNickBlock.iMaxWidth = 120;
				txtNickBlock.itemMargin = new Thickness(5, 0, 5, 0);
				txtNickBlock.textBrush = this.BrushNick;
				listTextBlock.Add(txtNickBlock);
				var txtDisBlock = new BannerTextBlock();
				txtDisBlock.sText = "在";
				txtDisBlock.textBrush = this.BrushText;
				listTextBlock.Add(txtDisBlock);
				var txtAnchorBlock = new BannerTextBlock();
				txtAnchorBlock.sText = model.PresenterNick;
				txtAnchorBlock.iMaxWidth = 120;
				txtAnchorBlock.itemMargin = new Thickness(5, 0, 5, 0);
				txtAnchorBlock.textBrush = this.BrushNick;
				listTextBlock.Add(txtAnchorBlock);
				string sCount = "";
				string sTime = "的直播间送出";
				string sGiftName = Zenterix.Converter.Interface.PropertyImpl.GetPropName(model.PropId);
				// A PropGroup of 1 or less gives count, "个", name; otherwise count, "X", group,
				// "组", name. For example, PropCount 10, PropGroup 3 and name G give
				// "的直播间送出10X3组G".
				if (model.PropGroup <= 1)
				{
					sCount = string.Format("{0}{1}个{2}", sTime, model.PropCount, sGiftName);
				}
				else
				{
					sCount = string.Format("{0}{1}X{2}组{3}", sTime, model.PropCount, model.PropGroup, sGiftName);
				}
				var txtGiftBlock = new BannerTextBlock();
				txtGiftBlock.sText = sCount;
				txtGiftBlock.textBrush = this.BrushText;
				listTextBlock.Add(txtGiftBlock);
			}
			catch
			{
			}
			return listTextBlock;
		}
		/// <summary>
		/// Uses only the first occurrence of each placeholder: with neither, the whole text is one
		/// run; with one, the text is split around it; with both, the split follows the order in
		/// which they first appear.
		/// </summary>
		private List<BannerTextBlock> GenerateTextBlockByBannerPatternText(GiftWorldBannerItem model, string sPatternText)
        {
            List<BannerTextBlock> listTextBlock = new List<BannerTextBlock>();
            try
            {
                string sPattern1Name = "{usernickname}";
                string sPattern2Name = "{anchornickname}";
                int iPattern1Index = sPatternText.IndexOf(sPattern1Name);
                int iPattern2Index = sPatternText.IndexOf(sPattern2Name);
                if ((iPattern1Index < 0) && (iPattern2Index < 0))
                {
                    var txtTextBlock = new BannerTextBlock();
                    txtTextBlock.sText = sPatternText;
                    txtTextBlock.textBrush = this.BrushText;
                    listTextBlock.Add(txtTextBlock);
                }
                else if ((iPattern1Index < 0) || (iPattern2Index < 0))//只包含模板之一
                {
                    if (iPattern1Index < 0)
                    {
                        listTextBlock = this.GenerateTextBlockForOnePatternText(sPatternText, sPattern2Name, iPattern2Index, model.PresenterNick);
                    }
                    else
                    {
                        listTextBlock = this.GenerateTextBlockForOnePatternText(sPatternText, sPattern1Name, iPattern1Index, model.SenderNick);
                    }
                }
                else//两个都包含
                {
                    // For "{anchornickname} thanks {usernickname}", the anchor index 0 is smaller,
                    // so the else branch passes the presenter nick first.
                    if (iPattern1Index < iPattern2Index)
                    {
                        listTextBlock = this.GenerateTextBlockForTwoPatternText(sPatternText, sPattern1Name, iPattern1Index, model.SenderNick, sPattern2Name, model.PresenterNick);
                    }
                    else
                    {
                        listTextBlock = this.GenerateTextBlockForTwoPatternText(sPatternText, sPattern2Name, iPattern2Index, model.PresenterNick, sPattern1Name, model.SenderNick);
                    }
                }
            }
            catch
            {
            }
            return listTextBlock;
        }
        //生成一个模板的文本块对
        private List<BannerTextBlock> GenerateTextBlockForOnePatternText(string sPattern, string sPatternName, int iIndex, string sShowName)
        {
            List<BannerTextBlock> listTextBlock = new List<BannerTextBlock>();
            try
            {
                if (iIndex > 0)
                {
                    string sStart = sPattern.Substring(0, iIndex);
                    var txtTextBlock1 = new BannerTextBlock();
                    txtTextBlock1.sText = sStart;
                    txtTextBlock1.textBrush = this.BrushText;
                    listTextBlock.Add(txtTextBlock1);
                }
                var txtNicknameBlock = new BannerTextBlock();
                txtNicknameBlock.sText = sShowName;
                txtNicknameBlock.iMaxWidth = 110;
                txtNicknameBlock.textBrush = this.BrushNick;
                listTextBlock.Add(txtNicknameBlock);
                if (iIndex + sPatternName.Length < sPattern.Length)
                {
                    string sEnd = sPattern.Substring(iIndex + sPatternName.Length);
                    var txtTextBlock1 = new BannerTextBlock();
                    txtTextBlock1.sText = sEnd;
                    txtTextBlock1.textBrush = this.BrushText;
                    listTextBlock.Add(txtTextBlock1);
                }
            }
            catch
            {
            }
            return listTextBlock;
        }
        //生成两个模板的文本块对
        private List<BannerTextBlock> GenerateTextBlockForTwoPatternText(string sPattern, string sPattern1Name, int iPattern1Index, string sPattern1ShowName, string sPattern2Name, string sPattern2ShowName)
        {
            List<BannerTextBlock> listTextBlock = new List<BannerTextBlock>();
            try
            {
                if (iPattern1Index > 0)
                {
                    string sStart = sPattern.Substring(0, iPattern1Index);
                    var txtTextBlock1 = new BannerTextBlock();
                    txtTextBlock1.sText = sStart;
                    txtTextBlock1.textBrush = this.BrushText;
                    listTextBlock.Add(txtTextBlock1);
                }
                var txtNicknameBlock = new BannerTextBlock();
                txtNicknameBlock.sText = sPattern1ShowName;
                txtNicknameBlock.iMaxWidth = 110;
                txtNicknameBlock.textBrush = this.BrushNick;
                listTextBlock.Add(txtNicknameBlock);
                // The remainder starts right after the first placeholder, so surplusIndex is
                // relative to it and not to the whole pattern.
                var sSurplusText = sPattern.Substring(iPattern1Index + sPattern1Name.Length);
                int surplusIndex = sSurplusText.IndexOf(sPattern2Name);
                if (surplusIndex >= 0)
                {
                    var listTextBlock1 = this.GenerateTextBlockForOnePatternText(sSurplusText, sPattern2Name, surplusIndex, sPattern2ShowName);
                    foreach (var item in listTextBlock1)
                    {
                        listTextBlock.Add(item);
                    }
                }
            }
            catch
            {
            }
            return listTextBlock;
        }
        //左键点击百宝箱宝箱就切换直播间
        private void BannerGrid_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                string[] sItems = this.UseData.Text.Split(',');
                if ((sItems != null) && (sItems.Length >= 4))
                {
                    int iLevel = Zenterix.Converter.Interface.PropertyImpl.GetTreasureBoxPropertyLevel(System.Convert.ToInt32(sItems[0]));
                    if ((iLevel != 2) && (iLevel != 3))
                    {
                        return;
                    }
                    long lPid = System.Convert.ToInt64(sItems[3]);
                    if ((lPid == Zenterix.MsgBus.CenterInfo.Instance.lRoomPid) || Zenterix.MsgBus.CenterInfo.Instance.AnchorState.bAnchorStartLive)
                    {
                        return;
                    }
                    Zenterix.MsgBus.DispatcherProxy.SwitchRoom(true, lPid, "", "", "", 0, "");
                }
            }
            catch
            {
            }
        }
    }
}
