// The banner pushes' structs that only the prop module (038), the chat view (140) and the login (030) build; they
// also build structs of their own that others hold, so they are seen under aliases (see the project file). The noble
// badge converter is the jiaoyou room's (143).
extern alias propmodule;
extern alias chatview;
extern alias login;
extern alias jiaoyouorder;

global using BannerNotice = propmodule::ZENTERIX.BannerNotice;
global using VipEnterBanner = propmodule::ZENTERIX.VipEnterBanner;
global using NewsTicker = propmodule::ZENTERIX.NewsTicker;
global using NewsTickerItem = propmodule::ZENTERIX.NewsTickerItem;
global using GuardianPresenterInfoNotice = propmodule::ZENTERIX.GuardianPresenterInfoNotice;
global using NobleBase = login::ZENTERIX.NobleBase;
global using SendItemSubBroadcastPacket = chatview::ZENTERIX.SendItemSubBroadcastPacket;
global using NobelToImageConvert = jiaoyouorder::Zenterix.JiaoYou.RoomModule.Convert.NobelToImageConvert;
