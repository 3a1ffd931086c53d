// 090's pane also compiles protocol structs that 139 holds (GetRelationReq/Rsp), hence its alias.
extern alias tvview;
extern alias watchpage;
extern alias chatview;
extern alias zpack;
extern alias express;
global using TVImpl = tvview::Zenterix.WatchFrame.TVView.TVImpl;
// 183 holds the match-room list request; its other protocol copies clash with 139.
global using GetMatchPresenterListReq = watchpage::ZENTERIX.GetMatchPresenterListReq;
global using GetMatchPresenterListRsp = watchpage::ZENTERIX.GetMatchPresenterListRsp;
// 031's ZenterixPack.cs, compiled here, names 140's emoticon package.
global using ExpressionEmoticonPackage = chatview::ZENTERIX.ExpressionEmoticonPackage;
// 031's structs (its LiveAnnouncementFetchReq clashes with 099's): the check-room state and the guild
// structs ZenterixPack.cs names; the check-room request stands in 031's ZENTERIX_Hemi.cs, which 180 compiles.
global using CheckRoomStatus = zpack::ZENTERIX.CheckRoomStatus;
global using GuildVipInfo = zpack::ZENTERIX.GuildVipInfo;
global using GuildVipId = zpack::ZENTERIX.GuildVipId;
global using GuildVipCfg = zpack::ZENTERIX.GuildVipCfg;
global using GuildCard = zpack::ZENTERIX.GuildCard;
global using GetCurCheckRoomStatusReq = express::ZENTERIX.GetCurCheckRoomStatusReq;
