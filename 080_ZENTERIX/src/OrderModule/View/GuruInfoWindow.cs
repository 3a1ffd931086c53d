using System.Windows;
using Zenterix.OrderModule.ViewModel;

namespace Zenterix.OrderModule.View
{
    /// <summary>
    /// The window listing the hosts of the room; bCross tells whether another process asked for it.
    /// </summary>
    public class GuruInfoWindow : Window
    {
        public bool bCross { get; }

        public GuruInfoWindow(bool bModal)
        {
            bCross = bModal;
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            SizeToContent = SizeToContent.WidthAndHeight;
            DataContext = GuruInfosManagerVM.Instance;
        }
    }
}
