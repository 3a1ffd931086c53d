/*
 * Owned window that draws the image and background for a FloatImageCtrl and can be dragged with
 * the left mouse button. Its mouse-down flag tells the control which way to sync: while it is set,
 * the control stops snapping this window into place and instead moves its host window to follow
 * the drag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BelvaTra.WebViewProxy.Args;

namespace BelvaTra.WebViewProxy.UI.FloatControls
{
    /// <summary>
    /// FloatImageCtrlWin.xaml 的交互逻辑
    /// </summary>
    public partial class FloatImageCtrlWin : Window
    {
        /// <summary>
        /// Back-reference set through SetFloatCtrl.
        /// </summary>
        private FloatImageCtrl parentCtrl;
        private bool _mouseDown;
        public FloatImageCtrlWin()
        {
            InitializeComponent();
        }

        public void SetImage(Uri source)
        {
            if (ImageCtrl != null)
            {
                // A new BitmapImage is built for each call; the BitmapImage(Uri) constructor
                // throws on a null Uri.
                ImageCtrl.Source = new BitmapImage(source);
            }
        }
        public void SetBkColor(Brush crBrush)
        {
            if (Bk != null)
            {
                Bk.Background = crBrush;
            }
        }

        public void SetFloatCtrl(FloatImageCtrl ctrl)
        {
            parentCtrl = ctrl;
        }

        /// <summary>
        /// Read by FloatImageCtrl to tell a user drag apart from a programmatic move.
        /// </summary>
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
                    // DragMove runs a modal drag loop and returns only on release, so every
                    // LocationChanged raised during the drag sees the flag set.
                    _mouseDown = true;
                    this.DragMove();
                    _mouseDown = false;
                }
            }
            catch (Exception)
            {

            }
        }
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonUp(e);
                // Also cleared on button-up in case the release arrives as a normal event.
                _mouseDown = false;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Applied directly to ImageCtrl, which XAML must have created.
        /// </summary>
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
    }
}
