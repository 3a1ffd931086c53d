using GalaSoft.MvvmLight;

namespace Zenterix.WatchFrame.InteractiveView.RoomManager
{
    // The rank views read the viewer's uid through it.
    partial class RoomMgrViewModel : ViewModelBase
    {
        public Zenterix.MessageBus.Login.LoginProxy loginProxy = Zenterix.MessageBus.NetImpl.Impl.loginProxy;
    }
}
