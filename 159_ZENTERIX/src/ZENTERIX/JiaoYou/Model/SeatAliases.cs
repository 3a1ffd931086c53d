// The seat classes the watch view models name: the module's own copies, and the PK enums HomePageVM holds.
global using MeetingSeatInfo = Zenterix.JiaoYou.Module.Model.MeetingSeatInfo;
global using MeetingSeatApplyInfo = Zenterix.JiaoYou.Module.WatchRoom.ViewModel.MeetingSeatApplyInfo;
global using PKLogType = Zenterix.JiaoYou.ViewModel.HomePageVM.PKLogType;
global using JiaoYouPKState = Zenterix.JiaoYou.ViewModel.HomePageVM.JiaoYouPKState;
// The anchor view of the Module generation names the PK state so.
global using EPKState = Zenterix.JiaoYou.ViewModel.HomePageVM.JiaoYouPKState;
global using JiaoYouPKReuslt = Zenterix.JiaoYou.ViewModel.HomePageVM.JiaoYouPKReuslt;
// The JiaoYouRoom generation's stream line (its VideoStream namespace names it) is the Module generation's.
global using PLAY_LINE_TYPE = Zenterix.JiaoYou.Module.WatchRoom.ViewModel.WatchVM.PLAY_LINE_TYPE;
// The PK time rows of JiaoYouRoom's WatchVM: 012's, compiled here by link (012 reaches 159 through 138).
global using PKTimeItem = Zenterix.JiaoyouPage.Model.PKTimeItem;
// JiaoYouRoom's report helper is the Module generation's.
global using ReportVM = Zenterix.JiaoYou.Module.ToolFun.ReportHelper;
