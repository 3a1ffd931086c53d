/*
 * Code-behind for the left-navigation "my games" panel: it binds to the shared games library and
 * launches a recent game on click. It also sends impression reports whenever GamesManager raises
 * UpdateRecentlyPlayingReport with the visible height. Each pass hands the recommendation section
 * to the child RecommendMiniGame view and reports the recent-games section itself, counting only
 * rows the height can show. A package name is reported at most once for the life of this view
 * instance, tracked in a set kept across passes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Log;
using BelvaTra.Report;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.Model;
using Zenterix.GameCenter.ViewModels;

namespace Zenterix.GameCenter.GamePage.GameNavi.MyGame
{
    /// <summary>
    /// Interaction logic for MyGameView.xaml
    /// </summary>
    public partial class MyGameView : UserControl
    {
        /// <summary>
        /// Holds the package names already included in a show/mine_game_list report; it is never
        /// cleared, so each game is reported once per view instance.
        /// </summary>
        private readonly HashSet<string> _setReportGameCenter = new HashSet<string>();

        public MyGameView()
        {
            this.InitializeComponent();
            this.DataContext = GamesManager.Instance.GamesLibrary;
            GamesManager.Instance.UpdateRecentlyPlayingReport += UpdateRecentlyPlayingReport;
        }

        /// <summary>
        /// h is the visible height; a section that is not Visible is skipped entirely.
        /// </summary>
        private void UpdateRecentlyPlayingReport(double h)
        {
            try
            {
                // 曝光展示上报
                if (RecommendGrid.Visibility == Visibility.Visible)
                {
                    RecommendMiniGame.ImpressionMyRecomGameList(h);
                }

                if (RecentlyPlayingView.Visibility == Visibility.Visible)
                {
                    var gameHeight = 40; //每个游戏按钮大小
                    // Rows that are even partly visible count: h = 130 gives Ceiling(3.25) = 4
                    // rows, and the cap of 6 limits any taller height.
                    var index = (int)Math.Ceiling(h / gameHeight);
                    if (index > 6)
                    {
                        index = 6;
                    }

                    // Copied to a list so the loop indexes a snapshot instead of the live
                    // collection.
                    var reCentGames = GamesManager.Instance.GamesLibrary.LeftNaviRecentGames.ToList();
                    var recentGameCount = reCentGames.Count;
                    var gameReportJsonList = new List<MyGameJson>();

                    if (recentGameCount > 0)
                    {
                        for (var ret = 0; ret < index; ret++)
                        {
                            // When there are fewer games than visible rows, the loop ends early: 2
                            // games with index 4 report at most 2.
                            if (ret >= recentGameCount)
                            {
                                break;
                            }

                            var gameInfo = reCentGames[ret];
                            var packageName = gameInfo.GameBase.PackageName;
                            if (!_setReportGameCenter.Contains(packageName))
                            {
                                _setReportGameCenter.Add(packageName);
                                var landingUrl = gameInfo.GameBase.GameUrl;
                                var gameId = gameInfo.GameBase.GameId;
                                // A mini game that carries ad info is reported with the ad's
                                // landing URL and mini game id instead of the base values.
                                if (gameInfo.GameBase.GameType == GameTypeEnum.MiniGame && gameInfo.MiniGameAdInfo != null)
                                {
                                    landingUrl = gameInfo.MiniGameAdInfo.LandingUrl;
                                    gameId = gameInfo.MiniGameAdInfo.MiniGameId;
                                }

                                // is_reddot records whether the new-game marker is showing at
                                // report time.
                                var reddot = gameInfo.GameBase.NewGameVisibility == Visibility.Visible;

                                var myReportJson = new MyGameJson
                                {
                                    gametype = (int)gameInfo.GameBase.GameType,
                                    gamename = gameInfo.GameBase.ShowName,
                                    gameid = gameId,
                                    url = landingUrl,
                                    is_reddot = reddot
                                };

                                gameReportJsonList.Add(myReportJson);
                            }
                        }
                    }

                    // Nothing is sent when every visible game has already been reported.
                    if (gameReportJsonList.Count > 0)
                    {
                        // All new rows go out as one event, with the JSON array in the
                        // content_list property.
                        var gameReportJson = JsonSerializer.Serialize(gameReportJsonList);
                        var reportProps = new List<Tuple<string, string>>
                        {
                            new Tuple<string, string>("content_list", gameReportJson)
                        };
                        WelriTo.ReportEventWithPropParam("show/mine_game_list", "曝光我的游戏列表内容", reportProps, "通用页面", "左侧导航/游戏");
                        Trace.WriteLine($"show/mine_game_list finish, gameReportJsonList.Count:{gameReportJsonList.Count}, h:{h}, index:{index}");
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Handles clicks on the game buttons, where the clicked item's view model arrives as the
        /// button's DataContext; other senders or data types are ignored.
        /// </summary>
        private void GameNaviList_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender == null) return;

                if (sender is Button button)
                {
                    var dataContext = button.DataContext;
                    if (dataContext == null)
                    {
                        return;
                    }

                    if (dataContext is RecentGameViewModel recentGameViewModel)
                    {
                        // The click is reported before LaunchGame runs, so the report is already
                        // sent if launching throws into the catch below.
                        ReportHelper.Instance.ClickMyGameList(recentGameViewModel);
                        recentGameViewModel.GameBase.LaunchGame("", recentGameViewModel.MiniGameAdInfo, "normal");
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }
    }
}
