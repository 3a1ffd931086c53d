/*
 * A top-level window that shows one image and lets the user drag it with the left mouse button.
 * Through IsMouseDown it tells FloatImageCtrl whether a drag is under way, so the control moves
 * its parent window instead of re-placing this one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Zenterix.MessageBus.CmdLog;
using System.Windows.Media.Imaging;
using System.Windows.Input;

namespace Zenterix.WatchFrame.InteractiveView.FloatCtrl
{
    /// <summary>
    /// FloatImageCtrlWin.xaml 的交互逻辑
    /// </summary>

    public partial class FloatImageCtrlWin : Window
    {
        private FloatImageCtrl parentCtrl;
        /// <summary>
        /// True only while DragMove runs; FloatImageCtrl reads it to tell a drag from other moves.
        /// </summary>
        bool _mouseDown = false;

        public FloatImageCtrlWin()
        {
            InitializeComponent();
        }

        #region BusinessLogic

        /// <summary>
        /// Each call builds a new BitmapImage, which replaces the shown image.
        /// </summary>
        public void SetImage(Uri source)
        {
            ImageCtrl.Source = new BitmapImage(source);
        }

        public void SetFloatCtrl(FloatImageCtrl ctrl)
        {
            parentCtrl = ctrl;
        }

        public bool IsMouseDown()
        {
            return _mouseDown;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    _mouseDown = true;
                    // DragMove returns only when the button is released. The flag is therefore set
                    // during every LocationChanged event the drag raises.
                    this.DragMove();
                    _mouseDown = false;
                }
            }
            catch (Exception) { }

        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonUp(e);
                _mouseDown = false;
            }
            catch (Exception) { }
        }

        public void setCtrlMargin(Thickness mgr)
        {
            ImageCtrl.Margin = mgr;
        }

        public void setCtrlSize(Size size)
        {
            ImageCtrl.Width = size.Width;
            ImageCtrl.Height = size.Height;
        }

        public void setCtrlVerticalAlignment(VerticalAlignment align)
        {
            ImageCtrl.VerticalAlignment = align;
        }

        public void setCtrlHorizontalAlignment(HorizontalAlignment align)
        {
            ImageCtrl.HorizontalAlignment = align;
        }

        #endregion

    }
}
