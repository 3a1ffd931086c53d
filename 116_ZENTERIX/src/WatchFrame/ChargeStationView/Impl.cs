/*
 * Lazily creates one ChargeStationCtrl on the first call and returns that same instance from every
 * later CreateView call.
 */
using System.Windows;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.WatchFrame.ChargeStationView {
    public class Impl  {
        private static ChargeStationCtrl _chargeStationCtrl;

        public static FrameworkElement CreateView() {
            return _chargeStationCtrl ?? (_chargeStationCtrl = new ChargeStationCtrl());
        }
    }
}
