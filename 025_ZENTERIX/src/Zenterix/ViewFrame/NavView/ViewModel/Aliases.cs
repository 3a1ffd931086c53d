// The later NavView's view models are the NavContainer ones (with NavViewModel.NavViewMembers.cs).
global using NavViewModel = Zenterix.NavContainer.ViewModel.NavViewModel;
global using SubscribeAndHistoryVM = Zenterix.NavContainer.ViewModel.SubscribeAndHistoryVM;
