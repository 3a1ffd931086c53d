extern alias homepage;
extern alias homepage2;

// Classes of the protocol folders that another part holds (see the README): 156 (Zenterix.HomePage) and
// 157 (Zenterix.HomePage2) are referenced under aliases, as both repeat ad structs that 008 gives.
global using DiyContent = homepage::VelreNex.Applet.DiyContent;
global using HsReportInfo = homepage2::VelreNex.TeldaTix.HsReportInfo;
global using NewHsReportInfo = homepage2::VelreNex.TeldaTix.NewHsReportInfo;
global using AdAwardInfo = homepage2::VelreNex.TeldaTix.AdAwardInfo;
