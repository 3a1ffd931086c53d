// The bus messages the chat posts and reads, from parts seen under an alias (see the project file).
extern alias order;
extern alias recharge;
extern alias notifypopup;
extern alias externalproxy;
extern alias gamecenter;

global using BulletFilterList = order::VelreNex.WelriVo.BulletFilterList;
global using EmojiTagDict = recharge::VelreNex.WelriVo.EmojiTagDict;
global using PetResPackage = order::VelreNex.WelriVo.PetResPackage;
global using AdAwardInfo = notifypopup::PriviZa.Rsp.AdAwardInfo;
global using TelmeTo = externalproxy::VelreNex.SolvoVo.TelmeTo;
global using CefSharpInitializeReady = externalproxy::VelreNex.Applet.CefSharpInitializeReady;
global using SecDownloadReq = externalproxy::VelreNex.NORRORIA.SecPack.SecDownloadReq;
global using GameBusinessMsgInfo = gamecenter::ShareGameCenterMsg.GameBusinessMsgInfo;
global using GameButtonInfo = gamecenter::ShareGameCenterMsg.GameButtonInfo;
global using MiniGameInfo = gamecenter::ShareGameCenterMsg.MiniGameInfo;
global using GameManageModel = gamecenter::ShareGameCenterMsg.GameManageModel;
global using GameSource = gamecenter::ShareGameCenterMsg.GameSource;
global using GBtnStyle = gamecenter::ShareGameCenterMsg.GBtnStyle;
