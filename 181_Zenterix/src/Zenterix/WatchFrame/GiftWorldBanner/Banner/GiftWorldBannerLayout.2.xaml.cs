/*
 * Runs a gift banner for a GiftWorldBannerModel along the same path as the notice banner.
 * InitItemLayout sets the slot position and builds a storyboard that slides Canvas.Left from 720
 * to 0 while cycling the cached background frames for the model's PropId. It then fills the named
 * XAML text and image elements through UpdateUI. BeginAnimation starts the storyboard; when the
 * 8-second frame cycle ends, BkFrames_Completed stops it and returns the control and slot index
 * through the callback. UpdateUI packs the prop id and channel ids into UseData's text, which the
 * click handler parses back to decide whether to post a PlayVideo message.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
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
    /// GiftWorldBannerLayout.xaml 的交互逻辑
    /// </summary>
    public partial class GiftWorldBannerLayout : UserControl, BannerItemInter
    {
        /// <summary>
        /// Slot index from InitItemLayout, handed back through AniFinishedAct; 1 places the control
        /// at top 0, and other values at 140.
        /// </summary>
        private int ChanIndex = 1;
        public GiftWorldBannerLayout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set only after a full build; serves as the init-done flag and as the BeginAnimation
        /// guard.
        /// </summary>
        Storyboard sBoard;
        Action<UserControl,int> AniFinishedAct;

        /// <summary>
        /// Returns this when built, or null when the data context is not a GiftWorldBannerModel, no
        /// frames are cached for its PropId, or anything throws; exceptions here are swallowed
        /// without logging. After the first success, later calls return at once and keep the first
        /// slot and callback.
        /// </summary>
        public UserControl InitItemLayout(int bannerIndex, Action<UserControl,int> callBack)
        {
            try
            {
                if (sBoard!=null)
                {
                    return this;
                }

                GiftWorldBannerModel model = this.DataContext as GiftWorldBannerModel;
                if (model == null)
                {
                    return null;
                }

                double top = (bannerIndex == 1 ? 0 : 140 ) ;
                Canvas.SetTop(this, top);

                AniFinishedAct = callBack;
                ChanIndex = bannerIndex;

                var translateAnimation = CreateTranslateAnimation();
                if ( translateAnimation == null )
                {
                    return null;
                }

                ObjectAnimationUsingKeyFrames bkFrames = CreateBkAnimation(model);
                if (bkFrames == null)
                {
                    return null;
                }

                sBoard = new Storyboard();
                sBoard.Children.Add(translateAnimation);
                sBoard.Children.Add(bkFrames);

                return this;
            }
            catch (Exception)
            {

            }

            return null;
        }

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
        /// Creates the BkImage.Source frame animation. Text and colours are filled only after
        /// frames are found, so a prop without cached frames leaves the UI untouched.
        /// </summary>
        private ObjectAnimationUsingKeyFrames CreateBkAnimation(GiftWorldBannerModel model)
        {
            try
            {
                // Repeats the frame sequence until 8 seconds in total have passed; the Completed
                // handler attached next then ends the banner.
                ObjectAnimationUsingKeyFrames bkFrames = new ObjectAnimationUsingKeyFrames
                {
                    RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(8))
                };
                bkFrames.Completed += BkFrames_Completed;
                Storyboard.SetTargetProperty(bkFrames, new PropertyPath("Source"));
                Storyboard.SetTarget(bkFrames, this.BkImage);

                if (!ResetBannerStoryBdKeyFrames(bkFrames, model))
                {
                    return null;
                }

                UpdateUI(model);

                return bkFrames;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }

            return null;
        }

        private bool ResetBannerStoryBdKeyFrames(ObjectAnimationUsingKeyFrames bkFrames, GiftWorldBannerModel model)
        {
            try
            {
                if (model==null || bkFrames==null || bkFrames.KeyFrames==null)
                {
                    return false;
                }
                bkFrames.KeyFrames.Clear();

                 // Frames are looked up by PropId; e.g. 4 images give key times 0, 100, 200 and
                 // 300 ms.
                 List<System.Windows.Media.Imaging.BitmapImage> imageList =GiftWorldBannerViewModel.Instance().GetPropertyBannerBkImageFromCache(model.PropId);
                if (imageList == null || imageList.Count==0)
                {
                    return false;
                }

                int index = 0;
                foreach (var bitImage in imageList)
                {
                    DiscreteObjectKeyFrame discreteObjectKeyFrame = new DiscreteObjectKeyFrame();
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
        /// Stops the storyboard, releasing its hold on Canvas.Left and the image Source, then
        /// notifies the owner with this control and ChanIndex.
        /// </summary>
        private void BkFrames_Completed(object sender, EventArgs e)
        {
            try
            {
                if (sBoard!=null)
                {
                    sBoard.Stop();
                }
                if (AniFinishedAct!=null)
                {
                    AniFinishedAct(this, ChanIndex);
                }
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Returns false when InitItemLayout has not built the storyboard; exceptions from Begin
        /// are swallowed and also give false.
        /// </summary>
        public bool BeginAnimation()
        {
            try
            {
                if (sBoard==null)
                {
                    return false;
                }
                sBoard.Begin();
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// Fills the XAML elements from the model: nicknames, prop name, count text, noble badge,
        /// and config-driven margin and colours. An error is logged and leaves the rest of the
        /// update undone.
        /// </summary>
        private void UpdateUI(GiftWorldBannerModel model)
        {
            try
            {
                if (model == null)
                {
                    return;
                }

                // Only prop ids 12 and 20269 get the hand cursor, the same ids the click handler
                // accepts. The next line stores e.g. PropId 12, lTid 100, lSid 200 and lPid 300 as
                // "12,100,200,300" for BkImage_MouseLeftButtonDown to split.
                this.BannerGrid.Cursor = (model.PropId == 12 || model.PropId == 20269) ? Cursors.Hand : Cursors.Arrow;

                // 可使用的数据
                this.UseData.Text = string.Format("{0},{1},{2},{3}", model.PropId, model.lTid, model.lSid, model.lPid);

                // 主播昵称
                this.PNickTB.Text = model.PresenterNick;

                //送礼用户昵称
                this.NickTB.Text = model.SenderNick;
                // For 20269 the sentence switches to the Temp text blocks. TempPropName shows the
                // prop name, PropName gets a fixed phrase, SendTB is swapped for TempSendTB, and
                // both nicknames are capped at 100 wide.
                if (model.PropId == 20269)
                {
                    TempPropName.Text = "的" + PropertyImpl.GetPropName(model.PropId);
                    TempPropName.Visibility = Visibility.Visible;
                    PropName.Text = "砸下空投";
                    SendTB.Visibility = Visibility.Collapsed;
                    TempSendTB.Visibility = Visibility.Visible;

                    NickTB.MaxWidth = 100;
                    PNickTB.MaxWidth = 100;
                }
                else
                {
                    PropName.Text = PropertyImpl.GetPropName(model.PropId);//礼物名称
                }

                // The count is hidden for ids 12 and 20269. Otherwise a group of 1 or less shows
                // the plain count with a single-item unit, e.g. 5 gives "5", and larger groups
                // show count X group with a group unit, e.g. 10 and 3 give "10X3".
                if (model.PropId == 12 || model.PropId == 20269)
                {
                    CountTB.Visibility = Visibility.Collapsed;
                    CountTB.Visibility = Visibility.Collapsed;
                }
                else if (model.PropGroup <= 1)
                {
                    CountTB.Text = model.PropCount.ToString();//数量
                    UnitTB.Text = "个";
                }
                else
                {
                    CountTB.Text = string.Format("{0}X{1}", model.PropCount, model.PropGroup);//数量
                    UnitTB.Text = "组";
                }

                // The badge is shown only for levels above 0; a null image from the converter
                // leaves the previous Source in place.
                if (model.NobleLevel > 0)
                {
                    NobleImage.Visibility = Visibility.Visible;
                    System.Windows.Media.Imaging.BitmapImage image = (System.Windows.Media.Imaging.BitmapImage)new NobelToImageConvert().Convert(model.NobleLevel, typeof(int), null, null);
                    if (image!=null)
                    {
                        NobleImage.Source = image;
                    }
                }
                else
                {
                    NobleImage.Visibility = Visibility.Collapsed;
                }

                // Without a config entry for this PropId, the XAML default margin and colours
                // remain. NickClr and NormalClr must be strings ColorConverter accepts, or the
                // update stops with a log.
                GiftBannerCfgItem configItem = GiftWorldBannerViewModel.Instance().GetBannerConfigByPropId(model.PropId);
                if (configItem != null)
                {
                    // Left and Top come from the config; the right and bottom margins are always
                    // 0.
                    StackPanel.Margin = new Thickness(configItem.Left, configItem.Top, 0, 0);

                    SolidColorBrush highColor = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(configItem.NickClr));
                    NickTB.Foreground = highColor;
                    PNickTB.Foreground = highColor;
                    CountTB.Foreground = highColor;

                    SolidColorBrush normalColor = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(configItem.NormalClr));
                    ZaiTB.Foreground = normalColor;
                    SendTB.Foreground = normalColor;
                    UnitTB.Foreground = normalColor;
                    PropName.Foreground = normalColor;

                    TempSendTB.Foreground = normalColor;
                    TempPropName.Foreground = normalColor;
                }
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Parses UseData rather than DataContext. Fewer than four fields, a prop id other than 12
        /// or 20269, or the room already held in the view model's lTid/lSid all end without
        /// posting.
        /// </summary>
        private void BkImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string[] datas = this.UseData.Text.Split(',');
                if (datas != null && datas.Length >= 4)
                {
                    long propId = Convert.ToInt64(datas[0]);
                    if (propId != 12 && propId != 20269)
                    {
                        return;
                    }

                    long lTid = Convert.ToInt64(datas[1]);
                    long lSid = Convert.ToInt64(datas[2]);
                    long lPid = Convert.ToInt64(datas[3]);
                    // e.g. "12,100,200,300" while the view model holds 100 and 200 returns here;
                    // "12,100,201,300" posts PlayVideo for 100/201 with lPid 300.
                    if (lTid == GiftWorldBannerViewModel.Instance().lTid && lSid == GiftWorldBannerViewModel.Instance().lSid)
                    {
                        return;
                    }

                    PlayVideo play = new PlayVideo();
                    play.lTid = lTid;
                    play.lSid = lSid;
                    play.lPid = lPid;
                    Impl.PostMessage(play);
                }
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
        }
    }
}
