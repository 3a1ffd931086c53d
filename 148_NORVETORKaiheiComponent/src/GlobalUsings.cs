// The host posts its LoadTypeRoomContent (130's, built in 088) when the room's content loads.
global using LoadTypeRoomContent = PeldaVo.MainFrame.LocalTaf.Business.LoadTypeRoomContent;
// The answer of sendHYAudioChatRoomPublicMessage, as 118 names it.
global using HYAudioChatRoomSendPublicMsgRsp = ZENTERIX.SendHYAudioChatRoomPublicMessageRsp;
