namespace Zenterix.WatchFrame.ChargeStationView.ViewModel
{
    // The helper names the bus and net singletons by the older aliases; in 165 they are CommImpl.Impl and NetImpl.Impl.
    partial class SendGiftHelper
    {
        private static Zenterix.MessageBus.CommImpl CommImpl => Zenterix.MessageBus.CommImpl.Impl;
        private static Zenterix.MessageBus.NetImpl NetImpl => Zenterix.MessageBus.NetImpl.Impl;
    }
}
