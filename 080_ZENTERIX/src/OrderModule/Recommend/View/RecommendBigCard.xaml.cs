/*
 * Shows a recommendation card that plays a media preview over a cover image and opens an order
 * page when the card or its button is clicked. Play hides the player and restores the cover before
 * starting the media. When the player raises MediaStarted, the cover fades out over 1.7 seconds
 * and the player is shown. Stop undoes this. Both click handlers read the CardItem bound as
 * DataContext, open the page through the shared RecommendCardVm instance, report the click, and
 * log any exception instead of rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using BelvaTra.Report;
using Zenterix.OrderModule.Recommend;
using Zenterix.OrderModule.Recommend.Model;
using Zenterix.OrderModule.Recommend.ViewModel;

namespace Zenterix.OrderModule.Recommend.View
{
    /// <summary>
    /// RecommendBigCard.xaml 的交互逻辑
    /// </summary>
    public partial class RecommendBigCard
    {
        /// <summary>
        /// Created lazily on the first fade and then reused; each start adds one animation and each
        /// revert removes only the first child.
        /// </summary>
        private Storyboard _opacityStoryboard = null;

        public RecommendBigCard()
        {
            InitializeComponent();
            // The fade is driven by the player's own start event, so the cover stays fully visible
            // until the media actually begins.
            PlayViewGrid.MediaStarted += PlayView_MediaStarted;
        }

        public void Play(string sUrl)
        {
            // Resetting first keeps a fade left over from an earlier URL from hiding the cover
            // while the new media loads.
            RevertOpacityAnimation();
            PlayViewGrid.Play(sUrl);
        }

        public void Stop()
        {
            PlayViewGrid.Stop();
            // Reverting after stopping collapses the player and brings the cover back to full
            // opacity.
            RevertOpacityAnimation();
        }

        private void PlayView_MediaStarted(object sender, RoutedEventArgs e)
        {
            Trace.WriteLine("PlayView_MediaStarted...");
            StartOpacityAnimation();
            PlayViewGrid.Visibility = Visibility.Visible;
        }

        private void RevertOpacityAnimation()
        {
            try
            {
                PlayViewGrid.Visibility = Visibility.Collapsed;
                CoverImageGrid.Opacity = 1;
                if (_opacityStoryboard != null && _opacityStoryboard.Children.Count > 0)
                {
                    // Stopping removes the animated value, so the local Opacity of 1 set above
                    // takes effect; removing the child keeps the next start from running an old
                    // animation alongside the new one.
                    _opacityStoryboard.Stop();
                    _opacityStoryboard.Children.RemoveAt(0);
                }

            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void StartOpacityAnimation()
        {
            try
            {
                CoverImageGrid.Opacity = 1;
                // Fades the cover from fully opaque to transparent over 1.7 seconds, starting at
                // once.
                DoubleAnimation _revertAnimation = new DoubleAnimation
                {
                    From = 1,
                    To = 0,
                    Duration = new Duration(TimeSpan.FromSeconds(1.7)),
                    BeginTime = TimeSpan.FromSeconds(0)
                };


                if (_opacityStoryboard == null)
                {
                    _opacityStoryboard = new Storyboard();
                }
                _opacityStoryboard.Children.Add(_revertAnimation);
                Storyboard.SetTarget(_revertAnimation, CoverImageGrid);
                Storyboard.SetTargetProperty(_revertAnimation, new PropertyPath("Opacity"));
                // Begin resolves the target and property set just above, so both must be set
                // before this call.
                _opacityStoryboard.Begin();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Clicking the card border takes the same path as the order button; a sender that is not a
        /// Border, or a DataContext that is not a CardItem, is ignored.
        /// </summary>
        private void CardBorder_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }

                Border border = sender as Border;
                if (border != null)
                {
                    var obj = border.DataContext;
                    if (obj == null)
                    {
                        return;
                    }

                    CardItem data = obj as CardItem;
                    if (data != null)
                    {
                        RecommendCardVm.Instance.OpenOrderH5Page(data.AnchorPid, data.SkillId, data.SrcType);
                        ClickReport(data);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }

        private void OrderBtn_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }

                Button button = sender as Button;
                if (button != null)
                {
                    var obj = button.DataContext;
                    if (obj == null)
                    {
                        return;
                    }

                    CardItem data = obj as CardItem;
                    if (data != null)
                    {
                        RecommendCardVm.Instance.OpenOrderH5Page(data.AnchorPid, data.SkillId, data.SrcType);
                        ClickReport(data);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void ClickReport(CardItem data)
        {
            var frontGamehall = "游戏厅";
            var discovery = data.GameName;

            // Source type 208 replaces the default page label passed to the report; all other
            // source types keep it.
            if (data.SrcType == 208)
            {
                frontGamehall = "首页";
            }

            // Joins game name, title and index, so GameName "A", Title "B" and IndexPos 3 give
            // "A/B/3".
            var position = string.Format("{0}/{1}/{2}", discovery, data.Title, data.IndexPos);
            // 点击
            var propParam = new List<Tuple<string, string>>
            {
                new Tuple<string, string>("master_uid", data.AnchorPid.ToString()),
                new Tuple<string, string>("skill_id", data.SkillId.ToString()),
                new Tuple<string, string>("indexpos", data.IndexPos.ToString()),
                new Tuple<string, string>("origin_price", data.OriginalPrice.ToString()),
                new Tuple<string, string>("price", data.AccompanyingPrice.ToString()),
            };

            // Sends the click event with the property list, the page label and the position
            // string.
            WelriTo.ReportEventWithPropParam("click/master_card", "点击陪玩卡片（除语音外）", propParam, frontGamehall, position);
        }
    }
}
