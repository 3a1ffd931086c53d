// Bus messages from parts seen under an alias (see the project file), named for all files of the part.
extern alias order;
extern alias recharge;
extern alias advroom;
extern alias mainframe;
extern alias chatview;
extern alias appletlive;

global using MicSeatUserInfo = order::VelreNex.DraroRia.MicSeatUserInfo;
global using MicSeatUserInfoList = order::VelreNex.DraroRia.MicSeatUserInfoList;
global using MicSeatUserChangeNotice = order::VelreNex.DraroRia.MicSeatUserChangeNotice;
global using OpenFansGroup = order::VelreNex.WelriVo.OpenFansGroup;
global using InsufficientBalanceNotice = order::VelreNex.WelriVo.InsufficientBalanceNotice;
global using ActivityPanelBottomReserve = recharge::VelreNex.WelriVo.ActivityPanelBottomReserve;
global using ActivityPanelTopReserve = recharge::VelreNex.WelriVo.ActivityPanelTopReserve;
global using OpenApplet = recharge::VelreNex.Applet.OpenApplet;
global using SendGift = advroom::VelreNex.WelriVo.SendGift;
global using JiaoYouSeatListChangeNotice = advroom::VelreNex.WelriVo.JiaoYouSeatListChangeNotice;
global using AWatchMode = mainframe::VelreNex.WelriVo.AWatchMode;
global using SendItemSubBroadcastPacket = chatview::ZENTERIX.SendItemSubBroadcastPacket;
global using PopupType = appletlive::SharedLiveRoomPopupMsg.PopupType;
global using ClickAreaType = appletlive::SharedLiveRoomPopupMsg.ClickAreaType;
global using DecorationInfoRsp = chatview::ZENTERIX.DecorationInfoRsp;
global using EffectFilterSetting = chatview::VelreNex.WelriVo.EffectFilterSetting;
