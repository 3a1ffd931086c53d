using System;
using System.Windows;
using System.Windows.Interop;
using Zenterix.OrderModule.ViewModel;

namespace Zenterix.OrderModule.View
{
    /// <summary>
    /// The order and pay window for the host GuruInfosManagerVM.CurrentGuruInfo.
    /// </summary>
    public class GuruOrderPayWindow : Window
    {
        /// <summary>
        /// The native window this one is owned by (set through WindowInteropHelper by the manager).
        /// </summary>
        public IntPtr hwndOwner
        {
            get { return new WindowInteropHelper(this).Owner; }
        }

        public GuruOrderPayWindow()
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            SizeToContent = SizeToContent.WidthAndHeight;
            DataContext = GuruInfosManagerVM.Instance;
        }

        /// <summary>
        /// Closes this window and, with bCloseParent, the host list it was opened from; the
        /// manager may then open a new one.
        /// </summary>
        public void CloseWndWithParam(bool bCloseParent)
        {
            GuruInfosManagerVM.Instance._orderPayWindow = null;
            Close();
            if (bCloseParent)
            {
                GuruInfosManagerVM.Instance.CloseGuruInfoWindow();
            }
        }
    }
}
