// The bus messages PlayerBusImpl registers, from parts seen under an alias (see the project file).
extern alias externalproxy;
extern alias order;
extern alias recharge;
extern alias watchpageex;
extern alias mainframe;
extern alias homepage;
extern alias chatview;
extern alias appletlive;

global using BulletFilterList = order::VelreNex.WelriVo.BulletFilterList;
global using EmojiTagDict = recharge::VelreNex.WelriVo.EmojiTagDict;
global using AWatchMode = mainframe::VelreNex.WelriVo.AWatchMode;
global using ExperimentInfo = homepage::VelreNex.WelriVo.ExperimentInfo;
global using EffectFilterSetting = chatview::VelreNex.WelriVo.EffectFilterSetting;
global using EmojiCompatibilityDictData = order::VelreNex.WelriVo.EmojiCompatibilityDictData;
global using ChangeVolume = externalproxy::VelreNex.SolvoVo.ChangeVolume;
global using SwitchLine = watchpageex::VelreNex.WelriVo.SwitchLine;
global using GetCurLineInfoReq = watchpageex::VelreNex.WelriVo.GetCurLineInfoReq;
global using GetNativeLayout = appletlive::VelreNex.Applet.GetNativeLayout;
global using RegistNativeLayout = appletlive::VelreNex.Applet.RegistNativeLayout;
global using UnRegistNativeLayout = appletlive::VelreNex.Applet.UnRegistNativeLayout;
global using OpenLiveRoomSoundMsg = watchpageex::PriviZa.SeldaNo.OpenLiveRoomSoundMsg;
