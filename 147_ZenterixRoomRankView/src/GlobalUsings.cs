// The super-fans and guest-week rank structs (with the week rank row they hold) are 140's files, compiled
// by 140, which this part references under an alias.
extern alias chatview;
global using SuperFansRankItem = chatview::ZENTERIX.SuperFansRankItem;
global using SuperFansRankListRsp = chatview::ZENTERIX.SuperFansRankListRsp;
global using GuestWeekRankListRsp = chatview::ZENTERIX.GuestWeekRankListRsp;
global using SuperFansConfig = chatview::ZENTERIX.SuperFansConfig;
global using WeekRankItem = chatview::ZENTERIX.WeekRankItem;
// 026's fans badge request and answer, which 140 compiles for its fans badge windows.
global using BadgeItemReq = chatview::ZENTERIX.BadgeItemReq;
global using BadgeItemRsp = chatview::ZENTERIX.BadgeItemRsp;
