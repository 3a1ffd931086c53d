// The companion room's view models (the entry's) send 165's bus request (act/act2/act3, ReqModeTag).
global using TafReq = Zenterix.MessageBus.CmdNet.TafReq;
// The IM order panel's chat request (ImOrder).
global using ImToChatSomeBody = Zenterix.MessageBus.CmdJiaoYouOrder.ImToChatSomeBody;
