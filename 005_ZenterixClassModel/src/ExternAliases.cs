extern alias lottery;

// The category list answer (031's ZENTERIX_Hemi.cs, over 139's CategoryInfo) is compiled by 180 alone; its request is 096's.
global using GetAllCategoryGameRsp = lottery::ZENTERIX.GetAllCategoryGameRsp;

// The "model" bus's request (126) goes through 051's NetImpl.
global using TafReq = Zenterix.MsgBus.TafReq;
global using NetImpl = BelvaTra.Net.NetImpl;
