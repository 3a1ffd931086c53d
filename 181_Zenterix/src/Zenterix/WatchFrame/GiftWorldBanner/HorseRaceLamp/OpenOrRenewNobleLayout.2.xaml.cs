/*
 * Code-behind for a banner item that moves horizontally across a canvas on a single Canvas.Left
 * animation. InitItemLayout sets the top offset, stores the finish callback, and builds the
 * storyboard once. BeginAnimation then starts it, and returns false if setup never happened. When
 * the slide completes, the handler stops the storyboard and passes this control to the stored
 * callback.
 */
#region

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp.Interface;

#endregion

namespace Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp
{
    /// <summary>
    ///     OpenOrRenewNobleLayout.xaml 的交互逻辑
    /// </summary>
    public partial class OpenOrRenewNobleLayout : HorseRaceItemInter
    {
        /// <summary>
        /// A non-null storyboard means setup is done, which lets InitItemLayout skip a rebuild and
        /// lets BeginAnimation start.
        /// </summary>
        private Storyboard sBoard;

        /// <summary>
        /// Called from TransAnim_Completed with this control; it may be null, in which case nothing
        /// is notified.
        /// </summary>
        private Action<UserControl> AniFinishedAct;

        public OpenOrRenewNobleLayout()
        {
            InitializeComponent();
        }

        #region 开通或续费的动画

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
                // The first successful call wins, and later arguments and callbacks are dropped.
                if (sBoard != null)
                {
                    return this;
                }

                AniFinishedAct = callBack;

                // The item sits 6 units below the canvas top for the whole slide.
                Canvas.SetTop(this, 6);

                sBoard = new Storyboard();
                DoubleAnimation transAnim = new DoubleAnimation();
                transAnim.From = from;
                transAnim.To = to;
                // The duration is in seconds. For example, 5 gives a five-second pass from the
                // start value to the end value.
                transAnim.Duration = new Duration(TimeSpan.FromSeconds(duration));

                // Hooked before the animation joins the storyboard, so the completion of that run
                // reaches this handler.
                transAnim.Completed += TransAnim_Completed;

                Storyboard.SetTarget(transAnim, this);
                Storyboard.SetTargetProperty(transAnim, new PropertyPath(Canvas.LeftProperty));

                sBoard.Children.Add(transAnim);

                return this;
            }
            catch (Exception ex)
            {
            }
            return null;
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
                // Starts the single Canvas.Left animation from its From value.
                sBoard.Begin();
                return true;
            }
            catch (Exception ex)
            {
            }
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
                    // Stop releases the animated Left value, so the control goes back to its base
                    // Canvas.Left.
                    sBoard.Stop();
                }

                if (AniFinishedAct != null)
                {
                    // The owner receives this control to act on once the pass is over.
                    AniFinishedAct(this);
                }
            }
            catch (Exception ex)
            {
            }
        }

        #endregion
    }
}
