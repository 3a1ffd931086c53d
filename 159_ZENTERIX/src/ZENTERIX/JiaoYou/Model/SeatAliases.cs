// The seat classes the watch view models name: the module's own copies, and the PK enums HomePageVM holds.
global using MeetingSeatInfo = Zenterix.JiaoYou.Module.Model.MeetingSeatInfo;
global using MeetingSeatApplyInfo = Zenterix.JiaoYou.Module.WatchRoom.ViewModel.MeetingSeatApplyInfo;
global using PKLogType = Zenterix.JiaoYou.ViewModel.HomePageVM.PKLogType;
global using JiaoYouPKState = Zenterix.JiaoYou.ViewModel.HomePageVM.JiaoYouPKState;
// The anchor view of the Module generation names the PK state so.
global using EPKState = Zenterix.JiaoYou.ViewModel.HomePageVM.JiaoYouPKState;
global using JiaoYouPKReuslt = Zenterix.JiaoYou.ViewModel.HomePageVM.JiaoYouPKReuslt;
