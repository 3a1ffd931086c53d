extern alias advroom;

global using JiaoYouSendGiftUserInfo = advroom::VelreNex.WelriVo.JiaoYouSendGiftUserInfo;
