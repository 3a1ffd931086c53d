extern alias teamplay;
extern alias mainframe;
// The pipe read state of the EndPoint, held by CP.IPC (019), whose EndPoint this one repeats.
global using AsyncState = CP.IPC.AsyncState;
// The report and JSON helpers of CP.MsgMgr (024), which the view models call by their bare names.
global using WelritoReport = CP.MsgMgr.Utility.WelritoReport;
global using JsonConvert = CP.MsgMgr.Utility.JsonConvert;
// PeldaVo.Base.Utility (088) has a LogHelper too; the room's files mean their own.
global using LogHelper = Zenterix.CloudGame.Utility.LogHelper;
// The game process's pipe commands, named as 019 (which 036 reads) names them.
global using ProtocolID = CP.IPC.ProtocolID;
// The room owner's chat line, as 148 holds it.
global using RoomOwnerMsgItem = NORVETOR.KaiheiComponent.Chat.Model.RoomOwnerMsgItem;
// Room notices that 130 repeats internally: the room's files mean 088's public ones; the game list
// is that of 130's room answers, which 138 repeats.
global using JoinChatRoomNotice = teamplay::CYLANIA.JoinChatRoomNotice;
global using LeaveChatRoomNotice = teamplay::CYLANIA.LeaveChatRoomNotice;
global using HYAudioChatRoomPublicMessageNotice = teamplay::ZENTERIX.HYAudioChatRoomPublicMessageNotice;
global using HYAudioChatRoomGameList = mainframe::ZENTERIX.HYAudioChatRoomGameList;
// The room's push envelope, compiled by 088 from this part's CustomTaf file.
global using AudioRoomBaseNotice = Zenterix.CloudGame.CustomTaf.AudioRoomBaseNotice;
