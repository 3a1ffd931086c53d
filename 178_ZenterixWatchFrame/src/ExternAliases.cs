extern alias homepage;
extern alias container;
extern alias express;
extern alias watchpage;
extern alias infoview;
extern alias chatview;
extern alias player;
extern alias recharge;
extern alias barrage;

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
global using StreamInfoReq = homepage::QuaneRex.StreamInfoReq;
// The player's barrage and user structs (168's QuaneRex).
global using UserInfo = player::QuaneRex.UserInfo;
global using BarrageCtrlMsg = player::QuaneRex.BarrageCtrlMsg;
global using BarrageInfo = player::QuaneRex.BarrageInfo;
global using BarrageReport = player::QuaneRex.BarrageReport;
global using CleanTVBarrage = player::QuaneRex.CleanTVBarrage;
// 031's ZenterixPack.cs (compiled by 162) and ZENTERIX_Hemi.cs (compiled by 180).
global using GetDynamicConfigReq = container::ZENTERIX.GetDynamicConfigReq;
global using GetDynamicConfigRsp = container::ZENTERIX.GetDynamicConfigRsp;
global using GetLinkMicPresenterInfoReq = container::ZENTERIX.GetLinkMicPresenterInfoReq;
global using GetCurCheckRoomStatusReq = express::ZENTERIX.GetCurCheckRoomStatusReq;
global using RelationCountReq = watchpage::ZENTERIX.RelationCountReq;
global using RelationCountRsp = watchpage::ZENTERIX.RelationCountRsp;
global using GetLiveShareInfoBatchRsp = watchpage::ZENTERIX.GetLiveShareInfoBatchRsp;
global using LiveShareInfo = watchpage::ZENTERIX.LiveShareInfo;
global using GetLiveShareInfoBatchReq = infoview::ZENTERIX.GetLiveShareInfoBatchReq;
global using SubscribeInfoNotify = infoview::ZENTERIX.SubscribeInfoNotify;
global using OnTVBarrageNotice = chatview::ZENTERIX.OnTVBarrageNotice;
// 128's converter, compiled by the barrage view (070).
global using EmojiStrConverter = barrage::Zenterix.WatchPageEx.ToolWnd.Module.Barrage.EmojiStrConverter;
// The barrage view (070) takes the player's line index in 169's form.
global using CurVideoIndexNotice = recharge::VelreNex.WelriVo.CurVideoIndexNotice;
// The pipe servers' event arguments, 156's (src/Zenterix/HomePage/VideoFunc/VideoPipeCommon.cs).
global using PipeReadEventArgs = homepage::Zenterix.HomePage.VideoFunc.PipeReadEventArgs;
global using PipeErrorEventArgs = homepage::Zenterix.HomePage.VideoFunc.PipeErrorEventArgs;
// ToolWindow's check-room thumbnail, 162's.
global using CheckRoomCtrl = container::Zenterix.LiveInfoContainer.Ui.CheckRoomCtrl;
