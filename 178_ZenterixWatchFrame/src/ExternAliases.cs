extern alias homepage;

// The player pipe of 156 (104's servers and the starter's QuaneRex protocol); 156 is referenced under an alias.
global using ReadPipeServer = homepage::Zenterix.HomePageEx2.PlayerModel.ReadPipeServer;
global using WritePipeServer = homepage::Zenterix.HomePageEx2.PlayerModel.WritePipeServer;
global using ProtocalConverter = homepage::Zenterix.HomePageEx2.PlayerModel.ProtocalConverter;
global using StartArgs = homepage::QuaneRex.StartArgs;
global using PipeProtocol = homepage::QuaneRex.PipeProtocol;
global using ProcessToServer = homepage::QuaneRex.ProcessToServer;
global using kProcessToServer = homepage::QuaneRex.kProcessToServer;
global using StopNotice = homepage::QuaneRex.StopNotice;
global using IntelVPPReq = homepage::QuaneRex.IntelVPPReq;
global using CreateDirectXReq = homepage::QuaneRex.CreateDirectXReq;
