// The recharge dialog the control opens is 169's.
global using RechargeWnd = Zenterix.Recharge.Gold.RechargeWnd;
using Zenterix.MessageBus;

namespace Zenterix.WatchFrame.Recharge
{
    // The control names the bus and net singletons by the older aliases; in 165 they are CommImpl.Impl and NetImpl.Impl.
    public partial class RechargeCtrl
    {
        private static CommImpl BusImpl => CommImpl.Impl;
        private static NetImpl NetImpl => Zenterix.MessageBus.NetImpl.Impl;
    }
}
