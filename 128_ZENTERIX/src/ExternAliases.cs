// The structs the page takes from parts it sees under an alias (see the project file), named for all its files.
extern alias recharge;
extern alias chatview;
extern alias appletlive;

global using BarrageTipNotice = recharge::VelreNex.WelriVo.BarrageTipNotice;
global using SendMessageReq = chatview::ZENTERIX.SendMessageReq;
global using SendMessageRsp = chatview::ZENTERIX.SendMessageRsp;
global using GetNextVedioReq = appletlive::VelreNex.Applet.GetNextVedioReq;

// SendMsgVm names 044's scheduler as Scheduler.TaskService, as 096's files alias it.
global using Scheduler = BelvaTra.Scheduler;
