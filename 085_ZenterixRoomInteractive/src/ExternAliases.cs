extern alias im;
extern alias jaltenix;
extern alias zpack;
extern alias propmodule;
extern alias miniprogram;
extern alias jiaoyouorder;
extern alias emojiview;
extern alias rankview;
extern alias chatview;
extern alias barrage;
extern alias roomextra;
extern alias giftbanner;

global using DownLoadImpl = roomextra::Zenterix.RoomExtra.DIYActivity.Tool.DownLoadImpl;
global using UnCompressImpl = roomextra::Zenterix.RoomExtra.DIYActivity.Tool.UnCompressImpl;
global using NobleLevelNotice = giftbanner::ZENTERIX.NobleLevelNotice;

// Taken one by one from parts that also hold structs 139 and 140 hold (see the project file).
global using SuperFansInfo = im::ZENTERIX.SuperFansInfo;
global using FansScoreUpItem = im::ZENTERIX.FansScoreUpItem;
global using SettingFetchReq = im::ZENTERIX.SettingFetchReq;
global using SettingFetchRsp = im::ZENTERIX.SettingFetchRsp;
global using EditGuildPosReq = im::ZENTERIX.EditGuildPosReq;
global using EditGuildPosRsp = im::ZENTERIX.EditGuildPosRsp;
global using GetGuildCardReq = jaltenix::ZENTERIX.GetGuildCardReq;
global using GetGuildCardRsp = jaltenix::ZENTERIX.GetGuildCardRsp;
global using CheckNameValidReq = zpack::ZENTERIX.CheckNameValidReq;
global using CheckNameValidRsp = zpack::ZENTERIX.CheckNameValidRsp;
global using TreasureUpdateNotice = propmodule::ZENTERIX.TreasureUpdateNotice;
global using SendItemActivityNoticeBroadcastPacket = propmodule::ZENTERIX.SendItemActivityNoticeBroadcastPacket;
global using QueryTreasureInfoReq = propmodule::ZENTERIX.QueryTreasureInfoReq;
global using QueryTreasureInfoRsp = propmodule::ZENTERIX.QueryTreasureInfoRsp;
global using TreasureLotteryDrawReq = propmodule::ZENTERIX.TreasureLotteryDrawReq;
global using TreasureLotteryDrawRsp = propmodule::ZENTERIX.TreasureLotteryDrawRsp;
global using VipEnterBanner = propmodule::ZENTERIX.VipEnterBanner;
global using BadgeItemReq = chatview::ZENTERIX.BadgeItemReq;
global using VipListReq = rankview::ZENTERIX.VipListReq;
global using Md5Impl = miniprogram::Zenterix.Tool.Md5Impl;
global using NobelToImageConvert = jiaoyouorder::Zenterix.JiaoYou.RoomModule.Convert.NobelToImageConvert;
global using OldEmojiToStrConvert = emojiview::Zenterix.Converter.OldEmojiToStrConvert;
global using EmojiConverter = Zenterix.ChatView.Converter.EmojiConverter;
global using LocalPathToImageConvertForDynamicEmoji = Zenterix.ChatView.Converter.LocalPathToImageConvertForDynamicEmoji;
global using MsgBox = BelvaTra.MsgBox;
global using UserInfoNotice = Zenterix.MessageBus.CmdLogin.UserInfoNotice;
global using ChatToUser = Zenterix.MessageBus.CmdIM.ChatToUser;
global using PlacingOrder = Zenterix.MessageBus.CmdJiaoYouOrder.PlacingOrder;
// 140's and the room protocol's (139) relation structs are the same; 140's is taken.
global using GetRelationReq = chatview::ZENTERIX.GetRelationReq;
global using GetRelationRsp = chatview::ZENTERIX.GetRelationRsp;
// The emoji tag table is 128's file, which 070 compiles.
global using EmojiStrConverter = barrage::Zenterix.WatchPageEx.ToolWnd.Module.Barrage.EmojiStrConverter;
// 159's ZENTERIX_ACAdmin.cs (the rank view's privilege check), compiled by 100.
global using ACCheckPrivilegeReq = roomextra::ZENTERIX.ACCheckPrivilegeReq;
global using ACCheckPrivilegeRsp = roomextra::ZENTERIX.ACCheckPrivilegeRsp;
