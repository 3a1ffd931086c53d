// The player process classes come from 104's files (namespace Zenterix.HomePageEx2) and their pipe
// event arguments from 175's; there they call this page's view model as HomePageVM and write
// through this page's own WritePipeServer.
global using HomePageVM = Zenterix.HomePage2.ViewModel.HomePageVM;
global using WritePipeServer = Zenterix.HomePage2.PlayerModel.WritePipeServer;
global using ProcessManager = Zenterix.HomePageEx2.PlayerModel.ProcessManager;
global using UserExposureIds = Zenterix.HomePageEx2.ViewModel.UserExposureIds;
global using PipeReadEventArgs = Zenterix.ViewFrame.HomePageEx.VideoFunc.PipeReadEventArgs;
global using PipeErrorEventArgs = Zenterix.ViewFrame.HomePageEx.VideoFunc.PipeErrorEventArgs;
