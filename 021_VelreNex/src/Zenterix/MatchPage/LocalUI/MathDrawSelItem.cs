/*
 * Draws a single schedule entry as a floating overlay by handing the painting to a MathListOwnDraw
 * parent, and animates it in or out over a fixed number of frames. SetParent must run first: it
 * stores the parent and the show or leave mode, wires the mouse handlers and creates the timers.
 * SetShowInfo restarts the animation whenever the selected index changes. Each 18 ms tick then
 * moves the frame counter on the UI thread and repaints. Clicks are forwarded to the parent with
 * the current item. In leave mode the control collapses itself when the animation ends or the
 * pointer moves inside it.
 */
using BelvaTra.UI;
using Zenterix.MatchPage.Model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Input;
using System.Windows.Media.TextFormatting;

namespace Zenterix.MatchPage.LocalUI
{
    /// <summary>
    /// 赛程单选项   尺寸165*58  悬浮在左边的按钮上
    /// </summary>
    public class MathDrawSelItem : UserControl
    {
        /// <summary>
        /// Tick interval in milliseconds for both timers; with the 10 frame total an animation
        /// lasts about 180 ms.
        /// </summary>
        public const int _refreshTick = 18;
        /// <summary>
        /// 字体
        /// </summary>
        public Typeface _typeface = new Typeface("微软雅黑");

        //-------------------------
        /// <summary>
        /// 当前选中的索引
        /// </summary>
        private int _selectIndex = -1;

        /// <summary>
        /// 负责绘制的父控件
        /// </summary>
        private MathListOwnDraw _parentCtrl;

        /// <summary>
        /// 对应的赛事
        /// </summary>
        private LiveGameInfo _liveItem;

        /// <summary>
        /// 动画
        /// </summary>
        private DispatcherTimer _dispatcherTimer;

        /// <summary>
        /// 动画定时器
        /// </summary>
        private System.Timers.Timer _timer;

        /// <summary>
        /// 当前帧数
        /// </summary>
        private int _animationFrame = 0;

        /// <summary>
        /// 动画总帧数
        /// </summary>
        private int _animationAmout = 10;

        /// <summary>
        /// true  离开动画   false  显示动画
        /// </summary>
        public bool _isLeave = false;

        static MathDrawSelItem()
        {
            // Makes WPF look up the default style keyed by this type instead of the UserControl
            // style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MathDrawSelItem), new FrameworkPropertyMetadata(typeof(MathDrawSelItem)));
        }

        /// <summary>
        /// 注册父控件
        /// </summary>
        /// <param name="parentCtrl"></param>
        /// <param name="isleave">true  离开时的动画 false  显示时的动画</param>
        public void SetParent(MathListOwnDraw parentCtrl, bool isleave = false)
        {
            _parentCtrl = parentCtrl;
            _isLeave = isleave;

            // Removing before adding keeps a single click handler when SetParent is called more
            // than once.
            this.MouseLeftButtonDown -= OnMouseLeftButtonDown;
            this.MouseLeftButtonDown += OnMouseLeftButtonDown;
            // MouseMove is always detached and only reattached in leave mode, so switching to show
            // mode drops the hover handler.
            this.MouseMove -= OnMouseMove;
            if (_isLeave)
            {
                this.MouseMove += OnMouseMove;
            }

            if (_timer == null)
            {
                // Elapsed is raised on a thread-pool thread, which is why OnTimer marshals its
                // work to the UI thread; the timer starts disabled until SetShowInfo starts it.
                _timer = new System.Timers.Timer(_refreshTick);
                _timer.Elapsed += OnTimer;
                _timer.AutoReset = true;      //设置是执行一次（false）还是一直执行(true)；
                _timer.Enabled = false;       //是否执行System.Timers.Timer.Elapsed事件；
            }

            if (_dispatcherTimer == null)
            {
                _dispatcherTimer = new DispatcherTimer();
                _dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, _refreshTick);
                _dispatcherTimer.Tick += dispatcherTimer_Tick;
            }
        }

        /// <summary>
        /// 设置显示内容
        /// </summary>
        public void SetShowInfo(LiveGameInfo info, int selectIndex)
        {
            // Passing the same index again does nothing, so a running animation is not restarted;
            // SetParent must have run first because _timer is used here.
            if (_selectIndex != selectIndex)
            {
                _selectIndex = selectIndex;
                if (_selectIndex != -1)
                {
                    _liveItem = info;
                    // Show mode counts up from 0 and leave mode counts down from 10; the drawing
                    // receives _animationAmout - _animationFrame, so show runs from 10 remaining
                    // down to 0 and leave from 0 up to 10.
                    _animationFrame = _isLeave ? _animationAmout : 0;
                    _timer.Stop();
                    _timer.Start();
                    this.InvalidateVisual();
                }
                else 
                {
                    // Deselecting jumps straight to the end frame of the current mode without
                    // waiting for ticks.
                    _animationFrame = _isLeave ? 0 : _animationAmout;
                    _timer.Stop();
                }
            }
        }

        /// <summary>
        /// 定时器
        /// </summary>
        public void OnTimer(object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Frame state and Visibility belong to the UI thread, so the step runs there;
                // exceptions from scheduling it are swallowed.
                Helper.InvokeOnUIAsync(() =>
                {
                    if (!_isLeave)
                    {
                        _animationFrame++;
                        // Stops once the counter equals _animationAmout, e.g. after the tenth tick
                        // from 0.
                        if ((_animationAmout - _animationFrame) == 0)
                        {
                            _timer.Stop();
                        }
                    }
                    else
                    {
                        _animationFrame--;
                        // At zero the leave animation is over: the selection is cleared and the
                        // control hides, so the next non -1 index given to SetShowInfo counts as a
                        // change.
                        if (_animationFrame <= 0)
                        {
                            _selectIndex = -1;
                            _timer.Stop();
                            this.Visibility = Visibility.Collapsed;
                        }
                    }
                    this.InvalidateVisual();
                });
            }
            catch (Exception)
            {
            }
        }

        //计数器
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Same frame step as OnTimer but applied directly, since DispatcherTimer ticks already
            // run on the UI thread.
            if (!_isLeave)
            {
                _animationFrame++;
                if ((_animationAmout - _animationFrame) == 0)
                {
                    _timer.Stop();
                }
            }
            else
            {
                _animationFrame--;
                if (_animationFrame <= 0)
                {
                    _selectIndex = -1;
                    _timer.Stop();
                    this.Visibility = Visibility.Collapsed;
                }
            }
            this.InvalidateVisual();
        }

        /// <summary>
        /// 点击时通知父控件
        /// </summary>
        public void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point pt = e.GetPosition(this);
            // The item is passed by ref, so the parent may replace the field this control draws.
            _parentCtrl?.OnClickEvent(ref _liveItem);
        }

        /// <summary>
        /// 鼠标在区域内移动时隐藏
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Point pt = e.GetPosition(this);
            // Hides only when the pointer lies inside the control minus a 15 px right and 20 px
            // bottom margin; at 165*58 that is X 0 to 150 and Y 0 to 38.
            if (_isLeave && !(pt.X < 0) && !(pt.X > (this.Width - 15)) && !(pt.Y < 0) && !(pt.Y > (this.Height - 20)))
            {
                _selectIndex = -1;
                _timer.Stop();
                this.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 绘制这个子项
        /// </summary>
        private void DrawItem(ref DrawingContext dc)
        {
            if (_liveItem != null && _parentCtrl != null)
            {
                // Nothing is drawn until SetParent and a non -1 SetShowInfo have supplied both the
                // parent and the item.
                _parentCtrl.DrawItem(ref dc, ref _liveItem, new Rect(0, 0, this.Width, this.Height), true, _animationAmout - _animationFrame);
            }
        }

        protected override void OnRender(DrawingContext dc)
        {
            // Drawing errors are swallowed so they do not propagate out of the render pass.
            try
            {
                DrawItem(ref dc);
            }
            catch (Exception)
            {
            }
        }

    }
}
