/*
 * Slides a banner item along Canvas.Left from one x position to another over a given number of
 * seconds, with no model checks and no frame animations. InitItemLayout builds a storyboard with a
 * single child once and stores the callback. BeginAnimation starts that storyboard and returns
 * false if it was never built. When the slide completes, the storyboard is stopped and the
 * callback receives this control.
 */
using Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Layout
{
    /// <summary>
    ///OpenOrRenewGuardLayout.xaml 的交互逻辑
    /// </summary>
    public partial class OpenOrRenewGuardLayout : UserControl, HorseRaceItemBase
    {
        // 动画板
        private Storyboard sBoard;
        private Action<UserControl> AniFinishedAct;

        public OpenOrRenewGuardLayout()
        {
            this.InitializeComponent();
        }
        #region HorseItemBase 接口实现

        /// <summary>播放动画</summary>
        public bool BeginAnimation()
        {
            try
            {
                if (this.sBoard == null)
                {
                    return false;
                }

                this.sBoard.Begin();
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>更具指定的入口和出口，初始化动画</summary>
        public UserControl InitItemLayout(double from, double to, double duration, Action<UserControl> callBack)
        {
            try
            {
                // Repeated calls return the first storyboard unchanged, and new arguments are
                // ignored.
                if (this.sBoard != null)
                {
                    return this;
                }

                this.AniFinishedAct = callBack;

                // The vertical position on the parent canvas is fixed at 6.
                Canvas.SetTop(this, 6);

                this.sBoard = new Storyboard();

                var transAnim = new DoubleAnimation();
                transAnim.From = from;
                transAnim.To = to;
                transAnim.Duration = new System.Windows.Duration(TimeSpan.FromSeconds(duration));
                transAnim.Completed += new EventHandler(this.TransAnim_Completed);

                Storyboard.SetTarget(transAnim, this);
                Storyboard.SetTargetProperty(transAnim, new PropertyPath(Canvas.LeftProperty));

                this.sBoard.Children.Add(transAnim);

                return this;
            }
            catch
            {
            }

            return null;
        }

        private void TransAnim_Completed(object sender, EventArgs e)
        {
            try
            {
                if (null != this.sBoard)
                {
                    this.sBoard.Stop();
                }

                // The callback runs after the stop and is skipped when none was given.
                this.AniFinishedAct?.Invoke(this);
            }
            catch
            {
            }
        }

        #endregion
    }
}
