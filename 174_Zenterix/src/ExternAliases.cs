extern alias homepage;

global using GameFixInfo = homepage::ZENTERIX.GameFixInfo;
global using LocationPos = homepage::ZENTERIX.LocationPos;
global using GetAllCategoryGameReq = homepage::ZENTERIX.GetAllCategoryGameReq;
global using GetAllCategoryGameRsp = homepage::ZENTERIX.GetAllCategoryGameRsp;
global using UserRecListReq = homepage::ZENTERIX.UserRecListReq;
global using UserRecListRsp = homepage::ZENTERIX.UserRecListRsp;
