// The structs of 012's files that 156 (MasterPageDefine.cs, ApplyUser.cs, MeetingSeat.cs, …), 138
// (NativeWndHost), 080 and 038 compile: referenced under aliases, as those parts'
// other protocol copies clash with this part's own.
extern alias anchor;
extern alias order;
extern alias chatview;
extern alias propmodule;
global using AccompanyMasterProfile = order::ZENTERIX.AccompanyMasterProfile;
global using DecorationInfoRsp = chatview::ZENTERIX.DecorationInfoRsp;
global using EffectFilterSetting = propmodule::VelreNex.WelriVo.EffectFilterSetting;
