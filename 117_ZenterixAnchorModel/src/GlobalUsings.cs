extern alias anchorpage;
extern alias jiaoyou;
extern alias anchorframe;
// ModuleInterface (126, 086), System.Windows and the part's own TafLocal/Func each hold a type of
// these names; the part means its own pipe structs, its own StartupEventArgs and System's Action.
global using LoginState = Zenterix.AnchorModel.TafLocal.LoginState;
global using PipeProtocol = Zenterix.AnchorModel.TafLocal.PipeProtocol;
global using PipeProtocolTag = Zenterix.AnchorModel.TafLocal.PipeProtocolTag;
global using ProcessToCSharpTag = Zenterix.AnchorModel.TafLocal.ProcessToCSharpTag;
global using StopLive = Zenterix.AnchorModel.TafLocal.StopLive;
global using TafPush = Zenterix.AnchorModel.TafLocal.TafPush;
global using TafRsp = Zenterix.AnchorModel.TafLocal.TafRsp;
global using StartupEventArgs = Zenterix.AnchorModel.Func.StartupEventArgs;
global using Action = System.Action;
// The "model" bus's request (126) goes through 051's NetImpl.
global using TafReq = Zenterix.MsgBus.TafReq;
global using NetImpl = BelvaTra.Net.NetImpl;
// Zenterix.MsgBus names no LoginService; the model parts' one is 044's.
global using LoginService = BelvaTra.Login.LoginService;
global using TakeOverLiveMeetingRoomRsp = jiaoyou::ZENTERIX.TakeOverLiveMeetingRoomRsp;
global using WatchView = jiaoyou::Zenterix.JiaoYou.WatchView;
// The presenter channel request stands only in the anchor frame (152); 152's other ZENTERIX
// structs (through 133) hold an ActivityDIYReq too, and the part means its own pipe one.
global using GetMobilePresenterChannelReq = anchorframe::ZENTERIX.GetMobilePresenterChannelReq;
global using GetMobilePresenterChannelRsp = anchorframe::ZENTERIX.GetMobilePresenterChannelRsp;
global using ActivityDIYReq = Zenterix.AnchorModel.TafLocal.ActivityDIYReq;
