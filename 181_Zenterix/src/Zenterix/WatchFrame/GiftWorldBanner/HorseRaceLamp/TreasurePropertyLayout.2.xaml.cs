/*
 * Code-behind for a banner item that slides across a canvas and, when clicked, can post a
 * PlayVideo message for the ids in its TreasurePropertyModel. The constructor receives the model
 * and keeps it in modelObj. InitItemLayout builds the slide storyboard, stores the finish
 * callback, and shows a hand cursor only when CanJumpToOtherRoom allows a jump. A left press
 * checks the same rule again and posts the model's three ids through the message bus.
 * BeginAnimation starts the slide, and when it completes the storyboard is stopped and this
 * control is handed to the callback.
 */
#region

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Zenterix.MessageBus.CmdVideo;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp.Interface;
using Zenterix.WatchFrame.GiftWorldBanner.Model;
using Zenterix.WatchFrame.GiftWorldBanner.ViewModel;

#endregion

namespace Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp
{
    /// <summary>
    ///     TreasurePropertyLayout.xaml 的交互逻辑
    /// </summary>
    public partial class TreasurePropertyLayout : HorseRaceItemInter
    {
        /// <summary>
        /// Stays null until InitItemLayout runs, and BeginAnimation checks it.
        /// </summary>
        private Storyboard sBoard;

        private Action<UserControl> AniFinishedAct;

        /// <summary>
        /// Kept apart from DataContext so the jump check and the click handler both read the model
        /// given at construction.
        /// </summary>
        private TreasurePropertyModel modelObj;

        public TreasurePropertyLayout(TreasurePropertyModel model)
        {
            InitializeComponent();

            modelObj = model;
        }

        /// <summary>
        ///     初始化滚动条布局
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="duration"></param>
        public UserControl InitItemLayout(double from, double to, double duration,
                                          Action<UserControl> callBack)
        {
            try
            {
                if (sBoard != null)
                {
                    // Later calls keep the first storyboard and callback.
                    return this;
                }

                // Invoked by TransAnim_Completed with this control once the slide ends.
                AniFinishedAct = callBack;

                // Fixed vertical position; only Canvas.Left is animated.
                Canvas.SetTop(this, 6);

                sBoard = new Storyboard();
                DoubleAnimation transAnim = new DoubleAnimation();
                transAnim.From = from;
                transAnim.To = to;
                // For example, from 900 to -100 over 10 seconds moves the item 100 units per
                // second.
                transAnim.Duration = new Duration(TimeSpan.FromSeconds(duration));

                transAnim.Completed += TransAnim_Completed;

                Storyboard.SetTarget(transAnim, this);
                Storyboard.SetTargetProperty(transAnim, new PropertyPath(Canvas.LeftProperty));

                sBoard.Children.Add(transAnim);

                // The cursor is decided once, at setup. The click handler checks the rule again,
                // so the cursor may not match a later view model state.
                Cursor = CanJumpToOtherRoom() ? Cursors.Hand : Cursors.Arrow;

                return this;
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        /// <summary>
        /// 验证是否可以跳转到其他房间
        /// </summary>
        /// <returns></returns>
        private bool CanJumpToOtherRoom()
        {
            try
            {
                if (modelObj == null)
                {
                    return false;
                }

                long lTid = modelObj.lTid;
                long lSid = modelObj.lSid;
                long lPid = modelObj.lPid;

                // All three ids must be non-zero. For example, an lPid of 0 disables the jump even
                // when the other two ids are set.
                if (lTid == 0 || lSid == 0 || lPid == 0)
                {
                    return false;
                }

                // Refuses when both lTid and lSid equal those held by GiftWorldBannerViewModel.
                // lPid plays no part in this comparison.
                if (lTid == GiftWorldBannerViewModel.Instance().lTid && lSid == GiftWorldBannerViewModel.Instance().lSid)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
            }
            // Reached only when the checks above throw, so an error counts as no jump.
            return false;
        }

        /// <summary>
        ///     动效展示完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TransAnim_Completed(object sender, EventArgs e)
        {
            try
            {
                if (sBoard != null)
                {
                    // Stopping removes the animated Left value before the owner is notified.
                    sBoard.Stop();
                }

                if (AniFinishedAct != null)
                {
                    // Passes this control to the callback stored by InitItemLayout.
                    AniFinishedAct(this);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        ///     开始动画
        /// </summary>
        /// <returns></returns>
        public bool BeginAnimation()
        {
            try
            {
                if (sBoard == null)
                {
                    return false;
                }
                // Starts the slide; completion then triggers TransAnim_Completed.
                sBoard.Begin();
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        /// Handles a left press on the item and does nothing unless a jump is allowed at that
        /// moment.
        /// </summary>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (modelObj == null)
                {
                    return;
                }

                // Checked at click time, so the view model's current ids apply rather than those
                // seen at setup.
                if (!CanJumpToOtherRoom())
                {
                    return;
                }

                // The message carries only the three ids copied from the model; whatever receives
                // it acts on them.
                PlayVideo playVideo = new PlayVideo();
                playVideo.lTid = modelObj.lTid;
                playVideo.lSid = modelObj.lSid;
                playVideo.lPid = modelObj.lPid;
                // Posted through the shared message bus, not handled by this control.
                Impl.PostMessage(playVideo);
            }
            catch (Exception ex)
            {
            }
        }
    }
}
