extern alias room;
global using EnterGameCenterPage = room::ShareGameCenterMsg.EnterGameCenterPage;
global using GameBusinessMsgInfo = room::ShareGameCenterMsg.GameBusinessMsgInfo;
global using AddMiniGameToPlay = room::ShareGameCenterMsg.AddMiniGameToPlay;
// The state enums (AppStateEnum, GameTypeEnum, GamePostStatus) are ShareGameCenterMsg's, whose
// copies under Model are left out; the files that named them through Model see them here.
global using ShareGameCenterMsg;
// The game list of the search page (014, 155's GameRelateInfoVec) reads into 004's copies, whose
// members the search view model uses.
global using GameRelatedInfo = room::ShareGameCenterMsg.GameRelatedInfo;
global using GameRelateInfoVec = room::ShareGameCenterMsg.GameRelateInfoVec;
