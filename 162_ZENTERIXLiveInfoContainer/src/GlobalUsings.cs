// The code names the bus namespaces by their last part (CmdLog.TafLog, LocalCenter.NotifyFullScreen).
global using CmdLog = Zenterix.MessageBus.CmdLog;
global using CmdLogin = Zenterix.MessageBus.CmdLogin;
global using CmdReport = Zenterix.MessageBus.CmdReport;
global using LocalCenter = MsgBus.LocalCenter;
// The PK row of 100 (linked: its file stands in 100's namespace).
global using PKPresenterInfo = Zenterix.RoomExtra.Module.LMAndPKAndCF.Model.PKPresenterInfo;
