// The later NavView's view models are the NavContainer ones (with NavViewModel.2.cs).
global using NavViewModel = Zenterix.NavContainer.ViewModel.NavViewModel;
global using SubscribeAndHistoryVM = Zenterix.NavContainer.ViewModel.SubscribeAndHistoryVM;
