extern alias rankview;

// The chat's emoji kinds and pendant download callback are 140's; the VIP list is 004's struct, which 147 compiles.
global using EmojiType = Zenterix.ChatView.Module.ToolBar.Emoji.EmojiType;
global using ICustomPendantDownloadDelegate = Zenterix.ChatView.Model.ICustomPendantDownloadDelegate;
global using VipBarListRsp = rankview::ZENTERIX.VipBarListRsp;
// The "model" bus's request (126) goes through 051's NetImpl, as in 113.
global using TafReq = Zenterix.MsgBus.TafReq;
global using NetImpl = BelvaTra.Net.NetImpl;
// The login window is 044's, as for 017.
global using LoginService = BelvaTra.Login.LoginService;
