/*
 * Slides one easter-egg control horizontally along a Canvas, using a start, end and duration the
 * caller supplies. InitItemLayout builds the storyboard once and stores the callback.
 * BeginAnimation plays it, or returns false if init has not succeeded. When the move completes,
 * the storyboard is stopped and the callback receives this control.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Zenterix.PropModule;

namespace Zenterix.PropModule.Module.BarrageEasterEgg.UI
{
    /// <summary>
    /// EasterEggLayout.xaml 的交互逻辑
    /// </summary>
    public partial class EasterEggLayout : UserControl
    {
        /// <summary>
        /// Non-null once built, and it also makes later InitItemLayout calls return early.
        /// </summary>
        private Storyboard sBoard;
        private Action<UserControl>                                       _aniFinishedAct;

        public EasterEggLayout()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 开启动画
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
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return false;
        }

        /// <summary>
        /// 根据数据构建界面的播放动画
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="duration"></param>
        /// <returns></returns>
        public UserControl InitItemLayout(double from, double to, double duration,
                                          Action<UserControl> callBack)
        {
            try
            {
                // Repeated calls keep the first from, to, duration and callback.
                if (this.sBoard != null)
                {
                    return this;
                }

                this._aniFinishedAct = callBack;

                //所有滚动播放的条目,设置在同一基线上
                Canvas.SetTop(this, 0);

                //添加移动动画
                var transAni = this.CreateTranslateAnim(from, to, duration);
                if (transAni == null)
                {
                    return null;
                }

                //故事板
                this.sBoard = new Storyboard();
                this.sBoard.Children.Add(transAni);

                return this;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return null;
        }

        #region 移动动画
        /// <summary>
        /// 移动动画
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="duration"></param>
        /// <returns></returns>
        private DoubleAnimation CreateTranslateAnim(double from, double to, double duration)
        {
            try
            {
                DoubleAnimation transAni = new DoubleAnimation();
                transAni.From = from;
                transAni.To = to;
                // duration is in seconds, e.g. from 800, to -300 and duration 5 move Left 1100
                // units leftward in 5 s.
                transAni.Duration = new Duration(TimeSpan.FromSeconds(duration));
                // The handler sits on the animation itself, so it fires when the single move ends.
                transAni.Completed += TransAnim_Completed;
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

        /// <summary>
        /// 移动动画终结
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TransAnim_Completed(object sender, EventArgs e)
        {
            try
            {
                if (this.sBoard != null)
                {
                    // Stopping removes the animated Canvas.Left value before the callback runs.
                    this.sBoard.Stop();
                }
                //执行回调动作，从当前队列删除自己
                this._aniFinishedAct?.Invoke(this);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        #endregion
    }
}
