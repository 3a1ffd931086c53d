/*
 * Lazily creates one shared RechargeCtrl and returns that same instance on every CreateView call.
 */
using System.Windows;
using Zenterix.WatchFrame.Recharge;
/// <summary>
///  概述：充值窗口
/// </summary>
namespace Zenterix.WatchFrame.Recharge
{
    public class Impl
    {
        private static RechargeCtrl _rechargeCtrl;
        public static FrameworkElement CreateView()
        {
            return _rechargeCtrl ?? (_rechargeCtrl = new RechargeCtrl());
        }
    }
}
