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
            if (param is IntPtr hwnd)
            {
                return hwnd;
            }
            return new IntPtr(Helper.WindowToLong(param as Window));
        }
    }
}
