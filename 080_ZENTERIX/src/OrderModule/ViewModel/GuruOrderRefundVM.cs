using System;
using System.Windows;
using BelvaTra.UI;

namespace Zenterix.OrderModule.ViewModel
{
    /// <summary>
    /// The refund request of one order: the boss asks, GuruDetailVM opens it for the order it shows.
    /// </summary>
    public class GuruOrderRefundVM : ViewModelBase
    {
        private static readonly Lazy<GuruOrderRefundVM> lazy = new Lazy<GuruOrderRefundVM>(() => new GuruOrderRefundVM());
        public static GuruOrderRefundVM Instance { get { return lazy.Value; } }

        private Window _refundWindow;

        public string sOrderId { get; private set; } = "";

        public void ShowRefundWindow(string sId, IntPtr hwndOwner)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                if (_refundWindow != null)
                    return;

                sOrderId = sId;
                _refundWindow = new Window { DataContext = this, SizeToContent = SizeToContent.WidthAndHeight, WindowStyle = WindowStyle.None };
                new System.Windows.Interop.WindowInteropHelper(_refundWindow).Owner = hwndOwner;
                _refundWindow.Closed += (s, e) => _refundWindow = null;
                _refundWindow.Show();
            });
        }

        public void uninit()
        {
            _refundWindow?.Close();
            _refundWindow = null;
            sOrderId = "";
        }
    }
}
