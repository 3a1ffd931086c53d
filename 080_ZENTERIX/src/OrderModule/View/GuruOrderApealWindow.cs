using System;
using System.Windows;
using System.Windows.Interop;
using Zenterix.OrderModule.ViewModel;

namespace Zenterix.OrderModule.View
{
    /// <summary>
    /// The appeal dialog for one order; GuruOrderApealVM holds what the user fills in.
    /// </summary>
    public class GuruOrderApealWindow : Window
    {
        public HwndTabToFX HwndTabToFX { get; } = new HwndTabToFX();

        public string sOrderId { get; }

        public IntPtr Handle
        {
            get { return new WindowInteropHelper(this).EnsureHandle(); }
        }

        public GuruOrderApealWindow(string sOrderId)
        {
            this.sOrderId = sOrderId;
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            SizeToContent = SizeToContent.WidthAndHeight;
            DataContext = GuruOrderApealVM.Instance;
        }
    }
}
