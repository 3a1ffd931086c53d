extern alias homepage;
extern alias homepage2;
extern alias advertise;
extern alias externalproxy;
extern alias order;
extern alias teamplay;
extern alias appletlive;

// Classes of the protocol folders that another part builds (see the README). The parts that build 004's files by
// link, or repeat some of its classes, are referenced under aliases where two of them hold the same class; the
// classes 004 takes from them are named here.
global using DiyContent = homepage::VelreNex.Applet.DiyContent;
global using HsReportInfo = homepage2::VelreNex.TeldaTix.HsReportInfo;
global using NewHsReportInfo = homepage2::VelreNex.TeldaTix.NewHsReportInfo;
global using AdAwardInfo = homepage2::VelreNex.TeldaTix.AdAwardInfo;
// 008 builds HYRoomUIInfo.cs; 096 and 128 repeat two of its classes.
global using BeginLiving = advertise::VelreNex.WelriVo.BeginLiving;
global using CloseRecharge = advertise::VelreNex.WelriVo.CloseRecharge;
global using DataArgs = externalproxy::FXPipeWrapper.IO.DataArgs;
global using NamedPipeClient = externalproxy::FXPipeWrapper.NamedPipeClient;
global using MicSeatUserChangeNotice = order::VelreNex.DraroRia.MicSeatUserChangeNotice;
global using OpenUserLevelWnd = order::VelreNex.WelriVo.OpenUserLevelWnd;
global using SendGiftRsp = order::VelreNex.WelriVo.SendGiftRsp;
global using ShowBuyEmoticon = order::VelreNex.WelriVo.ShowBuyEmoticon;
global using ShowPayVideoWnd = order::VelreNex.WelriVo.ShowPayVideoWnd;
global using BeginPropList = teamplay::VelreNex.WelriVo.BeginPropList;
// 003 builds AppletStruct.cs; 096 repeats its UserNobleInfo.
global using UserNobleInfo = appletlive::VelreNex.Applet.UserNobleInfo;
