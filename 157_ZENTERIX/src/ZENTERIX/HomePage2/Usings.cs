extern alias homepage;
// The player process classes come from 104's files (namespace Zenterix.HomePageEx2); the pipe servers,
// their event arguments and ExperimentInfo come from 156, which compiles them. In 104's files they call
// this page's view model as HomePageVM and write through this page's own WritePipeServer.
global using HomePageVM = Zenterix.HomePage2.ViewModel.HomePageVM;
global using WritePipeServer = Zenterix.HomePage2.PlayerModel.WritePipeServer;
global using ProcessManager = Zenterix.HomePageEx2.PlayerModel.ProcessManager;
global using UserExposureIds = Zenterix.HomePageEx2.ViewModel.UserExposureIds;
global using PipeReadEventArgs = homepage::Zenterix.HomePage.VideoFunc.PipeReadEventArgs;
global using PipeErrorEventArgs = homepage::Zenterix.HomePage.VideoFunc.PipeErrorEventArgs;
global using ReadPipeServer = homepage::Zenterix.HomePageEx2.PlayerModel.ReadPipeServer;
global using ProtocalConverter = homepage::Zenterix.HomePageEx2.PlayerModel.ProtocalConverter;
global using ExperimentInfo = homepage::VelreNex.WelriVo.ExperimentInfo;
