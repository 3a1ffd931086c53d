// BelvaTra.Net and Zenterix.MsgBus both name a TafReq and a NetImpl; the bus's request derives from
// the other and goes through 051's NetImpl, as in 097 and 113.
global using TafReq = Zenterix.MsgBus.TafReq;
global using NetImpl = BelvaTra.Net.NetImpl;
// The super-fans window is opened by 165's CmdWin message, which 097's sends post too (one type for
// the handler that registers it); 169 imports both bus namespaces, so no second one is written.
global using ShowOpenSuperFansWnd = Zenterix.MessageBus.CmdWin.ShowOpenSuperFansWnd;
