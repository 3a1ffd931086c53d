// The pipe servers are compiled from 104's files (namespace Zenterix.HomePageEx2.PlayerModel): they log
// through this part's LogHelper and raise its PipeReadEventArgs and PipeErrorEventArgs, which
// ProcessManager handles. 012's MasterPageDefine.cs, compiled for the order broadcast request,
// names the order plug-in's AccompanyMasterProfile.
extern alias order;
global using Zenterix.HomePage;
global using Zenterix.HomePage.VideoFunc;
global using AccompanyMasterProfile = order::ZENTERIX.AccompanyMasterProfile;
