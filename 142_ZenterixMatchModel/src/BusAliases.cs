// The "model" bus's request (126) goes through 051's NetImpl.
global using TafReq = Zenterix.MsgBus.TafReq;
global using NetImpl = BelvaTra.Net.NetImpl;
// The list's image caches and the day button are 045's (they hold no tie to its list).
global using MathImageCacheHelp = Zenterix.MatchContainer.UI.MathImageCacheHelp;
global using MathScribeCacheHelp = Zenterix.MatchContainer.UI.MathScribeCacheHelp;
global using DailyScheduleRadioButton = Zenterix.MatchContainer.UI.DailyScheduleRadioButton;
// The bus messages it names as UPWork.X (126).
global using UPWork = Zenterix.MsgBus.UPWork;
