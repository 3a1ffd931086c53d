extern alias login;
extern alias jaltenix;
extern alias zpack;
extern alias barrage;
extern alias rankview;
extern alias propmodule;

// Taken one by one from parts that also hold structs 139 and 140 hold: the noble struct with its
// level info (030), the guild card (132), the name check (031), the barrage keyword filter the player's
// barrage shares (070), the hour-rank row (147).
global using NobleBase = login::ZENTERIX.NobleBase;
global using GetGuildCardReq = jaltenix::ZENTERIX.GetGuildCardReq;
global using GetGuildCardRsp = jaltenix::ZENTERIX.GetGuildCardRsp;
global using CheckNameValidReq = zpack::ZENTERIX.CheckNameValidReq;
global using CheckNameValidRsp = zpack::ZENTERIX.CheckNameValidRsp;
global using BulletScreenFilterKeywords = barrage::Zenterix.ViewFrame.BarrageView.BulletScreenFilterKeywords;
global using HourRankItemInfo = rankview::Zenterix.RoomRankView.ViewModel.JiaoYou.HourRankItemInfo;
global using SendItemActivityNoticeBroadcastPacket = propmodule::ZENTERIX.SendItemActivityNoticeBroadcastPacket;
global using EmojiConverter = Zenterix.ChatView.Converter.EmojiConverter;
global using LocalPathToImageConvertForDynamicEmoji = Zenterix.ChatView.Converter.LocalPathToImageConvertForDynamicEmoji;
