using System;
using System.Windows.Interop;
using BelvaTra;

namespace Zenterix.OrderModule
{
    public partial class OrderImpl
    {
        /// <summary>
        /// The client's top window, which the order windows are owned by.
        /// </summary>
        public static IntPtr topHWnd
        {
            get
            {
                var top = FXService.Instance.GetTopWnd();
                return top == null ? IntPtr.Zero : new WindowInteropHelper(top).Handle;
            }
        }
    }
}
