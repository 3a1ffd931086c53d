// Structs that 156 (012's MasterPageDefine.cs, which 139 repeats in part), 138 (012's
// GetMakeFriendsAnnouncementReq/Rsp, NativeWndHost), 080, 140 and 038 compile: referenced under aliases,
// as those parts' other protocol copies clash with this part's own.
extern alias home;
extern alias anchor;
extern alias order;
extern alias chatview;
extern alias propmodule;
extern alias peldavo;
extern alias protocal;
extern alias jiaoyou;
global using AccompanyMasterProfile = order::ZENTERIX.AccompanyMasterProfile;
global using DecorationInfoRsp = chatview::ZENTERIX.DecorationInfoRsp;
global using EffectFilterSetting = chatview::VelreNex.WelriVo.EffectFilterSetting;
global using GetRelationReq = home::ZENTERIX.GetRelationReq;
global using GetRelationRsp = home::ZENTERIX.GetRelationRsp;
global using GetMultiPKPanelInfoReq = home::ZENTERIX.GetMultiPKPanelInfoReq;
global using GetMultiPKPanelInfoRsp = home::ZENTERIX.GetMultiPKPanelInfoRsp;
global using GetMakeFriendsAnnouncementReq = anchor::ZENTERIX.GetMakeFriendsAnnouncementReq;
global using GetMakeFriendsAnnouncementRsp = anchor::ZENTERIX.GetMakeFriendsAnnouncementRsp;
global using AccompanyDispatchOrderStatReq = order::ZENTERIX.AccompanyDispatchOrderStatReq;
global using AccompanyDispatchOrderStatRsp = order::ZENTERIX.AccompanyDispatchOrderStatRsp;
// The dispatch notice as 080's answer carries it (and 012's push is read into the same), with its skill
// (080's) and 139's requirement; 012's own copies in zenterixWupRspProto.cs stay unused here.
global using AccompanyRoomDispatchOrderNotice = order::ZENTERIX.AccompanyRoomDispatchOrderNotice;
global using AccompanySkillProfile = order::ZENTERIX.AccompanySkillProfile;
global using AccompanyOrderRequirement = protocal::ZENTERIX.AccompanyOrderRequirement;
global using PlacingOrder = order::VelreNex.DraroRia.PlacingOrder;
global using CmdToSendOrder = order::VelreNex.DraroRia.CmdToSendOrder;
global using ShowExtraBoxNotice = order::VelreNex.WelriVo.ShowExtraBoxNotice;
global using MicSeatUserInfo = order::VelreNex.DraroRia.MicSeatUserInfo;
global using MicSeatUserInfoList = order::VelreNex.DraroRia.MicSeatUserInfoList;
global using MicSeatUserChangeNotice = order::VelreNex.DraroRia.MicSeatUserChangeNotice;
global using toShowReceptionResultWindow = order::VelreNex.DraroRia.toShowReceptionResultWindow;
global using PullMicSeatUserNotice = propmodule::VelreNex.DraroRia.PullMicSeatUserNotice;
global using ModifyMeetingContextReq = peldavo::ZENTERIX.ModifyMeetingContextReq;
global using ACEnterBanner = jiaoyou::ZENTERIX.ACEnterBanner;
global using ACIntimateUserInteractInfo = jiaoyou::ZENTERIX.ACIntimateUserInteractInfo;
global using ACSendPairingInvitationResultNotice = jiaoyou::ZENTERIX.ACSendPairingInvitationResultNotice;
global using ACSendPairingInvitationToCustomerReq = jiaoyou::ZENTERIX.ACSendPairingInvitationToCustomerReq;
global using ACSendPairingInvitationToCustomerRsp = jiaoyou::ZENTERIX.ACSendPairingInvitationToCustomerRsp;
global using AddMakeFriendsPKDurationReq = jiaoyou::ZENTERIX.AddMakeFriendsPKDurationReq;
global using AddMakeFriendsPKDurationRsp = jiaoyou::ZENTERIX.AddMakeFriendsPKDurationRsp;
global using PKTimeItem = jiaoyou::Zenterix.JiaoyouPage.Model.PKTimeItem;
