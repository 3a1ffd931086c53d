extern alias advertise;
extern alias watchpageex;
extern alias extraboxs;
extern alias homepage;
extern alias imex;

// The pipe messages that several referenced parts build: AppletClient and the classes written for it take
// 008's NORRORIA and HYRoomUIInfo copies and 128's AppletStruct copy; the popup queue's messages are 026's.
global using PrimaryPackType = advertise::VelreNex.NORRORIA.PrimaryPackType;
global using ElriliaReq = advertise::VelreNex.NORRORIA.SecPack.ElriliaReq;
global using ElriliaRsp = advertise::VelreNex.NORRORIA.SecPack.ElriliaRsp;
global using NetRsp = advertise::VelreNex.NORRORIA.SecPack.NetRsp;
global using CloseRecharge = advertise::VelreNex.WelriVo.CloseRecharge;
global using BeginLiving = advertise::VelreNex.WelriVo.BeginLiving;
global using UserLevelInfo = watchpageex::VelreNex.Applet.UserLevelInfo;
global using UserNobleInfo = watchpageex::VelreNex.Applet.UserNobleInfo;
global using PopupRsp = extraboxs::SharedLiveRoomPopupMsg.PopupRsp;
global using PopupShow = extraboxs::SharedLiveRoomPopupMsg.PopupShow;
global using NetGroupByPid = advertise::VelreNex.NORRORIA.SecPack.NetGroupByPid;
global using AppletWebTokenUrlRsp = homepage::VelreNex.Applet.AppletWebTokenUrlRsp;
global using IsCompanyNotice = homepage::VelreNex.Applet.IsCompanyNotice;
global using FacePerceptionComponentInfo = homepage::VelreNex.Applet.FacePerceptionComponentInfo;
global using OpenInnerApplet = imex::VelreNex.Applet.OpenInnerApplet;
