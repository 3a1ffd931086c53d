// The messages and structs this part takes from parts it sees under an alias (see the project file), named for all its files.
extern alias advroom;
extern alias advertise;
extern alias applet;
extern alias watchpage;
extern alias order;
extern alias rankview;
extern alias tvpane;
extern alias quavinia;

global using ShowExtraBoxNotice = advroom::VelreNex.WelriVo.ShowExtraBoxNotice;
global using OpenExtraDiyButton = advroom::VelreNex.WelriVo.OpenExtraDiyButton;
global using AWatchMode = advertise::VelreNex.WelriVo.AWatchMode;
global using OpenApplet = applet::VelreNex.Applet.OpenApplet;
global using AppletButtonItem = watchpage::VelreNex.Applet.AppletButtonItem;
global using AppletButtonUpdate = watchpage::VelreNex.Applet.AppletButtonUpdate;
global using AppletButtonHotState = watchpage::VelreNex.Applet.AppletButtonHotState;
global using InitializedWindow = watchpage::VelreNex.WelriVo.InitializedWindow;
global using CloseRecharge = watchpage::VelreNex.WelriVo.CloseRecharge;
global using PlacingOrder = order::VelreNex.DraroRia.PlacingOrder;
global using UpdateRoomInfo = order::VelreNex.WelriVo.UpdateRoomInfo;
global using ACGetUserMasterProfileReq = order::ZENTERIX.ACGetUserMasterProfileReq;
global using ACGetUserMasterProfileRsp = order::ZENTERIX.ACGetUserMasterProfileRsp;
global using ACGetMasterSkillIdByGameIdReq = order::ZENTERIX.ACGetMasterSkillIdByGameIdReq;
global using ACGetMasterSkillIdByGameIdRsp = order::ZENTERIX.ACGetMasterSkillIdByGameIdRsp;
global using VipBarItem = rankview::ZENTERIX.VipBarItem;
global using OnTVAwardInfo = tvpane::ZENTERIX.OnTVAwardInfo;
global using AdvertiseJce = quavinia::VelreNex.TeldaTix.AdvertiseJce;
