using System;
using System.Windows.Interop;
using BelvaTra.Tools;

namespace BelvaTra.LoginAgent.Module.H5Third
{
    public partial class H5ThirdLoginWnd
    {
        /// <summary>The window asking for the login, which may belong to another process.</summary>
        public void SetWindowOwner(IntPtr parent)
        {
            try
            {
                if (parent != IntPtr.Zero)
                {
                    new WindowInteropHelper(this).Owner = parent;
                    hwndParent = parent;
                }
            }
            catch
            {
            }
        }

        private void ThirdWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                ActWndClosed?.Invoke();
                if (hwndParent != IntPtr.Zero && WinApi.IsWindow(hwndParent))
                    WinApi.BringWindowToTop(hwndParent);
            }
            catch
            {
            }
        }
    }
}
