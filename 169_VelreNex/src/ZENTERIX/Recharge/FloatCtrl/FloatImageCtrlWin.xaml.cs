/*
 * Shows one image in a WPF window whose background and image placement can be set from outside,
 * and lets the user drag the window with the left mouse button. The owning FloatImageCtrl is
 * passed in through SetFloatCtrl and stored, but nothing else here reads it. During a drag,
 * _mouseDown stays set for as long as DragMove runs, so IsMouseDown reports whether a drag is in
 * progress.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using BelvaTra.FloatCtrl;

namespace Zenterix.Recharge.FloatCtrl
{
    /// <summary>
    /// FloatImageCtrlWin.xaml 的交互逻辑
    /// </summary>
    public partial class FloatImageCtrlWin : Window
    {
        private FloatImageCtrl parentCtrl = null;
        private bool _mouseDown = false;

        public FloatImageCtrlWin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置显示图片
        /// </summary>
        /// <param name="source"></param>
        public void SetImage(Uri source)
        {
            // The null check makes the call do nothing if the XAML element does not exist yet. A
            // new BitmapImage is built from the URI on every call.
            if (ImageCtrl != null)
            {
                ImageCtrl.Source = new BitmapImage(source);
            }
        }

        public void SetBkColor(Brush crBrush)
        {
            // Colours the background element behind the image, not the image itself, and skips the
            // call if that element is missing.
            if(Bk != null)
            {
                Bk.Background = crBrush;
            }
        }

        public void SetFloatCtrl(FloatImageCtrl ctrl)
        {
            this.parentCtrl = ctrl;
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

                // DragMove may only be started while the left button is actually down.
                if (e.ButtonState == (MouseButtonState.Pressed))
                {
                    this._mouseDown = true;
                    // DragMove returns only once the button is released, so the flag is true just
                    // for the length of the drag. Any exception from the drag is caught and
                    // dropped.
                    this.DragMove();
                    this._mouseDown = false;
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

                // Clears the flag on release as well, so it cannot stay set after the button comes
                // up.
                this._mouseDown = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// These setters change only the image element's layout inside the window, not the window
        /// itself.
        /// </summary>
        public void setCtrlMargin(Thickness mgr)
        {
            this.ImageCtrl.Margin = mgr;
        }

        public void setCtrlSize(Size size)
        {
            this.ImageCtrl.Width = size.Width;
            this.ImageCtrl.Height = size.Height;
        }

        public void setCtrlVerticalAlignment(VerticalAlignment align)
        {
            this.ImageCtrl.VerticalAlignment = align;
        }

        public void setCtrlHorizontalAlignment(HorizontalAlignment align)
        {
            this.ImageCtrl.HorizontalAlignment = align;
        }
    }
    
}
