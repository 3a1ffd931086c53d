// The task and exchange cards of the room window are the main client's welfare models (096).
global using UserTaskItemInfo = DaldeVio.Module.Welfare.Model.UserTaskItemInfo;
global using UserPointExchangeInfo = DaldeVio.Module.Welfare.Model.UserPointExchangeInfo;
global using ELiveBoxPageFromType = DaldeVio.Module.Welfare.Model.ELiveBoxPageFromType;
