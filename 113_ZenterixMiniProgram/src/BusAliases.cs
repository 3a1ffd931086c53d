// The "model" bus's request (126) goes through 051's NetImpl; its login events are 044's LoginService.
global using TafReq = Zenterix.MsgBus.TafReq;
global using NetImpl = BelvaTra.Net.NetImpl;
global using LoginService = BelvaTra.Login.LoginService;
// The extension/endpoint pair is the one the applet proxy (003) keeps.
global using ExtMainTypeInfo = Zenterix.AppletLiveProxy.MiniProgram.Ext.ExtMainTypeInfo;
