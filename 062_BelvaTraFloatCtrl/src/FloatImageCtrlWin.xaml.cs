/*
 * Owned window that displays the floating image for FloatImageCtrl and lets the user drag it with
 * the left button. Through IsMouseDown it reports whether a drag is in progress, so the control
 * can tell a user drag apart from its own repositioning.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BelvaTra.FloatCtrl
{
    /// <summary>
    /// Interaction logic for FloatImageCtrlWin.xaml
    /// </summary>
    public partial class FloatImageCtrlWin : Window
    {
        FloatImageCtrl parentCtrl = null;
        private bool _mouseDown = false;
        public FloatImageCtrlWin()
        {
            InitializeComponent();
        }
        public void SetImage(System.Uri source)
        {
            if (ImageCtrl != null)
            {
                // A new BitmapImage is built from the URI on every call; nothing here catches load
                // errors.
                BitmapImage bp = new BitmapImage(source);
                ImageCtrl.Source = bp;
            }
        }

        public void SetBkColor(System.Windows.Media.Brush crBrush)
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

        public bool IsMouseDown()
        {
            return _mouseDown;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove runs a move loop that returns only when the button is released. So
                // _mouseDown stays true for the whole drag, during which LocationChanged events
                // reach FloatImageCtrl.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    _mouseDown = true;
                    this.DragMove();
                    _mouseDown = false;
                }
            }
            catch (System.Exception ex)
            {

            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonUp(e);
                // Also clears the flag for button releases that did not end a DragMove.
                _mouseDown = false;
            }
            catch (System.Exception ex)
            {

            }
        }

        /// <summary>
        /// These setters lay out the image element inside the window, not the window's own position
        /// or size.
        /// </summary>
        public void setCtrlMargin(System.Windows.Thickness mgr)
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
