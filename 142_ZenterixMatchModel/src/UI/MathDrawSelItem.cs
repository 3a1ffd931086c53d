using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using BelvaTra.Dispatcher;
using Zenterix.MatchModel.Model;

namespace Zenterix.MatchModel.UI
{
    /// <summary>
    /// The overlay the match list moves over the hovered card (and the one just left): it plays the
    /// card's enter or leave animation and passes a click on to the list, which does the drawing.
    /// </summary>
    public class MathDrawSelItem : UserControl
    {
        private const int _refreshTick = 15;
        private const int _animationAmout = 10;

        private MathListOwnDraw _parentCtrl;
        private LiveGameInfo _liveItem;
        private Timer _timer;
        private int _animationFrame = 0;
        private int _selectIndex = -1;
        private bool _isLeave = false;

        public void SetParent(MathListOwnDraw parentCtrl, bool isleave = false)
        {
            _parentCtrl = parentCtrl;
            _isLeave = isleave;
            MouseLeftButtonDown -= OnMouseLeftButtonDown;
            MouseLeftButtonDown += OnMouseLeftButtonDown;
            MouseMove -= OnMouseMove;
            if (_isLeave)
            {
                MouseMove += OnMouseMove;
            }
            if (_timer == null)
            {
                _timer = new Timer(_refreshTick);
                _timer.Elapsed += OnTimer;
                _timer.AutoReset = true;
            }
        }

        /// <summary>
        /// The same index again leaves the running animation alone; -1 ends it at once.
        /// </summary>
        public void SetShowInfo(LiveGameInfo info, int selectIndex)
        {
            if (_selectIndex == selectIndex)
            {
                return;
            }

            _selectIndex = selectIndex;
            if (_selectIndex != -1)
            {
                _liveItem = info;
                _animationFrame = _isLeave ? _animationAmout : 0;
                _timer.Stop();
                _timer.Start();
                InvalidateVisual();
            }
            else
            {
                _animationFrame = _isLeave ? 0 : _animationAmout;
                _timer.Stop();
            }
        }

        private void OnTimer(object source, ElapsedEventArgs e)
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (!_isLeave)
                    {
                        _animationFrame++;
                        if (_animationFrame >= _animationAmout)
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
                            Visibility = Visibility.Hidden;
                        }
                    }
                    InvalidateVisual();
                }
                catch (Exception)
                {
                }
            });
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _parentCtrl?.OnClickEvent(ref _liveItem);
        }

        /// <summary>
        /// The card left behind hides as soon as the pointer comes back over it.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            var pos = e.GetPosition(this);
            if (pos.X >= 0 && pos.X <= Width - 15 && pos.Y >= 0 && pos.Y <= Height - 20)
            {
                _selectIndex = -1;
                _timer.Stop();
                Visibility = Visibility.Hidden;
            }
        }

        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                if (_liveItem != null && _parentCtrl != null)
                {
                    _parentCtrl.DrawItem(ref dc, ref _liveItem, new Rect(0, 0, Width, Height), true, _animationAmout - _animationFrame);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
