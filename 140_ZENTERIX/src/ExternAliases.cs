// The bus messages the chat posts and reads, from parts seen under an alias (see the project file).
extern alias order;
extern alias recharge;
extern alias notifypopup;
extern alias externalproxy;
extern alias gamecenter;
extern alias gameservice;

global using BulletFilterList = order::VelreNex.WelriVo.BulletFilterList;
global using EmojiTagDict = recharge::VelreNex.WelriVo.EmojiTagDict;
global using PetResPackage = order::VelreNex.WelriVo.PetResPackage;
global using AdAwardInfo = notifypopup::PriviZa.Rsp.AdAwardInfo;
global using TelmeTo = externalproxy::VelreNex.SolvoVo.TelmeTo;
global using SecDownloadRsp = externalproxy::VelreNex.NORRORIA.SecPack.SecDownloadRsp;
// 004's ad report messages, built by 080 (the chat's top banner reports through them).
global using AdvertiseTrackNotice = order::PriviZa.Report.AdvertiseTrackNotice;
global using PlayInfo = order::PriviZa.Report.PlayInfo;
global using HsReportInfo = order::PriviZa.Report.HsReportInfo;
global using NewHsReportInfo = order::PriviZa.Report.NewHsReportInfo;
global using EAdLandingType = notifypopup::PriviZa.EAdLandingType;
global using CefSharpInitializeReady = externalproxy::VelreNex.Applet.CefSharpInitializeReady;
global using SecDownloadReq = externalproxy::VelreNex.NORRORIA.SecPack.SecDownloadReq;
global using GameBusinessMsgInfo = gamecenter::ShareGameCenterMsg.GameBusinessMsgInfo;
global using GameButtonInfo = gamecenter::ShareGameCenterMsg.GameButtonInfo;
global using MiniGameInfo = gamecenter::ShareGameCenterMsg.MiniGameInfo;
global using GameManageModel = gamecenter::ShareGameCenterMsg.GameManageModel;
global using GameSource = gamecenter::ShareGameCenterMsg.GameSource;
global using GBtnStyle = gamecenter::ShareGameCenterMsg.GBtnStyle;
global using GameReleaseToGameHall = gameservice::ShareGameCenterMsg.GameReleaseToGameHall;
global using GameStateChanged = externalproxy::VelreNex.GameStation.GameStateChanged;
global using GsAdShow = externalproxy::VelreNex.GameStation.GsAdShow;
