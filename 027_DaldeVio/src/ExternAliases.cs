extern alias externalproxy;
extern alias advertise;
extern alias gameservice;

// 028 is referenced under an alias (its ZalneLin and PerformanceMonitor structs repeat 096's); the watch proxy takes its EnterWatch.
global using EnterWatch = externalproxy::VelreNex.SolvoVo.EnterWatch;
// The page and link messages of the bus, which 028 holds.
global using TelmeTo = externalproxy::VelreNex.SolvoVo.TelmeTo;
global using ShowMainWindow = externalproxy::VelreNex.SolvoVo.ShowMainWindow;
global using EnterLives = externalproxy::VelreNex.SolvoVo.EnterLives;
global using EnterClassPage = externalproxy::VelreNex.SolvoVo.EnterClassPage;
global using EnterVideoPage = externalproxy::VelreNex.SolvoVo.EnterVideoPage;
global using EnterH5WebPage = externalproxy::VelreNex.SolvoVo.EnterH5WebPage;
global using EnterHomePage = externalproxy::VelreNex.SolvoVo.EnterHomePage;
global using EnterAnchor = externalproxy::VelreNex.SolvoVo.EnterAnchor;
global using RefreshPage = externalproxy::VelreNex.SolvoVo.RefreshPage;
global using TitleControlVisibleChanged = externalproxy::VelreNex.SolvoVo.TitleControlVisibleChanged;
global using ShowViewMgr = externalproxy::VelreNex.SolvoVo.ShowViewMgr;
global using WxGameAdvJson = advertise::PriviZa.Landing.WxGameAdvJson;
global using MiniGameInfo = gameservice::ShareGameCenterMsg.MiniGameInfo;
