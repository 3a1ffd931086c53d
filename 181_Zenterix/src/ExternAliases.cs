// The banner pushes' structs that only the prop module (038) and the chat view (140) build; both
// also build structs of their own that others hold, so they are seen under aliases (see the project file).
extern alias propmodule;
extern alias chatview;

global using BannerNotice = propmodule::ZENTERIX.BannerNotice;
global using VipEnterBanner = propmodule::ZENTERIX.VipEnterBanner;
global using NewsTicker = propmodule::ZENTERIX.NewsTicker;
global using NewsTickerItem = propmodule::ZENTERIX.NewsTickerItem;
global using GuardianPresenterInfoNotice = propmodule::ZENTERIX.GuardianPresenterInfoNotice;
global using NobleBase = propmodule::ZENTERIX.NobleBase;
global using SendItemSubBroadcastPacket = chatview::ZENTERIX.SendItemSubBroadcastPacket;
