extern alias chatview;
extern alias roomrank;

// The tip windows name the badge model as Model.BadgeModel; it stands in 100's TV view (linked).
global using Model = Zenterix.RoomExtra.TVView.Model;
// The bus namespaces as the pane's windows name them.
global using CmdWin = Zenterix.MessageBus.CmdWin;
global using CmdLogin = Zenterix.MessageBus.CmdLogin;
global using CmdReport = Zenterix.MessageBus.CmdReport;
// Structs that referenced parts compile (140: BadgeInfo and 026's badge notice; 147: the badge
// and fans score requests); the rest of both stays out of sight, as their other ZENTERIX types clash with 139's.
global using BadgeInfo = chatview::ZENTERIX.BadgeInfo;
global using BadgeScoreChanged = chatview::ZENTERIX.BadgeScoreChanged;
global using FansScoreUpReq = roomrank::ZENTERIX.FansScoreUpReq;
global using FansScoreUpRsp = roomrank::ZENTERIX.FansScoreUpRsp;
global using BadgeItemReq = chatview::ZENTERIX.BadgeItemReq;
global using BadgeItemRsp = chatview::ZENTERIX.BadgeItemRsp;
