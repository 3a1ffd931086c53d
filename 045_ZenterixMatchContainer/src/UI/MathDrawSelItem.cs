/*
 * Draws one highlighted live-stream entry for a MathListOwnDraw parent and animates it in or out.
 * An instance is either an entering item, whose frame counter climbs from 0 to _animationAmout, or
 * a leaving item, whose counter falls back to 0 before the control hides itself. SetParent must
 * run first, because it wires the mouse handlers and creates the timer that SetShowInfo restarts.
 * Each tick moves the frame one step and invalidates the control, and OnRender then passes the
 * item and its remaining progress to the parent's DrawItem. Clicks are passed back to the parent's
 * OnClickEvent.
 */
using System;
using System.Web;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using System.Timers;

namespace Zenterix.MatchContainer.UI
{
    public class MathDrawSelItem : UserControl
    {
        /// <summary>
        /// This is the timer interval in milliseconds, so a full 10-frame animation takes about ten
        /// ticks of 15 ms.
        /// </summary>
        public const int _refreshTick = 15;  //同步tick
        /// <summary>
        /// The parent does both the drawing and the click handling for this item.
        /// </summary>
        private MathListOwnDraw _parentCtrl; //父亲指针

        private Model.LiveGameInfo _liveItem; //渲染数据

        System.Windows.Threading.DispatcherTimer _dispatcherTimer;    
        System.Timers.Timer _timer; //动画计数器
        /// <summary>
        /// The frame stays between 0 and _animationAmout: it rises for an entering item and falls
        /// for a leaving one.
        /// </summary>
        int _animationFrame = 0; //动画当前进度
        /// <summary>
        /// A value of -1 means nothing is shown; a leaving item resets it to -1 when it hides
        /// itself.
        /// </summary>
        int _selectIndex = -1; //选中的数据
        public bool _isLeave = false; //是否是离开件
        public Typeface _typeface = new Typeface("微软雅黑"); 
        int _animationAmout = 10;//动画总进度 0-n

        static MathDrawSelItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MathDrawSelItem), new FrameworkPropertyMetadata(typeof(MathDrawSelItem)));
        }

        /// <summary>
        /// 设置父亲
        /// </summary>
        /// <param name="parentCtrl"></param>
        /// <param name="isleave"></param>
        public void SetParent(MathListOwnDraw parentCtrl, bool isleave = false)
        {
            // Call this before SetShowInfo, because SetShowInfo uses _timer, which is created only
            // here.
            _parentCtrl = parentCtrl;
            _isLeave = isleave;
            // The handlers are removed before they are added, so calling SetParent again does not
            // register them twice.
            this.MouseLeftButtonDown -= this.OnMouseLeftButtonDown;
            this.MouseLeftButtonDown += this.OnMouseLeftButtonDown;
            this.MouseMove -= this.OnMouseMove;
            // Only a leaving item listens to mouse moves, so that the pointer entering it can hide
            // it.
            if (_isLeave)
            {
                this.MouseMove += this.OnMouseMove;
            }
            // The timer is created once, repeats automatically, and stays stopped until
            // SetShowInfo starts it.
            if (_timer == null)
            {
                _timer = new System.Timers.Timer(_refreshTick);
                _timer.Elapsed += new ElapsedEventHandler(this.OnTimer);
                _timer.AutoReset = true;
                _timer.Enabled = false;
            }

            if(_dispatcherTimer == null)
            {
                _dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
                _dispatcherTimer.Interval = new TimeSpan(0,0,0,0, _refreshTick);
                _dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            }
        }

        /// <summary>
        /// 设置渲染信息
        /// </summary>
        /// <param name="info"></param>
        /// <param name="selectIndex"></param>
        public void SetShowInfo(Model.LiveGameInfo info, int selectIndex)
        {
            if (_selectIndex == selectIndex) //重复设置 说明位置不变化 不做其他处理
            {
                return;
            }

            _selectIndex = selectIndex;
            if (_selectIndex != -1)
            {
                _liveItem = info;
                // An entering item starts at frame 0 and a leaving item starts at frame 10, so the
                // drawing starts at opposite ends of the animation.
                _animationFrame = _isLeave ? _animationAmout : 0;
                _timer.Stop();
                _timer.Start();

                this.InvalidateVisual();
            }
            else
            {
                // When the selection is cleared, the frame jumps to the final state of each role
                // and the animation stops.
                _animationFrame = _isLeave ? 0 : _animationAmout;
                _timer.Stop();
            }
        }

        /// <summary>
        /// 同步动画
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        public void OnTimer(Object source, System.Timers.ElapsedEventArgs e)
        {
            // Elapsed fires on a thread-pool thread, so the frame update and the redraw are
            // marshalled onto the UI thread. Any exception is swallowed, so one failed tick does
            // not stop the timer.
            try
            {
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // For an entering item the frames go 1, 2, … 10, and the timer stops when
                    // _animationAmout minus the frame reaches exactly 0.
                    if (!_isLeave)
                    {
                        _animationFrame++;
                        if (_animationAmout - _animationFrame == 0)
                        {
                            _timer.Stop();
                        }
                    }
                    else
                    {
                        // For a leaving item the frames go 9, 8, … 0; at 0 it clears the
                        // selection, stops and hides itself.
                        _animationFrame--;
                        if (_animationFrame <= 0)
                        {
                            _selectIndex = -1;
                            _timer.Stop();
                            this.Visibility = Visibility.Hidden;
                        }
                    }
                    this.InvalidateVisual();
                });                
            }
            catch (Exception)
            {
            }
        }
        void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            if (!_isLeave)
            {
                _animationFrame++;
                if (_animationAmout - _animationFrame == 0)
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
                    this.Visibility = Visibility.Hidden;
                }
            }
            this.InvalidateVisual();
        }

        /// <summary>
        /// 点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var pos = e.GetPosition(this);
            // The live item is passed by reference. If no parent has been set, the click is
            // ignored.
            _parentCtrl?.OnClickEvent(ref _liveItem);
        }

        /// <summary>
        /// 鼠标移动 离开件在范围内移动时直接隐藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            var pos = e.GetPosition(this);
            // The item hides when the pointer is inside it, less a 15 px strip on the right and a
            // 20 px strip at the bottom. For example, with Width 200 and Height 60 it hides for X
            // from 0 to 185 and Y from 0 to 40.
            if (_isLeave && !(pos.X < 0) && !(pos.X > (this.Width - 15)) && !(pos.Y < 0) && !(pos.Y > (this.Height - 20)))
            {
                _selectIndex = -1;
                _timer.Stop();
                this.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// 选择中的直播栏绘制
        /// </summary>
        /// <param name="dc"></param>
        private void DrawItem(ref DrawingContext dc)
        {
            // The last argument is the remaining progress: for an entering item it goes from 10
            // down to 0, and for a leaving item from 0 back up to 10.
            if ( this._liveItem != null && this._parentCtrl != null )
            {
                this._parentCtrl.DrawItem(ref dc, ref this._liveItem, new Rect(0, 0, this.Width, this.Height), true, _animationAmout - _animationFrame);  //渲染开始和结束用同样的数据
            }
        }

        /// <summary>
        /// 列表绘制主函数
        /// </summary>
        /// <param name="dc"></param>
        protected override void OnRender(DrawingContext dc)
        {
            // Drawing errors are swallowed, so a bad item leaves the control blank instead of
            // failing the render pass.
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
