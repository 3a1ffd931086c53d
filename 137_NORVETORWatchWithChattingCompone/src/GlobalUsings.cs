extern alias anchor;
extern alias teamplay;
// The public message request and its answer, as 118 names them (138 builds them, under an alias).
global using SendHYAudioChatRoomPublicMessageReq = anchor::ZENTERIX.SendHYAudioChatRoomPublicMessageReq;
global using SendHYAudioChatRoomPublicMessageRsp = anchor::ZENTERIX.SendHYAudioChatRoomPublicMessageRsp;
// The room's public message notice as 088 builds it (130 has its own, internal).
global using HYAudioChatRoomPublicMessageNotice = teamplay::ZENTERIX.HYAudioChatRoomPublicMessageNotice;
// The room's join/leave notices as 088 builds them (130 has its own, internal).
global using JoinChatRoomNotice = teamplay::CYLANIA.JoinChatRoomNotice;
global using LeaveChatRoomNotice = teamplay::CYLANIA.LeaveChatRoomNotice;
// The room's base notice stands in 118's file under the cloud game's namespace (088 builds it by link).
global using AudioRoomBaseNotice = Zenterix.CloudGame.CustomTaf.AudioRoomBaseNotice;
