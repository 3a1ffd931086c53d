using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// The frame window of an H5 popup without a title bar: it holds H5PopupFloatFrame (the close
    /// button and drag area) around the popup's web window, moves that window with itself and
    /// closes it when the frame asks.
    /// </summary>
    internal class H5PopupFloatWindow : Window
    {
        private readonly H5PopupFloatWinConfig _config;

        public H5PopupFloatWindow(H5PopupFloatWinConfig config)
        {
            _config = config;
            WindowStyle = WindowStyle.None;
            AllowsTransparency = true;
            Background = Brushes.Transparent;
            ResizeMode = ResizeMode.NoResize;
            SizeToContent = SizeToContent.WidthAndHeight;
            ShowInTaskbar = false;
            var frame = new H5PopupFloatFrame(config);
            frame.CloseEvent += OnFrameClose;
            frame.MouseLeftButtonDown += OnFrameMouseDown;
            Content = frame;
            LocationChanged += OnLocationChanged;
            if (config.webViewWin != null)
            {
                Owner = config.webViewWin.Owner;
                Left = config.webViewWin.Left - config.iFrameOffset;
                Top = config.webViewWin.Top - config.iFrameOffset;
            }
        }

        private void OnFrameMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void OnLocationChanged(object sender, EventArgs e)
        {
            if (_config.webViewWin != null)
            {
                _config.webViewWin.Left = Left + _config.iFrameOffset;
                _config.webViewWin.Top = Top + _config.iFrameOffset;
            }
        }

        private void OnFrameClose(object sender, EventArgs e)
        {
            _config.webViewWin?.DoOnH5FloatWindowClosed();
            Close();
        }

        /// <summary>
        /// The web window closed first: the frame goes with it.
        /// </summary>
        public void DoOnWebWindowClose()
        {
            Close();
        }
    }
}
