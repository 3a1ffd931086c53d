// The "model" bus's request (126) goes through 051's NetImpl.
global using TafReq = Zenterix.MsgBus.TafReq;
global using NetImpl = BelvaTra.Net.NetImpl;
global using SwitchTitletab = Zenterix.MsgBus.Message.SwitchTitletab;
global using LoginService = BelvaTra.Login.LoginService;
