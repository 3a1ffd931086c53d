extern alias advertise;
extern alias appletlive;
extern alias extraboxs;
extern alias homepage;
extern alias imex;
extern alias externalproxy;
extern alias jiaoyou;

// The pipe messages that several referenced parts build: AppletClient and the classes written for it take
// 008's NORRORIA copies and 003's AppletStruct copy (src/VelreNex/ExternAliases.cs names the others); the popup
// queue's messages are 026's.
global using PrimaryPackType = advertise::VelreNex.NORRORIA.PrimaryPackType;
global using ElriliaReq = advertise::VelreNex.NORRORIA.SecPack.ElriliaReq;
global using ElriliaRsp = advertise::VelreNex.NORRORIA.SecPack.ElriliaRsp;
global using NetRsp = advertise::VelreNex.NORRORIA.SecPack.NetRsp;
global using UserLevelInfo = appletlive::VelreNex.Applet.UserLevelInfo;
global using PopupRsp = extraboxs::SharedLiveRoomPopupMsg.PopupRsp;
global using PopupShow = extraboxs::SharedLiveRoomPopupMsg.PopupShow;
global using PopupHide = extraboxs::SharedLiveRoomPopupMsg.PopupHide;
global using NetGroupByPid = advertise::VelreNex.NORRORIA.SecPack.NetGroupByPid;
global using AppletWebTokenUrlRsp = homepage::VelreNex.Applet.AppletWebTokenUrlRsp;
global using IsCompanyNotice = homepage::VelreNex.Applet.IsCompanyNotice;
global using FacePerceptionComponentInfo = homepage::VelreNex.Applet.FacePerceptionComponentInfo;
global using OpenInnerApplet = imex::VelreNex.Applet.OpenInnerApplet;
global using CefSharpInitializeReady = externalproxy::VelreNex.Applet.CefSharpInitializeReady;
global using CefSharpComponentInfo = externalproxy::VelreNex.Applet.CefSharpComponentInfo;
global using CloseInnerApplet = externalproxy::VelreNex.Applet.CloseInnerApplet;
global using IsHasVideoNotice = jiaoyou::VelreNex.Applet.IsHasVideoNotice;
