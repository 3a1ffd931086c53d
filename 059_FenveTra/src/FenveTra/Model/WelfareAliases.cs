// The welfare popup is the main client's welfare centre (096) in plug-in form: its view model, task and
// exchange cards are 096's; the grey state is the one 089's welfare window keeps.
global using WelfareVm = DaldeVio.Module.Welfare.ViewModel.WelfareVm;
global using UserTaskItemInfo = DaldeVio.Module.Welfare.Model.UserTaskItemInfo;
global using UserPointExchangeInfo = DaldeVio.Module.Welfare.Model.UserPointExchangeInfo;
global using PointExchangeItem = DaldeVio.Module.Welfare.View.PointExchangeItem;
global using GrayFilterManager = CalroLia.Helper.GrayFilterManager;
