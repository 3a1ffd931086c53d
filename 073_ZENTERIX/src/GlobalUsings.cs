extern alias homepage;
extern alias chatview;

// The order broadcast request of 012's MasterPageDefine.cs, which 156 builds.
global using GetOrderBroadcastInfoReq = homepage::ZENTERIX.GetOrderBroadcastInfoReq;
global using GetOrderBroadcastInfoRsp = homepage::ZENTERIX.GetOrderBroadcastInfoRsp;
global using OrderBroadcastInfo = homepage::ZENTERIX.OrderBroadcastInfo;

// The player's pipe sub-packs; 139's ZENTERIX.SecPackType has the same name.
global using SecPackType = VelreNex.MultiViewWatch.SecPackType;

// The chat message models of the room chat (140), which the chat selectors take.
global using PublicMsg = chatview::Zenterix.ChatView.Module.Chat.Model.PublicMsg;
global using ChatMsgUIElement = chatview::Zenterix.ChatView.Module.Chat.Model.ChatMsgUIElement;
global using ChatMsgUIElementType = chatview::Zenterix.ChatView.Module.Chat.Model.ChatMsgUIElementType;

// The gift request (038's ElteVioService.cs and ElteVio.SendGiftHelper), which 140 compiles for its fans tasks.
global using ElteVio = chatview::ElteVio;
