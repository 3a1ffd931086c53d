/*
 * Code-behind for the enlarged short-play card shown on hover. It plays a preview in its embedded
 * SinglePlayer, fades out the cover image once playback starts, and sends start, end and click
 * reports. The bPlay flag links these steps: the first MediaStarted after a Play sends the start
 * report, begins the fade and shows the player, and Stop sends an end report with the position
 * only if that happened. Play and Stop both reset the cover to fully opaque and hide the player. A
 * click on the card body opens the item's landing target, and the close icon hides and deletes the
 * card.
 */
#pragma warning disable CS8632
using System;
using Zenterix.OrderModule.ShortPlay.Model;
using Zenterix.OrderModule.ShortPlay.ViewModel;
using BelvaTra.Report;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Zenterix.OrderModule.ShortPlay.View
{
    /// <summary>
    /// ShortPlayBigCard.xaml 的交互逻辑
    /// </summary>
    public partial class ShortPlayBigCard : UserControl
    {
        /// <summary>
        /// Set by the first MediaStarted of a preview and cleared by Stop, so repeated start events
        /// do not resend the report or restart the fade.
        /// </summary>
        private bool bPlay;

        /// <summary>
        /// Created once and reused: StartOpacityAnimation adds a timeline to it, and
        /// RevertOpacityAnimation stops it and removes the first timeline.
        /// </summary>
        private Storyboard? _opacityStoryboard = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ShortPlayBigCard()
        {
            InitializeComponent();

            // PlayViewGrid is a SinglePlayer, and its callbacks fire only while it is loaded.
            PlayViewGrid.MediaStarted += PlayView_MediaStarted;
            PlayViewGrid.MediaOpened += PlayView_MediaOpend;
        }

        /// <summary>
        /// 播放
        /// </summary>
        /// <param name="sUrl"></param>
        public void Play(string sUrl)
        {
            //revert全透明开始标志去播放
            RevertOpacityAnimation();

            PlayViewGrid.Play(sUrl);
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            var pItem = DataContext as CardItem;
            if (pItem != null)
            {
                // Only a preview that actually started is reported as ended, with the player
                // position sent as its duration.
                if (bPlay)
                {
                    int pos = PlayViewGrid.GetPosition();
                    var miniParam = new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("indexpos",pItem.IndexPos.ToString()),
                        new Tuple<string, string>("programsid",pItem.sMiniGameId),
                        new Tuple<string, string>("programs_name",pItem.sGameName),
                        new Tuple<string, string>("duration",pos.ToString())
                    };
                    // The position is read before the player is stopped below, so the report
                    // carries where playback reached.
                    WelriTo.ReportEventWithPropParam(@"play_end/content", "结束预览内容", miniParam, "首页", "短剧广场");
                }
            }

            // Resetting bPlay lets the next preview send its own start report.
            bPlay = false;
            PlayViewGrid.Stop();
            RevertOpacityAnimation();
        }

        private void PlayView_MediaOpend(object sender, RoutedEventArgs e)
        {
            
        }

        private void PlayView_MediaStarted(object sender, RoutedEventArgs e)
        {
            try
            {
                var pItem = DataContext as CardItem;
                if (pItem != null)
                {
                    if (bPlay == false)
                    {
                        var miniParam = new List<Tuple<string, string>>()
                        {
                            new Tuple<string, string>("indexpos",pItem.IndexPos.ToString()),
                            new Tuple<string, string>("programsid",pItem.sMiniGameId),
                            new Tuple<string, string>("programs_name",pItem.sGameName),
                        };
                        WelriTo.ReportEventWithPropParam(@"play_start/content", "开始预览内容", miniParam, "首页", "短剧广场");

                        // An iReaptTime of 0 means the countdown has not yet run for this item;
                        // incrementing it keeps later previews of the same item from starting it
                        // again.
                        if (pItem.iReaptTime == 0)
                        {
                            pItem.BeginCountDown();
                            pItem.iReaptTime++;
                        }

                        StartOpacityAnimation();

                        // The player is shown only once media is playing; until then it stays
                        // collapsed, as RevertOpacityAnimation left it.
                        this.PlayViewGrid.Visibility = Visibility.Visible;
                        LogHelper.AdvLogInfo(PriviZa.EAdvertiseType.ShortPlay, "短剧开始预览内容");
                    }

                    // Set even when the start was already handled, so later MediaStarted events
                    // pass through without side effects.
                    bPlay = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, ex.Message, (int)ADV.EShowText.EShowLinkErr);
            }
        }

        /// <summary>
        /// 恢复透明化动画
        /// </summary>
        private void RevertOpacityAnimation()
        {
            try
            {
                this.PlayViewGrid.Visibility = Visibility.Collapsed;
                // Opacity 1.0 is a local value, and it takes effect once the storyboard is stopped
                // and releases the animated value.
                this.CoverImageGrid.Opacity = 1.0f;
                if (_opacityStoryboard != null && _opacityStoryboard.Children.Count > 0)
                {
                    _opacityStoryboard.Stop();
                    // Removing the first timeline offsets the one StartOpacityAnimation adds, so
                    // the storyboard does not collect timelines across previews.
                    _opacityStoryboard.Children.RemoveAt(0);
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, ex.Message, (int)ADV.EShowText.EShowLinkErr);
            }
        }

        /// <summary>
        /// 开始透明化动画
        /// </summary>
        private void StartOpacityAnimation()
        {
            try
            {
                this.CoverImageGrid.Opacity = 1.0f;
                // Fades the cover from fully visible to fully transparent over 1.7 s.
                var timeLine = new DoubleAnimation()
                {
                    From = 1,
                    To = 0,
                    Duration = new Duration(TimeSpan.FromSeconds(1.7)),
                    BeginTime = TimeSpan.FromSeconds(0)
                };
                _opacityStoryboard ??= new Storyboard();
                _opacityStoryboard.Children.Add(timeLine);
                Storyboard.SetTarget(timeLine, this.CoverImageGrid);
                // nameof(this.Opacity) yields the path Opacity, which is applied to
                // CoverImageGrid, the target set on the line above.
                Storyboard.SetTargetProperty(timeLine, new PropertyPath(nameof(this.Opacity)));
                _opacityStoryboard.Begin();
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, ex.Message, (int)ADV.EShowText.EShowLinkErr);
            }
        }

        //鼠标点击
        /// <summary>
        /// 鼠标点击卡片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CardBorder_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }

                Border? border = sender as Border;
                if (border != null)
                {
                    object? dc = border.DataContext;
                    if (dc == null)
                    {
                        return;
                    }

                    CardItem? item = dc as CardItem;
                    if (item != null)
                    {
                        // An iOperType of 1 runs the item's own landing action. Any other value
                        // serialises item.adv with WupHelper and hands the bytes to the ClickToWeb
                        // callback, which is skipped when unset.
                        if (item.iOperType == 1)
                        {
                            item.AdvertiseLanding();
                            LogHelper.AdvLogInfo(PriviZa.EAdvertiseType.ShortPlay, $"Click to wechat");
                        }
                        else
                        {
                            var bWeb = Wup.WupHelper.RespToBytes(item.adv);
                            ShortPlayCardVm.Instance.ClickToWeb?.Invoke(bWeb);
                            LogHelper.AdvLogInfo(PriviZa.EAdvertiseType.ShortPlay, $"Click to Web");
                        }

                        // The click report is sent for both branches and carries card_type and a
                        // click_area of body; the close handler sends close instead.
                        var miniParam = new List<Tuple<string, string>>()
                        {
                            new Tuple<string, string>("indexpos", item.IndexPos.ToString()),
                            new Tuple<string, string>("programsid", item.sMiniGameId),
                            new Tuple<string, string>("programs_name",item.sGameName),
                            new Tuple<string, string>("card_type",item.iOperType.ToString()),
                            new Tuple<string, string>("click_area","body"),
                        };
                        WelriTo.ReportEventWithPropParam(@"click/skit_card", "点击/短剧卡片", miniParam, "首页", "短剧广场");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, ex.Message, (int)ADV.EShowText.EShowLinkErr);
            }
        }

        private void Close_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }

                Image? image = sender as Image;
                if (image != null)
                {
                    object? dc = image.DataContext;
                    if (dc == null)
                    {
                        return;
                    }

                    CardItem? item = dc as CardItem;
                    if (item != null)
                    {
                        // The card is hidden before it is deleted, and the close track builds its
                        // ad style from the index; for example, an IndexPos of 2 gives card2.
                        item.bShowCard = false;
                        //上报点击关闭
                        item.ReportTrack(PriviZa.ETrackType.Close, false, new PriviZa.Report.NewHsReportInfo()
                        {
                            AdStyle = $"card{item.IndexPos}",
                            AdClickArea = "",
                            CloseType = "close"
                        }, true);

                        ShortPlayCardVm.Instance.DeleteCard(item);
                        var miniParam = new List<Tuple<string, string>>()
                        {
                            new Tuple<string, string>("indexpos", item.IndexPos.ToString()),
                            new Tuple<string, string>("programsid", item.sMiniGameId),
                            new Tuple<string, string>("programs_name",item.sGameName),
                            new Tuple<string, string>("card_type",item.iOperType.ToString()),
                            new Tuple<string, string>("click_area","close"),
                        };
                        WelriTo.ReportEventWithPropParam(@"click/skit_card", "点击/短剧卡片", miniParam, "首页", "短剧广场");
                    }
                }

                // Marking the mouse-up handled stops it from bubbling to parent elements; this is
                // set whenever the sender is non-null, whatever its type.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, ex.Message, (int)ADV.EShowText.EShowLinkErr);
            }
        }

    }
}
