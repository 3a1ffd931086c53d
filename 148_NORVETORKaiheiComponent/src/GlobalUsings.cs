extern alias anchor;
extern alias teamplay;
// The public message request and its answer, as 118 names them (138 builds them, under an alias).
global using SendHYAudioChatRoomPublicMessageReq = anchor::ZENTERIX.SendHYAudioChatRoomPublicMessageReq;
global using HYAudioChatRoomSendPublicMsgRsp = anchor::ZENTERIX.SendHYAudioChatRoomPublicMessageRsp;
// The room's public message notice as 088 builds it (130 has its own, internal).
global using HYAudioChatRoomPublicMessageNotice = teamplay::ZENTERIX.HYAudioChatRoomPublicMessageNotice;
