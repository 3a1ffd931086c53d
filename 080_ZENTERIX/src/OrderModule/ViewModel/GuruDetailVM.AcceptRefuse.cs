using System;
using System.Windows;
using BelvaTra.UI;

namespace Zenterix.OrderModule.ViewModel
{
    public partial class GuruDetailVM
    {
        /// <summary>
        /// The accept and refuse buttons pass the window that owns the order dialog; its handle
        /// owns the boxes that follow.
        /// </summary>
        private void AcceptCommand(object param)
        {
            _execAcceptCommand(ToHandle(param));
        }

        private void CancelCommand(object param)
        {
            _execCancelCommand(ToHandle(param));
        }

        private static IntPtr ToHandle(object param)
        {
            return param is IntPtr hwnd ? hwnd : WindowHandle(param);
        }

        private static IntPtr WindowHandle(object window)
        {
            return new IntPtr(Helper.WindowToLong(window as Window));
        }
    }
}
