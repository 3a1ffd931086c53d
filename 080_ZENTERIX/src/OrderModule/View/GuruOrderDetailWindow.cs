using System;
using System.Windows;
using System.Windows.Interop;
using Zenterix.OrderModule.ViewModel;

namespace Zenterix.OrderModule.View
{
    /// <summary>
    /// The order detail dialog GuruDetailVM opens; it shows the order GuruDetailVM holds.
    /// </summary>
    public class GuruOrderDetailWindow : Window
    {
        public HwndTabToFX HwndTabToFX { get; } = new HwndTabToFX();

        public IntPtr Handle
        {
            get { return new WindowInteropHelper(this).EnsureHandle(); }
        }

        public GuruOrderDetailWindow()
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            SizeToContent = SizeToContent.WidthAndHeight;
            DataContext = GuruDetailVM.Instance;
        }
    }
}
