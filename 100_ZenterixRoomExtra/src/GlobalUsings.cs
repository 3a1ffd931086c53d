extern alias chatview;
extern alias zpack;
extern alias express;
extern alias propmodule;
extern alias im;
extern alias jiaoyouorder;
extern alias order;
extern alias gamble;
extern alias roomrank;
extern alias giftbanner;
global using ACCheckPrivilegeReq = ZENTERIX.ACCheckPrivilegeReq;
global using ACCheckPrivilegeRsp = ZENTERIX.ACCheckPrivilegeRsp;
global using NobleNotice = giftbanner::ZENTERIX.NobleNotice;
global using NobleLevelNotice = giftbanner::ZENTERIX.NobleLevelNotice;
// BelvaTra.Net and Zenterix.MsgBus both name a TafReq and a NetImpl; the bus's request derives from
// the other and goes through 051's NetImpl, as in 097 and 113.
global using TafReq = Zenterix.MsgBus.TafReq;
global using NetImpl = BelvaTra.Net.NetImpl;
// The super-fans window is opened by 165's CmdWin message, which 097's sends post too (one type for
// the handler that registers it); 169 imports both bus namespaces, so no second one is written.
global using ShowOpenSuperFansWnd = Zenterix.MessageBus.CmdWin.ShowOpenSuperFansWnd;
// The fans badge notice is built in 140, seen here under its alias.
global using BadgeScoreChanged = chatview::ZENTERIX.BadgeScoreChanged;
// The TV view's second-level windows stand only in 090 (the TV view this part references), bound to its view model.
global using BarrageModelWnd = Zenterix.WatchFrame.TVView.BarrageModelWnd;
global using GiftModelWnd = Zenterix.WatchFrame.TVView.GiftModelWnd;
global using AccompnayModelWnd = Zenterix.WatchFrame.TVView.AccompnayModelWnd;
global using FansTipWnd = Zenterix.WatchFrame.TVView.FansTipWnd;
global using BeanNotEnough = Zenterix.WatchFrame.TVView.BeanNotEnough;
// The express lottery's box scores and big records stand only in 031, seen here under its alias.
global using BoxScore = zpack::ZENTERIX.BoxScore;
global using BigRecord = zpack::ZENTERIX.BigRecord;
// The login service of the "model" parts is BelvaTra's.
global using LoginService = BelvaTra.Login.LoginService;
// Structs that 038 and 139 both build (the bet sequence, the mount): 038's.
global using GetSequenceReq = propmodule::ZENTERIX.GetSequenceReq;
global using GetSequenceRsp = propmodule::ZENTERIX.GetSequenceRsp;
global using UserRidePetInfo = propmodule::ZENTERIX.UserRidePetInfo;
global using GetRelationReq = propmodule::ZENTERIX.GetRelationReq;
global using GetRelationRsp = propmodule::ZENTERIX.GetRelationRsp;
// The order pane's master profile and skill requests stand in 080 (its bus messages repeat 096's: under an alias).
global using ACGetUserMasterProfileReq = order::ZENTERIX.ACGetUserMasterProfileReq;
global using ACGetUserMasterProfileRsp = order::ZENTERIX.ACGetUserMasterProfileRsp;
global using ACGetMasterSkillIdByGameIdReq = order::ZENTERIX.ACGetMasterSkillIdByGameIdReq;
global using ACGetMasterSkillIdByGameIdRsp = order::ZENTERIX.ACGetMasterSkillIdByGameIdRsp;
// The fans score request stands in 141 and 147, both out of sight here: 141's.
global using FansScoreUpReq = im::ZENTERIX.FansScoreUpReq;
global using FansScoreUpRsp = im::ZENTERIX.FansScoreUpRsp;
// The express lottery's box panel and records and the check-room request (031's ZENTERIX_Hemi.cs, which 180 builds), 031's box score and check-room status.
global using PrizeRecord = express::ZENTERIX.PrizeRecord;
global using UserPrizeRecordListReq = express::ZENTERIX.UserPrizeRecordListReq;
global using UserPrizeRecordListRsp = express::ZENTERIX.UserPrizeRecordListRsp;
global using BoxScoreV2 = zpack::ZENTERIX.BoxScoreV2;
global using GetBoxPanelInfoReq = express::ZENTERIX.GetBoxPanelInfoReq;
global using GetBoxPanelInfoRsp = express::ZENTERIX.GetBoxPanelInfoRsp;
global using CheckRoomStatus = zpack::ZENTERIX.CheckRoomStatus;
global using GetCurCheckRoomStatusReq = express::ZENTERIX.GetCurCheckRoomStatusReq;
// The noble badge converter stands in 143.
global using NobelToImageConvert = jiaoyouorder::Zenterix.JiaoYou.RoomModule.Convert.NobelToImageConvert;
// The TV pane's badge request (026's files) is built in 140.
global using BadgeItemReq = chatview::ZENTERIX.BadgeItemReq;
global using BadgeItemRsp = chatview::ZENTERIX.BadgeItemRsp;
// The quiz list request stands in 092 and in 162 (031's ZenterixPack.cs): 092's, the quiz pane's.
global using GetGameInfoListReq = gamble::ZENTERIX.GetGameInfoListReq;
global using GetGameInfoListRsp = gamble::ZENTERIX.GetGameInfoListRsp;
