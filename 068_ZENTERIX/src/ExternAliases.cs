extern alias homepage;

global using GameFixInfo = homepage::ZENTERIX.GameFixInfo;
global using GetAllCategoryGameReq = homepage::ZENTERIX.GetAllCategoryGameReq;
global using GetAllCategoryGameRsp = homepage::ZENTERIX.GetAllCategoryGameRsp;
