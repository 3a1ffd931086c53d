// 097's week-star rows and window, compiled here by link; the window reaches this part's view model.
global using Zenterix.PropertyView.WeekStar;
global using WeekStarsViewModel = Zenterix.WatchFrame.WeekStarsView.ViewModel.WeekStarsViewModel;
