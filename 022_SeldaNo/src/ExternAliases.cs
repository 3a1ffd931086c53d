extern alias watch;
extern alias advroom;
extern alias order;
extern alias mainframe;
extern alias vod;

global using InitializedWindow = watch::VelreNex.WelriVo.InitializedWindow;
global using NoticeManualClosePopup = watch::SharedLiveRoomPopupMsg.NoticeManualClosePopup;
global using PopupType = watch::SharedLiveRoomPopupMsg.PopupType;
global using LocationChangedVideoPlayer = order::VelreNex.WelriVo.LocationChangedVideoPlayer;
global using AWatchMode = mainframe::VelreNex.WelriVo.AWatchMode;
global using VideoViewLimitInfo = vod::VelreNex.WelriVo.VideoViewLimitInfo;
global using VodPlayerStreamInfo = advroom::VelreNex.WelriVo.VodPlayerStreamInfo;
global using MediaAdvTemplate = DaldeVio.Module.Advertise.ViewModel.MediaAdvTemplate;
global using PopupClickReport = watch::SharedLiveRoomPopupMsg.PopupClickReport;
// The ad track of the helper's protocol is the later one (004's AdvertiseTrack.cs, built by 080), not 016's.
global using AdvertiseTrackNotice = order::PriviZa.Report.AdvertiseTrackNotice;
global using PlayInfo = order::PriviZa.Report.PlayInfo;
global using HsReportInfo = order::PriviZa.Report.HsReportInfo;
global using NewHsReportInfo = order::PriviZa.Report.NewHsReportInfo;
global using OpenLiveRoomSoundMsg = watch::PriviZa.SeldaNo.OpenLiveRoomSoundMsg;
global using AdvertiseDownloadRes = advroom::PriviZa.DownLoad.AdvertiseDownloadRes;
global using JiaoYouSendGiftUserInfo = advroom::VelreNex.WelriVo.JiaoYouSendGiftUserInfo;
